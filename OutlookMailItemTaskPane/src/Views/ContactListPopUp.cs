/*
 * Shows a dialog that lets the user pick one contact from a list of LocalContact entries, drawn as
 * cards with an avatar, bold name, an optional company line and one to three e-mail addresses. The
 * list box is owner-drawn with variable heights. MeasureItem and DrawItem both call
 * CreateRectangles, which sizes every part of a card from the list box width and the measured
 * text. MeasureItem turns those sizes into a row height, while DrawItem places the same rectangles
 * inside the row bounds and paints them. On resize each row is measured again and its height is
 * pushed to the native control, because wrapped text changes height when the width changes.
 */
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using VIBlend.Utilities;
using VIBlend.WinForms.Controls;

namespace OutlookMailItemTaskPane.Views
{
    public class ContactListPopUp : Form
    {
        /// <summary>
        /// Win32 list box message that sets the height of one item; it is sent from the resize
        /// handler.
        /// </summary>
        private const int LB_SETITEMHEIGHT = 0x01A0;

        public ContactListPopUp()
        {
            this.InitializeComponent();
            this.Text = Settings.Default.contactListPopUpCaption;
            this.label.Text = Settings.Default.contactListPopUpLabel;
            this.okButton.Theme = ButtonInitializer.CreatePrileVelGreenTheme();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the list is bound
        /// as the list box data source.
        /// </summary>
        public ContactListPopUp(List<LocalContact> localContacts) : this ()
        {
            this._localContacts = localContacts;
            this.contactsListBox.DataSource = localContacts;
        }

        public LocalContact SelectedContact { get; private set; }
        private List<LocalContact> _localContacts = new List<LocalContact>();

        private void ContactsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list box holds LocalContact items, so the cast yields the chosen contact, or
            // null when nothing is selected.
            this.SelectedContact = this.contactsListBox.SelectedItem as LocalContact;
        }


        private static int space = 2;
        private static int margin = 4;
        private static int picMaxPixels = 48;
        private static int smallPicPixels = 16;
        /// <summary>
        /// Left edge of the text column, made up of margin, avatar width and a gap: 4 + 48 + 2 = 54
        /// pixels.
        /// </summary>
        private static int textX = margin + picMaxPixels + space;

        private void ContactsListBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Skips an empty list, where there is no entry at e.Index to measure.
            if (this.contactsListBox.Items.Count > 0)
            {
                LocalContact entry = (LocalContact) this.contactsListBox.Items[e.Index];
                CreateRectangles(entry, e.Graphics, out Rectangle avatarRec, out Rectangle nameRec, out Rectangle compIconRec, out Rectangle compRec, out Rectangle emailIconRec, out Rectangle emailRec);
                // Only the rectangle sizes matter here; their locations are all zero until
                // DrawItem positions them.
                e.ItemHeight = CalculateItemHeight(entry, nameRec, compIconRec, compRec, emailRec);
            }
        }

        private void ContactsListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            Color BGInactive = Color.FromArgb(238, 249, 245);
            Color BGActive = Color.FromArgb(195, 227, 217);
            Color Border = Color.FromArgb(102, 196, 161);
            Brush foreColorBrush = Brushes.Black;
            if (this.contactsListBox.Items.Count > 0)
            {
                LocalContact entry = (LocalContact)this.contactsListBox.Items[e.Index];
                Font plainFont = this.contactsListBox.Font;
                Font boldFont = new Font(plainFont, FontStyle.Bold);
                // Company and e-mail text start after their 16-pixel icon and a gap, at 54 + 16 +
                // 2 = 72.
                int elementX = textX + smallPicPixels + space;
                CreateRectangles(entry
                    , e.Graphics
                    , out Rectangle avatarRec
                    , out Rectangle nameRec
                    , out Rectangle compIconRec
                    , out Rectangle compRec
                    , out Rectangle emailIconRec
                    , out Rectangle emailRec);
                int y = e.Bounds.Y;
                avatarRec.Location = new Point(e.Bounds.X + margin, y + margin);
                nameRec.Location = new Point(textX, avatarRec.Y);
                // Each following line starts below the previous one plus the 2-pixel gap, so y
                // moves down the card line by line.
                y = nameRec.Y + nameRec.Height + space;
                if (!string.IsNullOrEmpty(entry.CompanyName))
                {
                    compIconRec.Location = new Point(textX, y);
                    compRec.Location = new Point(elementX, y);
                    // The company line is as tall as the taller of its icon and its text, which
                    // matches the height used in CalculateItemHeight.
                    int height = compIconRec.Height > compRec.Height ? compIconRec.Height : compRec.Height;
                    y = compRec.Y + height + space;

                }
                emailIconRec.Location = new Point(textX, y);
                var emailBody = BuildEmailString(entry);
                emailRec.Location = new Point(elementX, y);

                Rectangle gradientRectangle = new Rectangle(e.Bounds.X
                    , e.Bounds.Y
                    , e.Bounds.Width - 1
                    , e.Bounds.Height);
                // A selected row gets a vertical gradient in a rounded rectangle with a green
                // border; the rectangle is one pixel narrower so the right border line stays
                // inside the bounds.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    LinearGradientBrush gradientBrush = new
                    LinearGradientBrush(gradientRectangle, BGInactive, BGActive, 90f);
                    ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
                    g.FillRoundRectangleF(gradientBrush, gradientRectangle, 5.0f);
                    using (SolidBrush borderBrush = new SolidBrush(Border))
                    using (Pen borderPen = new Pen(borderBrush))
                        g.DrawRoundRectangleF(borderPen
                            , gradientRectangle
                            , 5.0f);
                    gradientBrush.Dispose();
                }
                else
                {
                    Rectangle backgroundRec = e.Bounds;
                    // Grows the background fill by one pixel on each side so no rounded border
                    // left by an earlier selection stays visible at the edges.
                    backgroundRec.Inflate(1, 1);
                    using (SolidBrush backgroundBrush = new SolidBrush(e.BackColor))
                        e.Graphics.FillRectangle(backgroundBrush, backgroundRec);
                }
                if(entry.Picture != null)e.Graphics.DrawImage(entry.Picture, avatarRec);

