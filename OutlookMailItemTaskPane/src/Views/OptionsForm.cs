/*
 * Dialog that loads server connection and logging options from Settings.Default, lets the user
 * edit them and writes them back on Save. On Load it sets the label texts, copies each label into
 * its text box's Tag, builds the log file link, fills the controls through GetSettings and flags
 * blank required boxes. Each text change or checkbox toggle reruns ValidateForm, which sets
 * whether Save is enabled. Save calls SetSettings to encrypt the password and persist every value,
 * applies the debug flag to the root logging level and closes. Cancel closes without writing
 * anything.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Properties;

namespace OutlookMailItemTaskPane.Views
{
    public class OptionsForm : Form
    {
        /// <summary>
        /// Message id that SetCueText sends through SendMessage to an edit control's handle, so the
        /// control shows the given string as grey placeholder text while it is empty.
        /// </summary>
        private const int EmSetCueBanner = 0x1501;

        /// <summary>
        /// Background that ValidateRequiredTextbox paints on a required box left blank.
        /// </summary>
        private readonly Color _errorColor = Color.Pink;
        private readonly Color _noErrorColor = Color.White;
        /// <summary>
        /// Static, so the log path is read once and shared by every instance of the form.
        /// </summary>
        private static readonly string LogLocation = Log4netComponent.GetLogLocation();
        /// <summary>
        /// Owns errorProvider, stateImageList and the log ToolTip created in Load, so Dispose
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private TextBox textBoxTCP;
        private TextBox textBoxHostname;
        private Label labelPassword;
        private Label labelUsername;
        private Label labelTCP;
        private Label labelHostname;
        private TextBox textBoxTimeout;
        private Label labelTimeout;
        private ErrorProvider errorProvider;
        private CheckBox checkBoxHTTPS;
        private Label labelHTTPS;
        private VIBlend.WinForms.Controls.vButton vButtonSave;
        private VIBlend.WinForms.Controls.vButton vButtonCancel;
        private ColumnHeader columnItem;
        private Label labelServerSettings;
        private RoundedGroupBox roundedGroupBox1;
        private ImageList stateImageList;
        private Label labelLoggingSettings;
        private RoundedGroupBox roundedGroupBox2;
        private Label labelDebug;
        private CheckBox checkBoxDebug;
        private Label labelLogFileLocation;
        private LinkLabel linkLabelLog;

        public OptionsForm()
        {
            // Must run first, because the lines below use the buttons it creates.
            InitializeComponent();

            vButtonSave.Theme = ButtonInitializer.CreatePrileVelGreenTheme();
            vButtonCancel.Theme = ButtonInitializer.CreatePrileVelGrayTheme();

            // Save starts disabled. When GetSettings fills the boxes during Load, the TextChanged
            // events run ValidateForm, which enables Save if all four required boxes have text.
            vButtonSave.Enabled = false;
            Load += OptionsForm_Load;
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            //Set tag and language values on form load
            labelHostname.Text = Settings.Default.labelHostname;
            labelPassword.Text = Settings.Default.labelPassword;
            labelTCP.Text = Settings.Default.labelTCP;
            labelUsername.Text = Settings.Default.labelUsername;
            labelTimeout.Text = Settings.Default.labelConnectionCheckTimeOut;
            // The tags take the label texts set just above. ValidateRequiredTextbox puts them into
            // the required-field message, so they must be set after the labels.
            textBoxHostname.Tag = labelHostname.Text;
            textBoxTCP.Tag = labelTCP.Text;
            textBoxUsername.Tag = labelUsername.Text;
            textBoxPassword.Tag = labelPassword.Text;
            textBoxTimeout.Tag = labelTimeout.Text;
            labelDebug.Text = Settings.Default.labelDebug;
            labelLogFileLocation.Text = Settings.Default.labelLogFile;
            labelServerSettings.Text = Settings.Default.labelServerSettings;
            linkLabelLog.Links.Clear();
            // The link text is shortened for display only. The link data, tooltip and click
            // handler all use the full LogLocation. The product folder is replaced before the data
            // root, so with a data root of C:\ProgramData, C:\ProgramData\A\B\app.log (company A,
            // product B) becomes %ALLUSERSPROFILE%\...\app.log.
            var linkText = LogLocation
                      .Replace(ApplicationSettings.Settings.CompanyName + "\\" + ApplicationSettings.Settings.ProductName,
                               "...");
            linkText =
                linkText.Replace(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                            "%ALLUSERSPROFILE%");
            // The link must span the whole display string. That string is measured after both
            // replacements, not from LogLocation.
            linkLabelLog.Links.Add(0, linkText.Length, LogLocation);
            linkLabelLog.Text = linkText;
            linkLabelLog.LinkBehavior = LinkBehavior.HoverUnderline;
            // The ToolTip is added to components so it is disposed with the form. Delays are in
            // milliseconds: the tip appears after 1 s, stays 5 s and takes 0.5 s to reshow between
            // controls.
            var toolTipLog = new ToolTip(components) {AutoPopDelay = 5000, InitialDelay = 1000, ReshowDelay = 500, ShowAlways = true};
            //Force the ToolTip text to be displayed whether or not the form is active.
            toolTipLog.SetToolTip(linkLabelLog, LogLocation);
            //Get server settings
            GetSettings();

            // Icon shown beside every box that ValidateRequiredTextbox flags.
            errorProvider.Icon = Resources.error2;
            // Marks empty required boxes as soon as the form opens. The return value is not used
            // here.
            ValidateForm();
            // Puts the cursor in the first required box.
            textBoxHostname.Select();
        }


        /// <summary>
        /// Toggling a checkbox enables Save only if every required box is filled.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            vButtonSave.Enabled = ValidateForm();
        }

        /// <summary>
        /// The string is marshalled as UTF-16 for lParam. SetCueText calls this.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwnd, ref ComboBoxInfo pcbi);

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // The as-cast with a null check lets the handler ignore any sender that is not a
            // TextBox.
            var textBox = sender as TextBox;
            // The pink background clears as soon as the box has non-blank text. ValidateForm below
            // then repaints every required box.
            if (textBox != null && !string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.BackColor = SystemColors.Window;
            }
            // The timeout box also raises this event. It never changes validity, but the required
            // boxes are rechecked anyway.
            vButtonSave.Enabled = ValidateForm();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Settings.Default is not touched. The button's DialogResult of Cancel is what a
            // ShowDialog caller sees.
            Close();
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            SetSettings();
            // Reads the debugMode value SetSettings has just written, so it must run after it.
            Log4netComponent.SetRootLoggingLevel(Settings.Default.debugMode);
            Close();
        }

        private void GetSettings()
        {
            // Repeats the label texts set in Load and also sets the button texts and the window
            // title.
            vButtonCancel.Text = Settings.Default.buttonCancel;
            vButtonSave.Text = Settings.Default.buttonApply;
            labelHostname.Text = Settings.Default.labelHostname;
            labelPassword.Text = Settings.Default.labelPassword;
            labelTCP.Text = Settings.Default.labelTCP;
            labelUsername.Text = Settings.Default.labelUsername;
            labelTimeout.Text = Settings.Default.labelConnectionCheckTimeOut;
            labelDebug.Text = Settings.Default.labelDebug;
            Text = Settings.Default.optionsTitle;
            textBoxHostname.Text = Settings.Default.Hostname;
            textBoxTCP.Text = Settings.Default.TCP;
            textBoxUsername.Text = Settings.Default.Username;
            // A blank stored password is not decrypted. The box stays empty and is flagged as
            // required.
            if (!string.IsNullOrWhiteSpace(Settings.Default.Password))
            {
                // A blank stored password is not decrypted. For example, a stored "" leaves the
                // box empty, ValidateForm flags it, and Save stays disabled until the user types a
                // password.
                textBoxPassword.Text = Encryption.Decrypt(Settings.Default.Password);
            }
            // Copied as stored, with no parsing. Only SetSettings checks the value.
            textBoxTimeout.Text = Settings.Default.connectionCheckTimeOut;
            // Assigning Checked raises CheckedChanged only if the value differs, and that reruns
            // ValidateForm.
            checkBoxDebug.Checked = Settings.Default.debugMode;
            checkBoxHTTPS.Checked = Settings.Default.useHTTPS;
        }

        private void SetSettings()
        {
            // Stored exactly as typed, with no trimming. ValidateForm only rejects blank text.
            Settings.Default.Hostname = textBoxHostname.Text;
            Settings.Default.TCP = textBoxTCP.Text;
            Settings.Default.Username = textBoxUsername.Text;
            // A blank box leaves the stored password and passwordEncrypted unchanged.
            if (!string.IsNullOrWhiteSpace(textBoxPassword.Text))
            {
                Settings.Default.Password = Encryption.Encrypt(textBoxPassword.Text);
                Settings.Default.passwordEncrypted = true;
            }
            // As in OptionsPane.Apply, text that is not an int is stored as "2".
            Settings.Default.connectionCheckTimeOut = int.TryParse(textBoxTimeout.Text, out _) ? textBoxTimeout.Text : "2";
            Settings.Default.debugMode = checkBoxDebug.Checked;
            Settings.Default.useHTTPS = checkBoxHTTPS.Checked;
            // Set to true on every save, whatever the other values are.
            Settings.Default.ContinueLoading = true;
            // Until this call, the assignments above exist only in memory.
            Settings.Default.Save();
        }

        private bool ValidateForm()
        {
            var isValid = true;
            // Clears all icons first, so boxes that were filled since the last check lose their
            // error.
            errorProvider.Clear();
            // Only these four boxes are required. The timeout box and the checkboxes never block
            // Save.
            ValidateRequiredTextbox(textBoxHostname, ref isValid);
            // Each call runs even after an earlier one fails, so every blank box is flagged, not
            // only the first.
            ValidateRequiredTextbox(textBoxTCP, ref isValid);
            ValidateRequiredTextbox(textBoxUsername, ref isValid);
            ValidateRequiredTextbox(textBoxPassword, ref isValid);
            return isValid;
        }

        /// <summary>
        /// Only ever sets isValid to false, so the caller must start it at true. The colour is
        /// reset first so a filled box loses its error colour.
        /// </summary>
        private void ValidateRequiredTextbox(TextBox txtBox, ref bool isValid)
        {
            txtBox.BackColor = SystemColors.Window;
            if (string.IsNullOrWhiteSpace(txtBox.Text))
            {
                isValid = false;
                errorProvider.SetIconAlignment(txtBox, ErrorIconAlignment.MiddleRight);
                errorProvider.SetIconPadding(txtBox, 5);
                // Tag holds the label text copied in Load and is formatted into requiredField. For
                // example, a requiredField of "{0} is required" with Tag "Username" gives
                // "Username is required".
                errorProvider.SetError(txtBox, string.Format(Settings.Default.requiredField, txtBox.Tag));
                txtBox.BackColor = _errorColor;
            }
        }

        private void LinkLabelLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the log file itself through the shell, so it shows in whatever program is
            // registered for that file type.
            System.Diagnostics.Process.Start(LogLocation);
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, which must match the native
        /// structure this is passed as.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Rect
        {
            private readonly int left;
            private readonly int top;
            private readonly int right;
            private readonly int bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ComboBoxInfo
        {
            /// <summary>
            /// The caller must set this to the struct's marshalled size before the native call
            /// fills the remaining fields.
            /// </summary>
            public int cbSize;
            private readonly Rect rcItem;
            private readonly Rect rcButton;
            private readonly uint stateButton;
            private readonly IntPtr hwndCombo;
            /// <summary>
            /// Handle of the combo box's edit part. Apart from cbSize, this is the only field
            /// exposed.
            /// </summary>
            public readonly IntPtr hwndItem;
            private readonly IntPtr hwndList;
        }

        private static void SetCueText(Control control, string text)
        {
            // A wParam of 0 asks the edit control to hide the cue text once the control has focus.
            SendMessage(control.Handle, EmSetCueBanner, 0, text);
        }

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires TextChanged on the five text boxes and CheckedChanged on the
        /// two checkboxes. Save and Cancel become AcceptButton and CancelButton, so Enter and Esc
        /// trigger them, and they carry the DialogResults OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.vButtonSave = new VIBlend.WinForms.Controls.vButton();
            this.vButtonCancel = new VIBlend.WinForms.Controls.vButton();
            this.labelServerSettings = new System.Windows.Forms.Label();
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.columnItem = new System.Windows.Forms.ColumnHeader();
            this.labelLoggingSettings = new System.Windows.Forms.Label();
            this.roundedGroupBox1 = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelHTTPS = new System.Windows.Forms.Label();
            this.labelHostname = new System.Windows.Forms.Label();
            this.labelTCP = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.checkBoxHTTPS = new System.Windows.Forms.CheckBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxHostname = new System.Windows.Forms.TextBox();
            this.textBoxTCP = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.roundedGroupBox2 = new OutlookMailItemTaskPane.Views.RoundedGroupBox();
            this.linkLabelLog = new System.Windows.Forms.LinkLabel();
            this.labelLogFileLocation = new System.Windows.Forms.Label();
            this.labelDebug = new System.Windows.Forms.Label();
            this.checkBoxDebug = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.roundedGroupBox1.SuspendLayout();
            this.roundedGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // vButtonSave
            // 
            this.vButtonSave.AllowAnimations = true;
            this.vButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonSave.HoverEffectsEnabled = true;
            this.vButtonSave.Location = new System.Drawing.Point(420, 509);
            this.vButtonSave.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.vButtonSave.Name = "vButtonSave";
            this.vButtonSave.Padding = new System.Windows.Forms.Padding(2);
            this.vButtonSave.RoundedCornersMask = ((byte)(15));
            this.vButtonSave.RoundedCornersRadius = 8;
            this.vButtonSave.Size = new System.Drawing.Size(75, 25);
            this.vButtonSave.TabIndex = 0;
            this.vButtonSave.Text = "Save";
            this.vButtonSave.UseVisualStyleBackColor = false;
            this.vButtonSave.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013;
            this.vButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.AllowAnimations = true;
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.Location = new System.Drawing.Point(336, 509);
            this.vButtonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.RoundedCornersMask = ((byte)(15));
            this.vButtonCancel.RoundedCornersRadius = 8;
            this.vButtonCancel.Size = new System.Drawing.Size(75, 25);
            this.vButtonCancel.TabIndex = 1;
            this.vButtonCancel.Text = "Cancel";
            this.vButtonCancel.UseVisualStyleBackColor = false;
            this.vButtonCancel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.OFFICE2013;
            this.vButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // labelServerSettings
            // 
            this.labelServerSettings.AutoSize = true;
            this.labelServerSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelServerSettings.Location = new System.Drawing.Point(4, 9);
            this.labelServerSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelServerSettings.Name = "labelServerSettings";
            this.labelServerSettings.Size = new System.Drawing.Size(94, 13);
            this.labelServerSettings.TabIndex = 25;
            this.labelServerSettings.Text = "Server Settings";
            // 
            // stateImageList
            // 
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageList.Images.SetKeyName(0, "cross.png");
            this.stateImageList.Images.SetKeyName(1, "cross.png");
            // 
            // columnItem
            // 
            this.columnItem.Text = "Company";
            this.columnItem.Width = 500;
            // 
            // labelLoggingSettings
            // 
            this.labelLoggingSettings.AutoSize = true;
            this.labelLoggingSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoggingSettings.Location = new System.Drawing.Point(4, 222);
            this.labelLoggingSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelLoggingSettings.Name = "labelLoggingSettings";
            this.labelLoggingSettings.Size = new System.Drawing.Size(102, 13);
            this.labelLoggingSettings.TabIndex = 27;
            this.labelLoggingSettings.Text = "Logging Settings";
            // 
            // roundedGroupBox1
            // 
            this.roundedGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roundedGroupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox1.BackgroundColorGradient = System.Drawing.SystemColors.Window;
            this.roundedGroupBox1.BackgroundGradientMode = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxGradientMode.Vertical;
            this.roundedGroupBox1.BorderColor = System.Drawing.Color.Gray;
            this.roundedGroupBox1.BorderWidth = 1F;
            this.roundedGroupBox1.Caption = "";
            this.roundedGroupBox1.CaptionBackColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox1.CaptionHeight = 25;
            this.roundedGroupBox1.CaptionPadding = new System.Windows.Forms.Padding(20);
            this.roundedGroupBox1.CaptionVisible = true;
            this.roundedGroupBox1.Controls.Add(this.labelTimeout);
            this.roundedGroupBox1.Controls.Add(this.textBoxTimeout);
            this.roundedGroupBox1.Controls.Add(this.labelHTTPS);
            this.roundedGroupBox1.Controls.Add(this.labelHostname);
            this.roundedGroupBox1.Controls.Add(this.labelTCP);
            this.roundedGroupBox1.Controls.Add(this.labelUsername);
            this.roundedGroupBox1.Controls.Add(this.checkBoxHTTPS);
            this.roundedGroupBox1.Controls.Add(this.labelPassword);
            this.roundedGroupBox1.Controls.Add(this.textBoxHostname);
            this.roundedGroupBox1.Controls.Add(this.textBoxTCP);
            this.roundedGroupBox1.Controls.Add(this.textBoxUsername);
            this.roundedGroupBox1.Controls.Add(this.textBoxPassword);
            this.roundedGroupBox1.CornerRadius = 5;
            this.roundedGroupBox1.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.roundedGroupBox1.DropShadowThickness = 3;
            this.roundedGroupBox1.DropShadowVisible = false;
            this.roundedGroupBox1.Location = new System.Drawing.Point(6, 26);
            this.roundedGroupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.roundedGroupBox1.MinimumSize = new System.Drawing.Size(5, 5);
            this.roundedGroupBox1.Name = "roundedGroupBox1";
            this.roundedGroupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.roundedGroupBox1.Size = new System.Drawing.Size(490, 182);
            this.roundedGroupBox1.TabIndex = 24;
            this.roundedGroupBox1.TabStop = false;
            this.roundedGroupBox1.Text = "Server Settings";
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(4, 158);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(275, 13);
            this.labelTimeout.TabIndex = 22;
            this.labelTimeout.Text = "Connection time-out";
            this.labelTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTimeout.Location = new System.Drawing.Point(286, 156);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(195, 20);
            this.textBoxTimeout.TabIndex = 5;
            this.textBoxTimeout.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // labelHTTPS
            // 
            this.labelHTTPS.Location = new System.Drawing.Point(4, 14);
            this.labelHTTPS.Name = "labelHTTPS";
            this.labelHTTPS.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelHTTPS.Size = new System.Drawing.Size(275, 14);
            this.labelHTTPS.TabIndex = 20;
            this.labelHTTPS.Text = "HTTPS ";
            // 
            // labelHostname
            // 
            this.labelHostname.Location = new System.Drawing.Point(4, 43);
            this.labelHostname.Name = "labelHostname";
            this.labelHostname.Size = new System.Drawing.Size(275, 13);
            this.labelHostname.TabIndex = 8;
            this.labelHostname.Text = "IP / Hostname prileVel server";
            this.labelHostname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTCP
            // 
            this.labelTCP.Location = new System.Drawing.Point(4, 72);
            this.labelTCP.Name = "labelTCP";
            this.labelTCP.Size = new System.Drawing.Size(275, 13);
            this.labelTCP.TabIndex = 9;
            this.labelTCP.Text = "TCP / IP port webservices";
            this.labelTCP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelUsername
            // 
            this.labelUsername.Location = new System.Drawing.Point(4, 101);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(275, 13);
            this.labelUsername.TabIndex = 10;
            this.labelUsername.Text = "Username";
            this.labelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxHTTPS
            // 
            this.checkBoxHTTPS.AutoSize = true;
            this.checkBoxHTTPS.Location = new System.Drawing.Point(286, 14);
            this.checkBoxHTTPS.Name = "checkBoxHTTPS";
            this.checkBoxHTTPS.Size = new System.Drawing.Size(15, 14);
            this.checkBoxHTTPS.TabIndex = 0;
            this.checkBoxHTTPS.UseVisualStyleBackColor = true;
            this.checkBoxHTTPS.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(4, 130);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(275, 13);
            this.labelPassword.TabIndex = 11;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxHostname
            // 
            this.textBoxHostname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHostname.Location = new System.Drawing.Point(286, 40);
            this.textBoxHostname.Name = "textBoxHostname";
            this.textBoxHostname.Size = new System.Drawing.Size(195, 20);
            this.textBoxHostname.TabIndex = 1;
            this.textBoxHostname.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // textBoxTCP
            // 
            this.textBoxTCP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTCP.Location = new System.Drawing.Point(286, 69);
            this.textBoxTCP.Name = "textBoxTCP";
            this.textBoxTCP.Size = new System.Drawing.Size(195, 20);
            this.textBoxTCP.TabIndex = 2;
            this.textBoxTCP.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUsername.Location = new System.Drawing.Point(286, 98);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(195, 20);
            this.textBoxUsername.TabIndex = 3;
            this.textBoxUsername.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Location = new System.Drawing.Point(286, 127);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(195, 20);
            this.textBoxPassword.TabIndex = 4;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // roundedGroupBox2
            // 
            this.roundedGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roundedGroupBox2.BackColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox2.BackgroundColorGradient = System.Drawing.SystemColors.Window;
            this.roundedGroupBox2.BackgroundGradientMode = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxGradientMode.Vertical;
            this.roundedGroupBox2.BorderColor = System.Drawing.Color.Gray;
            this.roundedGroupBox2.BorderWidth = 1F;
            this.roundedGroupBox2.Caption = "";
            this.roundedGroupBox2.CaptionBackColor = System.Drawing.SystemColors.Window;
            this.roundedGroupBox2.CaptionHeight = 25;
            this.roundedGroupBox2.CaptionPadding = new System.Windows.Forms.Padding(20);
            this.roundedGroupBox2.CaptionVisible = true;
            this.roundedGroupBox2.Controls.Add(this.linkLabelLog);
            this.roundedGroupBox2.Controls.Add(this.labelLogFileLocation);
            this.roundedGroupBox2.Controls.Add(this.labelDebug);
            this.roundedGroupBox2.Controls.Add(this.checkBoxDebug);
            this.roundedGroupBox2.CornerRadius = 5;
            this.roundedGroupBox2.Corners = OutlookMailItemTaskPane.Views.RoundedGroupBox.GroupBoxCorners.All;
            this.roundedGroupBox2.DropShadowThickness = 3;
            this.roundedGroupBox2.DropShadowVisible = false;
            this.roundedGroupBox2.Location = new System.Drawing.Point(7, 239);
            this.roundedGroupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.roundedGroupBox2.MinimumSize = new System.Drawing.Size(5, 5);
            this.roundedGroupBox2.Name = "roundedGroupBox2";
            this.roundedGroupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.roundedGroupBox2.Size = new System.Drawing.Size(490, 59);
            this.roundedGroupBox2.TabIndex = 25;
            this.roundedGroupBox2.TabStop = false;
            this.roundedGroupBox2.Text = "Server Settings";
            // 
            // linkLabelLog
            // 
            this.linkLabelLog.AutoSize = true;
            this.linkLabelLog.Location = new System.Drawing.Point(211, 11);
            this.linkLabelLog.Name = "linkLabelLog";
            this.linkLabelLog.Size = new System.Drawing.Size(55, 13);
            this.linkLabelLog.TabIndex = 21;
            this.linkLabelLog.TabStop = true;
            this.linkLabelLog.Text = "linkLabel1";
            this.linkLabelLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLog_LinkClicked);
            // 
            // labelLogFileLocation
            // 
            this.labelLogFileLocation.Location = new System.Drawing.Point(9, 12);
            this.labelLogFileLocation.Name = "labelLogFileLocation";
            this.labelLogFileLocation.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelLogFileLocation.Size = new System.Drawing.Size(190, 13);
            this.labelLogFileLocation.TabIndex = 20;
            this.labelLogFileLocation.Text = "Log file location";
            // 
            // labelDebug
            // 
            this.labelDebug.Location = new System.Drawing.Point(9, 33);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelDebug.Size = new System.Drawing.Size(190, 13);
            this.labelDebug.TabIndex = 19;
            this.labelDebug.Text = "Enable verbose logging";
            // 
            // checkBoxDebug
            // 
            this.checkBoxDebug.AutoSize = true;
            this.checkBoxDebug.Location = new System.Drawing.Point(211, 32);
            this.checkBoxDebug.Name = "checkBoxDebug";
            this.checkBoxDebug.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDebug.TabIndex = 5;
            this.checkBoxDebug.UseVisualStyleBackColor = true;
            this.checkBoxDebug.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.vButtonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(507, 541);
            this.Controls.Add(this.labelServerSettings);
            this.Controls.Add(this.roundedGroupBox1);
            this.Controls.Add(this.labelLoggingSettings);
            this.Controls.Add(this.roundedGroupBox2);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(495, 473);
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "prileVel options";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.roundedGroupBox1.ResumeLayout(false);
            this.roundedGroupBox1.PerformLayout();
            this.roundedGroupBox2.ResumeLayout(false);
            this.roundedGroupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
