/*
 * Builds the layout of an Outlook options property page holding labelled text boxes for host name,
 * TCP port, user name and password, plus check boxes for HTTPS and debug mode. Below them sit a
 * link label and labels for the log file location and version. The class plugs into Outlook
 * through the PropertyPage interface, and the code shown here only builds and lays out the
 * controls.
 */
using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.Properties;
using Polly;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using WelneTix.Shared;
using System.Diagnostics;
using OutlookMailItemTaskPane.Helpers;
using RestSharp;

namespace OutlookMailItemTaskPane
{
    public class ExclusionsOptionsPane : UserControl, PropertyPage
    {
        public ExclusionsOptionsPane()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns false in every case, so the hosting options dialog is never told that this page
        /// holds changes to apply.
        /// </summary>
        public bool Dirty => false;

        public void Apply()
        {
        }

        public void GetPageInfo(ref string HelpFile, ref int HelpContext)
        {
        }

        /// <summary>
        /// The components container owns the ErrorProvider created in InitializeComponent, so
        /// disposing it here releases that provider along with the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private System.Windows.Forms.Label labelHTTPS;
        private System.Windows.Forms.Label labelVersionNr;
        private System.Windows.Forms.Label labelHostname;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.CheckBox checkBoxHTTPS;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelTCP;
        private System.Windows.Forms.CheckBox checkBoxDebug;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.TextBox textBoxTCP;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxHostname;
        private System.Windows.Forms.Label labelLogLocation;
        private System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>
        /// Labels sit in a left column at x 26 and inputs in a right column at x 480, and the three
        /// bottom labels are anchored to the bottom edge so they follow it on resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelHTTPS = new System.Windows.Forms.Label();
            this.labelVersionNr = new System.Windows.Forms.Label();
            this.labelHostname = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.checkBoxHTTPS = new System.Windows.Forms.CheckBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelTCP = new System.Windows.Forms.Label();
            this.checkBoxDebug = new System.Windows.Forms.CheckBox();
            this.labelUsername = new System.Windows.Forms.Label();
            this.textBoxTCP = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelDebug = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxHostname = new System.Windows.Forms.TextBox();
            this.labelLogLocation = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHTTPS
            // 
            this.labelHTTPS.Location = new Point(26, 17);
            this.labelHTTPS.Margin = new Padding(6, 0, 6, 0);
            this.labelHTTPS.Name = "labelHTTPS";
            this.labelHTTPS.RightToLeft = RightToLeft.Yes;
            this.labelHTTPS.Size = new Size(442, 27);
            this.labelHTTPS.TabIndex = 29;
            this.labelHTTPS.Text = "HTTPS ";
            // 
            // labelVersionNr
            // 
            this.labelVersionNr.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelVersionNr.Location = new Point(7, 830);
            this.labelVersionNr.Margin = new Padding(6, 0, 6, 0);
            this.labelVersionNr.Name = "labelVersionNr";
            this.labelVersionNr.Size = new Size(840, 25);
            this.labelVersionNr.TabIndex = 31;
            this.labelVersionNr.Text = "Version label";
            this.labelVersionNr.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelHostname
            // 
            this.labelHostname.Location = new Point(26, 72);
            this.labelHostname.Margin = new Padding(6, 0, 6, 0);
            this.labelHostname.Name = "labelHostname";
            this.labelHostname.Size = new Size(442, 27);
            this.labelHostname.TabIndex = 17;
            this.labelHostname.Text = "IP / Hostname prileVel server";
            this.labelHostname.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(480, 236);
            this.textBoxPassword.Margin = new Padding(6);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(306, 31);
            this.textBoxPassword.TabIndex = 24;
            // 
            // checkBoxHTTPS
            // 
            this.checkBoxHTTPS.AutoSize = true;
            this.checkBoxHTTPS.Location = new Point(480, 17);
            this.checkBoxHTTPS.Margin = new Padding(6);
            this.checkBoxHTTPS.Name = "checkBoxHTTPS";
            this.checkBoxHTTPS.Size = new Size(28, 27);
            this.checkBoxHTTPS.TabIndex = 30;
            this.checkBoxHTTPS.UseVisualStyleBackColor = true;
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new Point(480, 180);
            this.textBoxUsername.Margin = new Padding(6);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new Size(306, 31);
            this.textBoxUsername.TabIndex = 23;
            // 
            // labelTCP
            // 
            this.labelTCP.Location = new Point(26, 128);
            this.labelTCP.Margin = new Padding(6, 0, 6, 0);
            this.labelTCP.Name = "labelTCP";
            this.labelTCP.Size = new Size(442, 27);
            this.labelTCP.TabIndex = 18;
            this.labelTCP.Text = "TCP / IP port webservices";
            this.labelTCP.TextAlign = ContentAlignment.MiddleRight;
            // 
            // checkBoxDebug
            // 
            this.checkBoxDebug.AutoSize = true;
            this.checkBoxDebug.Location = new Point(480, 290);
            this.checkBoxDebug.Margin = new Padding(6);
            this.checkBoxDebug.Name = "checkBoxDebug";
            this.checkBoxDebug.Size = new Size(28, 27);
            this.checkBoxDebug.TabIndex = 25;
            this.checkBoxDebug.UseVisualStyleBackColor = true;
            // 
            // labelUsername
            // 
            this.labelUsername.Location = new Point(26, 184);
            this.labelUsername.Margin = new Padding(6, 0, 6, 0);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new Size(442, 27);
            this.labelUsername.TabIndex = 19;
            this.labelUsername.Text = "Username";
            this.labelUsername.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxTCP
            // 
            this.textBoxTCP.Location = new Point(480, 124);
            this.textBoxTCP.Margin = new Padding(6);
            this.textBoxTCP.Name = "textBoxTCP";
            this.textBoxTCP.Size = new Size(306, 31);
            this.textBoxTCP.TabIndex = 22;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.linkLabel1.Location = new Point(7, 788);
            this.linkLabel1.Margin = new Padding(6, 0, 6, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(840, 27);
            this.linkLabel1.TabIndex = 28;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            // 
            // labelDebug
            // 
            this.labelDebug.Location = new Point(26, 290);
            this.labelDebug.Margin = new Padding(6, 0, 6, 0);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.RightToLeft = RightToLeft.Yes;
            this.labelDebug.Size = new Size(442, 27);
            this.labelDebug.TabIndex = 26;
            this.labelDebug.Text = "Debug-mode";
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new Point(26, 240);
            this.labelPassword.Margin = new Padding(6, 0, 6, 0);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(442, 27);
            this.labelPassword.TabIndex = 20;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxHostname
            // 
            this.textBoxHostname.Location = new Point(480, 69);
            this.textBoxHostname.Margin = new Padding(6);
            this.textBoxHostname.Name = "textBoxHostname";
            this.textBoxHostname.Size = new Size(306, 31);
            this.textBoxHostname.TabIndex = 21;
            // 
            // labelLogLocation
            // 
            this.labelLogLocation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelLogLocation.Location = new Point(7, 761);
            this.labelLogLocation.Margin = new Padding(6, 0, 6, 0);
            this.labelLogLocation.Name = "labelLogLocation";
            this.labelLogLocation.RightToLeft = RightToLeft.No;
            this.labelLogLocation.Size = new Size(840, 27);
            this.labelLogLocation.TabIndex = 27;
            this.labelLogLocation.Text = "Log file location";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // ExclusionsOptionsPane
            // 
            this.AutoScaleDimensions = new SizeF(12F, 25F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelHTTPS);
            this.Controls.Add(this.labelVersionNr);
            this.Controls.Add(this.labelHostname);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.checkBoxHTTPS);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelTCP);
            this.Controls.Add(this.checkBoxDebug);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.textBoxTCP);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelDebug);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxHostname);
            this.Controls.Add(this.labelLogLocation);
            this.Name = "ExclusionsOptionsPane";
            this.Size = new Size(855, 872);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