                string contactName = entry.FirstName + " " + entry.LastName;
                e.Graphics.DrawString(contactName, boldFont, foreColorBrush, nameRec);
                if (!string.IsNullOrEmpty(entry.CompanyName))
                {
                    e.Graphics.DrawImage(Resources.company, compIconRec);
                    e.Graphics.DrawString(entry.CompanyName, plainFont, foreColorBrush, compRec);
                }
                e.Graphics.DrawImage(Resources.email, emailIconRec);
                e.Graphics.DrawString(emailBody, plainFont, foreColorBrush, emailRec);
                boldFont.Dispose();
            }
        }

        /// <summary>
        /// Returns the taller of the text stack and the avatar block. For example, with a name 15
        /// pixels high, company text 13 high and one 13-pixel e-mail line, the result is name
        /// 4+15=19, plus company 2+16=18 (the icon is taller), plus e-mail 2+16+2=20, giving 57
        /// against an avatar block of 4+48+4=56, so 57. Without a company the text stack is 39, so
        /// 56 is used.
        /// </summary>
        private static int CalculateItemHeight(LocalContact contactItem, Rectangle nameRec, Rectangle companyIconRec, Rectangle companyRec, Rectangle emailRec)
        {
            int nameHeight = margin + nameRec.Height;
            var companyHeight = 0;
            if (!string.IsNullOrEmpty(contactItem.CompanyName))
            {
                companyHeight = space + ((companyRec.Height > companyIconRec.Height) ? companyRec.Height : companyIconRec.Height);
             }
            var emailHeight = emailRec.Height;
            // A short e-mail block still reserves at least the icon height of 16; a multi-line
            // block uses its measured height.
            emailHeight = space + ((smallPicPixels > emailRec.Height) ? smallPicPixels : emailHeight) + space;

            var textHeight = nameHeight + companyHeight + emailHeight;
            var picHeight = margin + picMaxPixels + margin;
            return textHeight > picHeight ? textHeight : picHeight;
        }

        /// <summary>
        /// Computes sizes for every card part, all placed at 0,0, so callers only need to set
        /// locations. Company rectangles stay empty when there is no company name.
        /// </summary>
        private void CreateRectangles(LocalContact contact
            , Graphics graphics
            , out Rectangle avatarRec
            , out Rectangle nameRec
            , out Rectangle compIconRec
            , out Rectangle compRec
            , out Rectangle emailIconRec
            , out Rectangle emailRec)
        {
            Font plainFont = this.contactsListBox.Font;
            Font boldFont = new Font(plainFont, FontStyle.Bold);
            int listBoxWidth = this.contactsListBox.Width-4;
            // With the designer width of 311 this gives 307 - 54 - 4 - 2 - 16 = 231 pixels for the
            // name.
            int remainingWidth = listBoxWidth 
                    - textX 
                    - margin
                    - space
                    - 16  //scrollbar width
                ;
            // Company and e-mail text also give up the icon and two gaps: 231 - 16 - 4 = 211.
            int secondaryRemainingWidth = remainingWidth - smallPicPixels - (2 * space);
            avatarRec = CreateAvatarRec(0, 0);
            string contactName = contact.FirstName + " " + contact.LastName;
            nameRec = CreateTextRec(graphics, contactName, boldFont, 0, 0, remainingWidth);
            compIconRec = new Rectangle();
            compRec = new Rectangle();
            if (!string.IsNullOrEmpty(contact.CompanyName))
            {
                compIconRec = CreateIconRec(0, 0);
                compRec = CreateTextRec(graphics, contact.CompanyName, plainFont, 0, 0, secondaryRemainingWidth);
            }
            emailIconRec = CreateIconRec(0, 0);
            var emailBody = BuildEmailString(contact);
            emailRec = CreateTextRec(graphics, emailBody, plainFont, 0, 0, secondaryRemainingWidth);
            boldFont.Dispose();
        }

        private static Rectangle CreateIconRec(int xLoc, int yLoc)
        {
            Size size = new Size(smallPicPixels, smallPicPixels);
            Point point = new Point(xLoc, yLoc);
            return new Rectangle(point, size);
        }

        private static Rectangle CreateAvatarRec(int xLoc, int yLoc)
        {
            Point point = new Point(xLoc, yLoc);
            Size size = new Size(picMaxPixels, picMaxPixels);
            return new Rectangle(point, size);
        }

        /// <summary>
        /// MeasureString wraps the text to maxWidth, so the height grows with the line count. The
        /// returned width is cut by a further 4 pixels.
        /// </summary>
        private static Rectangle CreateTextRec(Graphics graphics, string text, Font font, int x, int y, int maxWidth)
        {
            var size = graphics.MeasureString(text, font, maxWidth);
            Point point = new Point(x, y);
            Size rectangleSize = new Size(maxWidth-4, (int)size.Height);
            return new Rectangle(point, rectangleSize);
        }

        /// <summary>
        /// Joins the non-empty addresses with line breaks, so the e-mail rectangle is as tall as
        /// the number of addresses shown. When the first address is empty, a later one still starts
        /// with a line break.
        /// </summary>
        private static string BuildEmailString(LocalContact contactItem)
        {
            StringBuilder emailBuilder = new StringBuilder();
            if (!string.IsNullOrEmpty(contactItem.Email1)) emailBuilder.Append(contactItem.Email1);
            if (!string.IsNullOrEmpty(contactItem.Email2))
            {
                emailBuilder.AppendLine();
                emailBuilder.Append(contactItem.Email2);
            }
            if (!string.IsNullOrEmpty(contactItem.Email3))
            {
                emailBuilder.AppendLine();
                emailBuilder.Append(contactItem.Email3);
            }
            return emailBuilder.ToString();
        }

        /// <summary>
        /// Item heights in an OwnerDrawVariable list box are fixed when items are measured, so
        /// after a width change each row is measured again and its new height is sent to the native
        /// control. Refresh then repaints every row with the new layout.
        /// </summary>
        private void ContactsListBox_Resize(object sender, EventArgs e)
        {
            for (int i = 0; i < this.contactsListBox.Items.Count; ++i)
            {
                // A fresh Graphics is made for each item so text is measured against the list box,
                // and it is disposed at the end of the same iteration.
                var postMeasureArguments = new MeasureItemEventArgs(this.contactsListBox.CreateGraphics(), i);
                ContactsListBox_MeasureItem(this.contactsListBox, postMeasureArguments);
                ContactListPopUp.SendMessage
                    (this.contactsListBox.Handle
                    , LB_SETITEMHEIGHT
                    , i
                    , postMeasureArguments.ItemHeight
                    );
                postMeasureArguments.Graphics.Dispose();
            }
            this.contactsListBox.Refresh();
        }

        /// <summary>
        /// Imported so LB_SETITEMHEIGHT can be sent with the item index and new height as wParam
        /// and lParam.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
           int wMsg, int itemIndex, int itemHeight);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private ListBox contactsListBox;
        private Label label;
        private vButton okButton;
        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// The table has three rows: the caption label, a 5-pixel spacer, and the list box, which
        /// is anchored on all sides so it stretches with the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactListPopUp));
            this.contactsListBox = new ListBox();
            this.label = new Label();
            this.okButton = new vButton();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contactsListBox
            // 
            this.contactsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contactsListBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.contactsListBox.FormattingEnabled = true;
            this.contactsListBox.Location = new Point(3, 21);
            this.contactsListBox.Name = "contactsListBox";
            this.contactsListBox.Size = new Size(311, 381);
            this.contactsListBox.TabIndex = 0;
            this.contactsListBox.DrawItem += new DrawItemEventHandler(this.ContactsListBox_DrawItem);
            this.contactsListBox.MeasureItem += new MeasureItemEventHandler(this.ContactsListBox_MeasureItem);
            this.contactsListBox.SelectedIndexChanged += new EventHandler(this.ContactsListBox_SelectedIndexChanged);
            this.contactsListBox.Resize += new EventHandler(this.ContactsListBox_Resize);
            // 
            // label
            // 
            this.label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label.AutoSize = true;
            this.label.Location = new Point(3, 0);
            this.label.Name = "label";
            this.label.Size = new Size(311, 13);
            this.label.TabIndex = 2;
            this.label.Text = "label1";
            // 
            // okButton
            // 
            this.okButton.AllowAnimations = true;
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.BackColor = Color.Transparent;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(229, 423);
            this.okButton.Name = "okButton";
            this.okButton.RoundedCornersMask = ((byte)(15));
            this.okButton.Size = new Size(100, 30);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.VIBlendTheme = VIBLEND_THEME.OFFICEBLUE;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.label, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.contactsListBox, 0, 2);
            this.tableLayoutPanel.Location = new Point(12, 12);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(317, 405);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // ContactListPopUp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(341, 465);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.okButton);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactListPopUp";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ContactListPopUp";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
