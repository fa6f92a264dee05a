namespace OutlookMailItemTaskPane.Views
{
    partial class VisitorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.borderGroupBox = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.labelVisitorDetails = new System.Windows.Forms.Label();
            this.labelUnknown = new System.Windows.Forms.Label();
            this.groupBoxContact = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.labelFirstName = new System.Windows.Forms.Label();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.labelLastName = new System.Windows.Forms.Label();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.labelSecondLastName = new System.Windows.Forms.Label();
            this.textBoxSecondLastName = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.labelComments = new System.Windows.Forms.Label();
            this.textBoxComments = new System.Windows.Forms.TextBox();
            this.groupBoxCompany = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.comboBoxCompany = new System.Windows.Forms.ComboBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxStreet = new System.Windows.Forms.TextBox();
            this.textBoxPostalCode = new System.Windows.Forms.TextBox();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.pictureBoxPhoto = new System.Windows.Forms.PictureBox();
            this.buttonPhoto = new System.Windows.Forms.Button();
            this.buttonCancel = new VIBlend.WinForms.Controls.vButton();
            this.buttonSave = new VIBlend.WinForms.Controls.vButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.borderGroupBox.SuspendLayout();
            this.groupBoxContact.SuspendLayout();
            this.groupBoxCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // borderGroupBox
            // 
            this.borderGroupBox.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.borderGroupBox.BackgroundColorGradient = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(246)))));
            this.borderGroupBox.BackgroundGradientMode = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxGradientMode.None;
            this.borderGroupBox.BorderColor = System.Drawing.Color.Gray;
            this.borderGroupBox.BorderWidth = 1F;
            this.borderGroupBox.Caption = "";
            this.borderGroupBox.CaptionVisible = false;
            this.borderGroupBox.Controls.Add(this.labelVisitorDetails);
            this.borderGroupBox.Controls.Add(this.labelUnknown);
            this.borderGroupBox.Controls.Add(this.groupBoxContact);
            this.borderGroupBox.Controls.Add(this.groupBoxCompany);
            this.borderGroupBox.Controls.Add(this.pictureBoxPhoto);
            this.borderGroupBox.Controls.Add(this.buttonPhoto);
            this.borderGroupBox.Controls.Add(this.buttonCancel);
            this.borderGroupBox.Controls.Add(this.buttonSave);
            this.borderGroupBox.CornerRadius = 5;
            this.borderGroupBox.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.borderGroupBox.DropShadowVisible = false;
            this.borderGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.borderGroupBox.Location = new System.Drawing.Point(3, 3);
            this.borderGroupBox.Name = "borderGroupBox";
            this.borderGroupBox.Size = new System.Drawing.Size(714, 434);
            this.borderGroupBox.TabIndex = 0;
            this.borderGroupBox.TabStop = false;
            // 
            // labelVisitorDetails
            // 
            this.labelVisitorDetails.BackColor = System.Drawing.Color.Transparent;
            this.labelVisitorDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVisitorDetails.Location = new System.Drawing.Point(20, 13);
            this.labelVisitorDetails.Name = "labelVisitorDetails";
            this.labelVisitorDetails.Size = new System.Drawing.Size(670, 25);
            this.labelVisitorDetails.TabIndex = 0;
            this.labelVisitorDetails.Text = "Enter visitor details.";
            // 
            // labelUnknown
            // 
            this.labelUnknown.BackColor = System.Drawing.Color.Transparent;
            this.labelUnknown.Location = new System.Drawing.Point(20, 40);
            this.labelUnknown.Name = "labelUnknown";
            this.labelUnknown.Size = new System.Drawing.Size(670, 17);
            this.labelUnknown.TabIndex = 1;
            // 
            // groupBoxContact
            // 
            this.groupBoxContact.BackgroundColor = System.Drawing.Color.White;
            this.groupBoxContact.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxContact.BorderWidth = 1F;
            this.groupBoxContact.Caption = "Contact information";
            this.groupBoxContact.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.groupBoxContact.CaptionHeight = 25;
            this.groupBoxContact.CaptionVisible = true;
            this.groupBoxContact.Controls.Add(this.labelFirstName);
            this.groupBoxContact.Controls.Add(this.textBoxFirstName);
            this.groupBoxContact.Controls.Add(this.labelLastName);
            this.groupBoxContact.Controls.Add(this.textBoxLastName);
            this.groupBoxContact.Controls.Add(this.labelSecondLastName);
            this.groupBoxContact.Controls.Add(this.textBoxSecondLastName);
            this.groupBoxContact.Controls.Add(this.labelEmail);
            this.groupBoxContact.Controls.Add(this.textBoxEmail);
            this.groupBoxContact.Controls.Add(this.labelPhone);
            this.groupBoxContact.Controls.Add(this.textBoxPhone);
            this.groupBoxContact.Controls.Add(this.labelComments);
            this.groupBoxContact.Controls.Add(this.textBoxComments);
            this.groupBoxContact.CornerRadius = 5;
            this.groupBoxContact.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.groupBoxContact.DropShadowVisible = false;
            this.groupBoxContact.Location = new System.Drawing.Point(20, 65);
            this.groupBoxContact.Name = "groupBoxContact";
            this.groupBoxContact.Size = new System.Drawing.Size(330, 320);
            this.groupBoxContact.TabIndex = 2;
            this.groupBoxContact.TabStop = false;
            // 
            // labelFirstName
            // 
            this.labelFirstName.BackColor = System.Drawing.Color.Transparent;
            this.labelFirstName.Location = new System.Drawing.Point(10, 38);
            this.labelFirstName.Name = "labelFirstName";
            this.labelFirstName.Size = new System.Drawing.Size(110, 20);
            this.labelFirstName.TabIndex = 0;
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.Location = new System.Drawing.Point(125, 35);
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Size = new System.Drawing.Size(180, 20);
            this.textBoxFirstName.TabIndex = 1;
            // 
            // labelLastName
            // 
            this.labelLastName.BackColor = System.Drawing.Color.Transparent;
            this.labelLastName.Location = new System.Drawing.Point(10, 68);
            this.labelLastName.Name = "labelLastName";
            this.labelLastName.Size = new System.Drawing.Size(110, 20);
            this.labelLastName.TabIndex = 2;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Location = new System.Drawing.Point(125, 65);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Size = new System.Drawing.Size(180, 20);
            this.textBoxLastName.TabIndex = 3;
            // 
            // labelSecondLastName
            // 
            this.labelSecondLastName.BackColor = System.Drawing.Color.Transparent;
            this.labelSecondLastName.Location = new System.Drawing.Point(10, 98);
            this.labelSecondLastName.Name = "labelSecondLastName";
            this.labelSecondLastName.Size = new System.Drawing.Size(110, 20);
            this.labelSecondLastName.TabIndex = 4;
            // 
            // textBoxSecondLastName
            // 
            this.textBoxSecondLastName.Location = new System.Drawing.Point(125, 95);
            this.textBoxSecondLastName.Name = "textBoxSecondLastName";
            this.textBoxSecondLastName.Size = new System.Drawing.Size(180, 20);
            this.textBoxSecondLastName.TabIndex = 5;
            // 
            // labelEmail
            // 
            this.labelEmail.BackColor = System.Drawing.Color.Transparent;
            this.labelEmail.Location = new System.Drawing.Point(10, 128);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(110, 20);
            this.labelEmail.TabIndex = 6;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(125, 125);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(180, 20);
            this.textBoxEmail.TabIndex = 7;
            // 
            // labelPhone
            // 
            this.labelPhone.BackColor = System.Drawing.Color.Transparent;
            this.labelPhone.Location = new System.Drawing.Point(10, 158);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(110, 20);
            this.labelPhone.TabIndex = 8;
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(125, 155);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(180, 20);
            this.textBoxPhone.TabIndex = 9;
            // 
            // labelComments
            // 
            this.labelComments.BackColor = System.Drawing.Color.Transparent;
            this.labelComments.Location = new System.Drawing.Point(10, 188);
            this.labelComments.Name = "labelComments";
            this.labelComments.Size = new System.Drawing.Size(110, 20);
            this.labelComments.TabIndex = 10;
            // 
            // textBoxComments
            // 
            this.textBoxComments.AcceptsReturn = true;
            this.textBoxComments.Location = new System.Drawing.Point(125, 185);
            this.textBoxComments.Multiline = true;
            this.textBoxComments.Name = "textBoxComments";
            this.textBoxComments.Size = new System.Drawing.Size(180, 120);
            this.textBoxComments.TabIndex = 11;
            // 
            // groupBoxCompany
            // 
            this.groupBoxCompany.BackgroundColor = System.Drawing.Color.White;
            this.groupBoxCompany.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxCompany.BorderWidth = 1F;
            this.groupBoxCompany.Caption = "Company";
            this.groupBoxCompany.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.groupBoxCompany.CaptionHeight = 25;
            this.groupBoxCompany.CaptionVisible = true;
            this.groupBoxCompany.Controls.Add(this.labelCompanyName);
            this.groupBoxCompany.Controls.Add(this.comboBoxCompany);
            this.groupBoxCompany.Controls.Add(this.labelAddress);
            this.groupBoxCompany.Controls.Add(this.textBoxStreet);
            this.groupBoxCompany.Controls.Add(this.textBoxPostalCode);
            this.groupBoxCompany.Controls.Add(this.textBoxCity);
            this.groupBoxCompany.Controls.Add(this.labelCountry);
            this.groupBoxCompany.Controls.Add(this.comboBoxCountry);
            this.groupBoxCompany.CornerRadius = 5;
            this.groupBoxCompany.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.groupBoxCompany.DropShadowVisible = false;
            this.groupBoxCompany.Location = new System.Drawing.Point(360, 65);
            this.groupBoxCompany.Name = "groupBoxCompany";
            this.groupBoxCompany.Size = new System.Drawing.Size(330, 165);
            this.groupBoxCompany.TabIndex = 3;
            this.groupBoxCompany.TabStop = false;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.BackColor = System.Drawing.Color.Transparent;
            this.labelCompanyName.Location = new System.Drawing.Point(10, 38);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(90, 20);
            this.labelCompanyName.TabIndex = 0;
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DisplayMember = "Name";
            this.comboBoxCompany.Location = new System.Drawing.Point(105, 35);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(200, 21);
            this.comboBoxCompany.TabIndex = 1;
            this.comboBoxCompany.DropDown += new System.EventHandler(this.ComboBoxCompany_DropDown);
            this.comboBoxCompany.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCompany_SelectedIndexChanged);
            // 
            // labelAddress
            // 
            this.labelAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelAddress.Location = new System.Drawing.Point(10, 68);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(90, 20);
            this.labelAddress.TabIndex = 2;
            // 
            // textBoxStreet
            // 
            this.textBoxStreet.Location = new System.Drawing.Point(105, 65);
            this.textBoxStreet.Name = "textBoxStreet";
            this.textBoxStreet.Size = new System.Drawing.Size(200, 20);
            this.textBoxStreet.TabIndex = 3;
            // 
            // textBoxPostalCode
            // 
            this.textBoxPostalCode.Location = new System.Drawing.Point(105, 95);
            this.textBoxPostalCode.Name = "textBoxPostalCode";
            this.textBoxPostalCode.Size = new System.Drawing.Size(60, 20);
            this.textBoxPostalCode.TabIndex = 4;
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(170, 95);
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(135, 20);
            this.textBoxCity.TabIndex = 5;
            // 
            // labelCountry
            // 
            this.labelCountry.BackColor = System.Drawing.Color.Transparent;
            this.labelCountry.Location = new System.Drawing.Point(10, 128);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(90, 20);
            this.labelCountry.TabIndex = 6;
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DisplayMember = "Description";
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.Location = new System.Drawing.Point(105, 125);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(200, 21);
            this.comboBoxCountry.TabIndex = 7;
            // 
            // pictureBoxPhoto
            // 
            this.pictureBoxPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPhoto.Location = new System.Drawing.Point(360, 245);
            this.pictureBoxPhoto.Name = "pictureBoxPhoto";
            this.pictureBoxPhoto.Size = new System.Drawing.Size(96, 96);
            this.pictureBoxPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPhoto.TabIndex = 4;
            this.pictureBoxPhoto.TabStop = false;
            // 
            // buttonPhoto
            // 
            this.buttonPhoto.Location = new System.Drawing.Point(360, 350);
            this.buttonPhoto.Name = "buttonPhoto";
            this.buttonPhoto.Size = new System.Drawing.Size(96, 23);
            this.buttonPhoto.TabIndex = 5;
            this.buttonPhoto.Text = "...";
            this.buttonPhoto.Click += new System.EventHandler(this.ButtonPhoto_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AllowAnimations = true;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.Location = new System.Drawing.Point(395, 395);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RoundedCornersMask = ((byte)(15));
            this.buttonCancel.RoundedCornersRadius = 5;
            this.buttonCancel.Size = new System.Drawing.Size(141, 25);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.SHINYORANGE;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.AllowAnimations = true;
            this.buttonSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonSave.Location = new System.Drawing.Point(549, 395);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.RoundedCornersMask = ((byte)(15));
            this.buttonSave.RoundedCornersRadius = 5;
            this.buttonSave.Size = new System.Drawing.Size(141, 25);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "Save visitor";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.SHINYORANGE;
            this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // VisitorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(720, 440);
            this.Controls.Add(this.borderGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VisitorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.borderGroupBox.ResumeLayout(false);
            this.groupBoxContact.ResumeLayout(false);
            this.groupBoxContact.PerformLayout();
            this.groupBoxCompany.ResumeLayout(false);
            this.groupBoxCompany.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPhoto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider;
        private RoundedGroupBox borderGroupBox;
        private System.Windows.Forms.Label labelVisitorDetails;
        private System.Windows.Forms.Label labelUnknown;
        private RoundedGroupBox groupBoxContact;
        private System.Windows.Forms.Label labelFirstName;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label labelSecondLastName;
        private System.Windows.Forms.TextBox textBoxSecondLastName;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.Label labelComments;
        private System.Windows.Forms.TextBox textBoxComments;
        private RoundedGroupBox groupBoxCompany;
        private System.Windows.Forms.Label labelCompanyName;
        private System.Windows.Forms.ComboBox comboBoxCompany;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxStreet;
        private System.Windows.Forms.TextBox textBoxPostalCode;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.ComboBox comboBoxCountry;
        private System.Windows.Forms.PictureBox pictureBoxPhoto;
        private System.Windows.Forms.Button buttonPhoto;
        private VIBlend.WinForms.Controls.vButton buttonCancel;
        private VIBlend.WinForms.Controls.vButton buttonSave;
    }
}
