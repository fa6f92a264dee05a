/*
 * Shows an Outlook Options-dialog page for editing server connection and logging settings. On Load
 * it fetches the host's property page site, then fills captions and field values from Settings.
 * Text and check-box edits call OnDirty, which sets the dirty flag and notifies Outlook through
 * that site while no control shows a validation error. When Outlook calls Apply on a dirty page,
 * the values are written back with the password encrypted, settings are saved, REST connections
 * are reset, the plugin may be reloaded, and the flag is cleared.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Properties;
using WelneTix.Shared;
using Microsoft.Office.Interop.Outlook;

namespace OutlookMailItemTaskPane.Views
{
    /// <summary>
    /// Outlook creates and talks to this page through COM as a PropertyPage.
    /// </summary>
    [ComVisible(true)]
    public class OptionsPane : UserControl, PropertyPage
    {
        #region Private const fields

        /// <summary>
        /// Standard OLE dispatch id for a caption. Outlook reads PageCaption through it.
        /// </summary>
        private const int CaptionDispId = -518;

        /// <summary>
        /// Win32 EM_SETCUEBANNER message. It sets the grey placeholder text of a text box.
        /// </summary>
        private const int EmSetCueBanner = 0x1501;

        #endregion

        #region private readonly static fields

        /// <summary>
        /// One logger, named after OptionsPane, shared by every instance of the page.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Read once when the type is first used. Later changes to the log configuration are not
        /// reflected in the link.
        /// </summary>
        private static readonly string LogLocation = Log4netComponent.GetLogLocation();

        #endregion

        #region private non-static fields

        /// <summary>
        /// Background of a required box that failed TextBox_Validating; _noErrorColor restores it
        /// once text is entered.
        /// </summary>
        private readonly Color _errorColor = Color.Pink;

        /// <summary>
        /// Starts false. The edit handlers set it to true and Apply sets it back to false after
        /// saving. Dirty returns it to Outlook.
        /// </summary>
        private bool _isDirty;

        private readonly Color _noErrorColor = Color.White;

        /// <summary>
        /// Null until Load runs outside design mode. OnDirty calls OnStatusChange on it.
        /// </summary>
        private PropertyPageSite _propertyPageSite;

        private Label labelHostname;
        private Label labelTCP;
        private Label labelUsername;
        private Label labelPassword;
        private Label labelConnectionCheckTimeOut;
        private TextBox textBoxHostname;
        private TextBox textBoxTCP;
        private TextBox textBoxUsername;
        private TextBox textBoxPassword;
        private TextBox textBoxConnectionCheckTimeOut;
        private ErrorProvider errorProvider;
        private Label labelDebug;
        private CheckBox checkBoxDebug;
        private Label labelLogLocation;
        private LinkLabel linkLabelLog;
        private CheckBox checkBoxHTTPS;
        private Label labelHTTPS;
        private Label labelVersionNr;
        private RoundedGroupBox roundedGroupBox1;
        private Label labelServerSettings;
        private RoundedGroupBox rndGroupBoxLogging;
        private Label labelLoggingSettings;

        /// <summary>
        /// Owns the ErrorProvider created in InitializeComponent and is disposed with the page in
        /// Dispose.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Public constructors

        /// <summary>
        /// Load ends up with two handlers: OptionsPane_Load_1, which InitializeComponent attaches
        /// and which does nothing, then OptionsPane_Load, attached here.
        /// </summary>
        public OptionsPane()
        {
            InitializeComponent();
            Load += OptionsPane_Load;
            // Replaces the provider's default icon with the one from resources, for every box it
            // marks.
            errorProvider.Icon = Resources.error2;
        }

        private void OptionsPane_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where Settings and the Outlook site are not available.
            if (!DesignMode)
            {
                // The site must be fetched before the text boxes are filled below. Setting their
                // Text raises TextChanged, which calls OnDirty, and OnDirty uses this site.
                _propertyPageSite = GetPropertyPageSite();

                // Captions from Settings overwrite the designer's default label text.
                labelHostname.Text = Settings.Default.labelHostname;
                labelPassword.Text = Settings.Default.labelPassword;
                labelTCP.Text = Settings.Default.labelTCP;
                labelUsername.Text = Settings.Default.labelUsername;
                labelDebug.Text = Settings.Default.labelDebug;
                labelConnectionCheckTimeOut.Text =
                    Settings.Default.labelConnectionCheckTimeOut;
                labelLogLocation.Text = Settings.Default.labelLogFile;
                // Built from the version label setting and the version data of this assembly.
                labelVersionNr.Text = VersionHelper.GetVersion(
                    Settings.Default.labelAboutVersion, Assembly.GetExecutingAssembly());

                // Sets the control's own Text from the same setting that PageCaption returns.
                Text = Settings.Default.optionsTitle;


                textBoxHostname.Text = Settings.Default.Hostname;
                // Each Tag holds the field's caption. TextBox_Validating puts it into the
                // required-field message.
                textBoxHostname.Tag = labelHostname.Text ;

                textBoxTCP.Text = Settings.Default.TCP;
                textBoxTCP.Tag = labelTCP.Text;

                // This box's Tag is assigned further down. Validation only runs when focus leaves
                // a box after Load, so it is set in time.
                textBoxUsername.Text = Settings.Default.Username;

                textBoxConnectionCheckTimeOut.Text = Settings.Default.connectionCheckTimeOut;
                textBoxConnectionCheckTimeOut.Tag = labelConnectionCheckTimeOut.Text;

                // Removes the default link that covers the designer text before the real link is
                // added.
                linkLabelLog.Links.Clear();

                // Shortens the path shown in the link. The company\product folder is replaced
                // first, then the common data folder. For example,
                // C:\ProgramData\<company>\<product>\log.txt is shown as
                // %ALLUSERSPROFILE%\...\log.txt.
                var linkText = LogLocation.Replace(
                        $@"{ApplicationSettings.Settings.CompanyName}\{ApplicationSettings.Settings.ProductName}",
                        @"...")
                    .Replace(
                        Environment.GetFolderPath(
                            Environment.SpecialFolder.CommonApplicationData),
                        @"%ALLUSERSPROFILE%");

                // The link spans the whole shortened text, while its data keeps the full path.
                linkLabelLog.Links.Add(0, linkText.Length, LogLocation);
                linkLabelLog.Text = linkText;

                linkLabelLog.LinkBehavior = LinkBehavior.HoverUnderline;
                // The tooltip shows the full, unshortened path. It appears after 1000 ms, stays
                // for 5000 ms and shows even when the page is not the active window.
                var toolTip = new ToolTip
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 1000,
                    ReshowDelay = 500,
                    ShowAlways = true
                };

                toolTip.SetToolTip(linkLabelLog, LogLocation);

                textBoxUsername.Tag = labelUsername.Text;

                // Only a stored, non-blank value is decrypted. Otherwise the box stays empty.
                if (!string.IsNullOrWhiteSpace(Settings.Default.Password))
                {
                    // Decrypt reverses the Encrypt call that Apply uses when saving.
                    textBoxPassword.Text = Encryption.Decrypt(Settings.Default.Password);
                }

                textBoxPassword.Tag = labelPassword.Text;

                // Setting Checked raises CheckedChanged if the value changes, which calls OnDirty
                // like the text boxes do.
                checkBoxDebug.Checked = Settings.Default.debugMode;

                checkBoxHTTPS.Checked = Settings.Default.useHTTPS;

                labelServerSettings.Text = Settings.Default.labelServerSettings;
                labelLoggingSettings.Text = Settings.Default.labelLoggingSettings;
            }
        }

        #endregion

        #region Public implementation

        /// <summary>
        ///     This method is called by Outlook when the user selects Close or OK in the Options dialog box.
        /// </summary>
        public void Apply()
        {
            // Logged on every Apply call, including calls that save nothing.
            log.Debug($"isDirty? {_isDirty}");

            // Nothing is saved or reloaded unless a field changed since the last Apply.
            if (_isDirty)
            {
                // Hostname, port and username are stored exactly as typed. Their only check is the
                // non-blank rule in TextBox_Validating.
                Settings.Default.Hostname = textBoxHostname.Text;
                Settings.Default.TCP = textBoxTCP.Text;
                Settings.Default.Username = textBoxUsername.Text;
                // A blank box leaves the stored password unchanged, so the saved credential is
                // never cleared from here.
                if (!string.IsNullOrWhiteSpace(textBoxPassword.Text))
                {
                    // Only the encrypted form is stored, and the flag records that the stored
                    // value is encrypted.
                    Settings.Default.Password = Encryption.Encrypt(textBoxPassword.Text);
                    Settings.Default.passwordEncrypted = true;
                }
                else
                {
                    // Logs only the blank or whitespace text, never a real password.
                    log.Debug($"Empty password '{textBoxPassword.Text}' detected?");
                }

                // Any text that parses as an int is kept, including "0" and "-3". Blank or
                // non-numeric text such as "abc" is replaced by "2".
                if (!string.IsNullOrWhiteSpace(textBoxConnectionCheckTimeOut.Text)
                    && int.TryParse(textBoxConnectionCheckTimeOut.Text, out _))
                {
                
                        Settings.Default.connectionCheckTimeOut =
                            textBoxConnectionCheckTimeOut.Text;
                }
                else
                {
                    log.Debug(@"Empty connectionCheckTimeOut detected? Using default: 2");
                    Settings.Default.connectionCheckTimeOut = "2";
                }

                // Check boxes are copied as they are; they have no validation.
                Settings.Default.debugMode = checkBoxDebug.Checked;
                Settings.Default.useHTTPS = checkBoxHTTPS.Checked;

                // The level is applied before the Debug lines below, so they follow the new
                // setting.
                Log4netComponent.SetRootLoggingLevel(Settings.Default.debugMode);

                log.Debug($"Hostname: {Settings.Default.Hostname}");
                log.Debug($"TCP: {Settings.Default.TCP}");
                log.Debug($"Username: {Settings.Default.Username}");
                log.Debug($"password: *** (encrypted: {Settings.Default.passwordEncrypted})");
                log.Debug($"connectionCheckTimeOut: {Settings.Default.connectionCheckTimeOut}");
                log.Debug($"debugMode: {Settings.Default.debugMode}");
                log.Debug($"useHTTPS: {Settings.Default.useHTTPS}");

                //save settings
                Directory.CreateDirectory(ApplicationSettings.Settings.LocalSettingsPath);

                // Set before Save so the flag is persisted together with the new values.
                Settings.Default.ContinueLoading = true;
                // Persists every value set above, together with ContinueLoading.
                Settings.Default.Save();

                //Reset PrileVelRestClient
                PrileVelRestClient.Instance.ResetRestClientConnections();

                //reload Plugin
                if (ApplicationSettings.Settings.ConnectionAvailable)
                {
                    // Runs only when the connection flag is set. Otherwise the new settings are
                    // saved but the plugin is not reloaded until something else loads it.
                    Globals.ThisAddIn.LoadPlugin();
                }
                else
                {
                    // Reported as an error, but Apply still clears the dirty flag below, so the
                    // changes count as applied.
                    log.Error("No connection available?  Plugin not loaded!");
                }

                // Clears the flag so a further Apply from Outlook does nothing until the user
                // edits again.
                OnDirty(false);
            }
        }

        /// <summary>
        ///     get's the propertypagesite from Outlook and returns it.
        /// </summary>
        /// <returns>PropertyPageSite</returns>
        private PropertyPageSite GetPropertyPageSite()
        {
            //Get the System.Windows.Forms assembly through a type path.
            var codebase = typeof(object).Assembly.CodeBase.Replace("mscorlib.dll", "System.Windows.Forms.dll");
            codebase = codebase.Replace("file:///", "");
            // The full display name lets Type.GetType resolve a type inside that exact assembly.
            var name = AssemblyName.GetAssemblyName(codebase).FullName;
            // UnsafeNativeMethods.IOleObject is internal to Windows Forms, so it is only reachable
            // by reflection.
            var unsafeNativeMethodsType =
                Type.GetType(Assembly.CreateQualifiedName(name, "System.Windows.Forms.UnsafeNativeMethods"));
            // Nested interface type. GetMethod on it returns the interface's GetClientSite method.
            var oleObjectType = unsafeNativeMethodsType.GetNestedType("IOleObject");
            // Invoking an interface method on this works because the Windows Forms control class
            // implements IOleObject.
            var getClientSiteMethod = oleObjectType.GetMethod("GetClientSite");

            //uses reflection to get hold of the PropertyPageSite.
            // The control's OLE client site is the object Outlook supplied when it hosted this
            // page. That object is what gets cast here.
            return (PropertyPageSite)getClientSiteMethod.Invoke(this, null);
        }

        /// <summary>
        /// Called with true by the edit handlers and with false at the end of Apply. The flag is
        /// always stored, even when Outlook is not told.
        /// </summary>
        private void OnDirty(bool dirty)
        {
            _isDirty = dirty;

            // Gathers the page's controls so the validation check can see the boxes inside the
            // group boxes.
            var allControls = AllControls.GetAllControls(this);

            // Outlook is notified only while no control shows a validation error. Outlook then
            // reads Dirty to update its buttons.
            if (!Validation.HasValidationErrors(allControls))
            {
                // Throws if _propertyPageSite is still null, so this path must not run before Load
                // has fetched the site.
                _propertyPageSite.OnStatusChange();
            }
        }

        /// <summary>
        ///     Lets outlook know if the designated form has dirty fields. This method is called when Outlook fetches the Dirty
        ///     property.
        /// </summary>
        public bool Dirty => _isDirty;

        /// <summary>
        ///     Lets outlook know where to find the help file and what help context id to use for this page.
        /// </summary>
        public void GetPageInfo(ref string helpFile, ref int helpContext)
        {
        }

        /// <summary>
        ///     This is the text that appears as the caption for the Options property page. When this property page is run as a
        ///     custom property page in the Options dialog box, the custom caption will be used.
        /// </summary>
        [DispId(CaptionDispId)]
        public string PageCaption => Settings.Default.optionsTitle;

        #endregion

        #region Private event handlers

        /// <summary>
        /// Shared by the five text boxes. Every keystroke marks the page dirty, even if the text
        /// ends up the same as before.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            OnDirty(true);
        }

        private void TextBox_Validating(object sender, CancelEventArgs e)
        {
            // Shared by the hostname, port, username and password boxes. The time-out box has no
            // Validating handler and is checked only in Apply.
            var sendingTxtBox = sender as TextBox;

            // if the field is blank, notify the user and force re-entry
            if (sendingTxtBox != null)
            {
                // The caption copied into Tag during Load. If Tag is not a string, it is null and
                // the message gets an empty value for {0}.
                var fieldName = sendingTxtBox.Tag as string;

                // A blank or whitespace-only field cancels validation, which keeps focus in the
                // box until text is entered.
                if (sendingTxtBox.Text.Trim() == "")
                {
                    // Leaves 5 pixels between the box and the error icon.
                    errorProvider.SetIconPadding(sendingTxtBox, 5);
                    // requiredField is a format string. Its {0} receives the caption stored in
                    // Tag.
                    errorProvider.SetError(sendingTxtBox, string.Format(Settings.Default.requiredField, fieldName));
                    sendingTxtBox.BackColor = _errorColor;
                    e.Cancel = true;
                }
                else // if the field is populated, clear any errors
                {
                    // An empty message removes the error icon. This lets HasValidationErrors pass,
                    // so OnDirty notifies Outlook again.
                    errorProvider.SetError(sendingTxtBox, "");
                    sendingTxtBox.BackColor = _noErrorColor;
                }
            }
        }

        /// <summary>
        /// Used by both the debug and HTTPS check boxes.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OnDirty(true);
        }


        /// <summary>
        /// Opens the full path, not the shortened text shown in the link.
        /// </summary>
        private void LinkLabelLog_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // Starting a file path opens it with the application associated with its file type.
            Process.Start(LogLocation);
        }

        private void ListView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                OnDirty(true);
            }
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Declares SendMessage with lParam marshalled as a UTF-16 string, the form EM_SETCUEBANNER
        /// expects for its text.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam,
            [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// Fills a ComboBoxInfo passed by reference. The native call expects cbSize to hold the
        /// structure's size first.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwnd, ref ComboBoxInfo pcbi);

        /// <summary>
        /// Passing 0 as wParam makes the cue text disappear once the box has focus. Reading Handle
        /// creates the window if it does not exist yet.
        /// </summary>
        private static void SetCueText(Control control, string text)
        {
            SendMessage(control.Handle, EmSetCueBanner, 0, text);
        }

        #endregion

        #region Private structs

        /// <summary>
        /// Passed by ref to GetComboBoxInfo, so the field order and types must match the native
        /// COMBOBOXINFO layout.
        /// </summary>
        private struct ComboBoxInfo
        {
            /// <summary>
            /// Must be set to the marshalled size of this struct before GetComboBoxInfo is called.
            /// </summary>
            public int cbSize;
            /// <summary>
            /// Rect has four ints in left, top, right, bottom order, matching the native RECT
            /// layout.
            /// </summary>
            private readonly Rect rcItem;
            private readonly Rect rcButton;
            private readonly uint stateButton;
            private readonly IntPtr hwndCombo;
            public readonly IntPtr hwndItem;
            private readonly IntPtr hwndList;
        }

        private struct Rect
        {
            private readonly int left;
            private readonly int top;
            private readonly int right;
            private readonly int bottom;
        }

        #endregion

        /// <summary>
        /// Attached to Load in InitializeComponent. It runs before OptionsPane_Load and has no
        /// effect.
        /// </summary>
        private void OptionsPane_Load_1(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the container, and with it the ErrorProvider, before the base class disposes
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and places the server fields in roundedGroupBox1 and the logging
        /// fields in rndGroupBoxLogging. It also hooks up the edit, validation and link handlers.
        /// Layout is suspended while controls are added, so positions are computed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            labelLogLocation = new Label();
            linkLabelLog = new LinkLabel();
            labelVersionNr = new Label();
            labelServerSettings = new Label();
            errorProvider = new ErrorProvider(components);
            roundedGroupBox1 = new RoundedGroupBox();
            labelConnectionCheckTimeOut = new Label();
            textBoxConnectionCheckTimeOut = new TextBox();
            labelHTTPS = new Label();
            textBoxHostname = new TextBox();
            labelPassword = new Label();
            textBoxTCP = new TextBox();
            labelUsername = new Label();
            labelHostname = new Label();
            labelTCP = new Label();
            textBoxPassword = new TextBox();
            textBoxUsername = new TextBox();
            checkBoxHTTPS = new CheckBox();
            labelDebug = new Label();
            checkBoxDebug = new CheckBox();
            rndGroupBoxLogging = new RoundedGroupBox();
            labelLoggingSettings = new Label();
            ((ISupportInitialize) errorProvider).BeginInit();
            roundedGroupBox1.SuspendLayout();
            rndGroupBoxLogging.SuspendLayout();
            SuspendLayout();
            //
            // labelLogLocation
            //
            labelLogLocation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelLogLocation.Location = new Point(9, 6);
            labelLogLocation.Name = "labelLogLocation";
            labelLogLocation.RightToLeft = RightToLeft.No;
            labelLogLocation.Size = new Size(171, 14);
            labelLogLocation.TabIndex = 20;
            labelLogLocation.Text = "Log file location";
            //
            // linkLabelLog
            //
            linkLabelLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            linkLabelLog.Location = new Point(186, 4);
            linkLabelLog.Name = "linkLabelLog";
            linkLabelLog.Size = new Size(262, 17);
            linkLabelLog.TabIndex = 21;
            linkLabelLog.TabStop = true;
            linkLabelLog.Text = "linkLabel1";
            linkLabelLog.LinkClicked += LinkLabelLog_LinkClicked;
            //
            // labelVersionNr
            //
            labelVersionNr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelVersionNr.Location = new Point(3, 418);
            labelVersionNr.Name = "labelVersionNr";
            labelVersionNr.Size = new Size(457, 13);
            labelVersionNr.TabIndex = 24;
            labelVersionNr.Text = "Version label";
            labelVersionNr.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelServerSettings
            //
            labelServerSettings.AutoSize = true;
            labelServerSettings.Font = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelServerSettings.Location = new Point(3, 4);
            labelServerSettings.Margin = new Padding(2, 0, 2, 0);
            labelServerSettings.Name = "labelServerSettings";
            labelServerSettings.Size = new Size(92, 13);
            labelServerSettings.TabIndex = 0;
            labelServerSettings.Text = "Server settings";
            //
            // errorProvider
            //
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            //
            // roundedGroupBox1
            //
            roundedGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            roundedGroupBox1.BackColor = SystemColors.Window;
            roundedGroupBox1.BackgroundColor = SystemColors.Window;
            roundedGroupBox1.BackgroundColorGradient = SystemColors.Window;
            roundedGroupBox1.BackgroundGradientMode = RoundedGroupBox.GroupBoxGradientMode.Vertical;
            roundedGroupBox1.BorderColor = Color.Gray;
            roundedGroupBox1.BorderWidth = 1F;
            roundedGroupBox1.Caption = "Settings";
            roundedGroupBox1.CaptionBackColor = Color.FromArgb(194, 217, 240);
            roundedGroupBox1.CaptionHeight = 25;
            roundedGroupBox1.CaptionPadding = new Padding(20);
            roundedGroupBox1.CaptionVisible = false;
            roundedGroupBox1.Controls.Add(labelConnectionCheckTimeOut);
            roundedGroupBox1.Controls.Add(textBoxConnectionCheckTimeOut);
            roundedGroupBox1.Controls.Add(labelHTTPS);
            roundedGroupBox1.Controls.Add(textBoxHostname);
            roundedGroupBox1.Controls.Add(labelPassword);
            roundedGroupBox1.Controls.Add(textBoxTCP);
            roundedGroupBox1.Controls.Add(labelUsername);
            roundedGroupBox1.Controls.Add(labelHostname);
            roundedGroupBox1.Controls.Add(labelTCP);
            roundedGroupBox1.Controls.Add(textBoxPassword);
            roundedGroupBox1.Controls.Add(textBoxUsername);
            roundedGroupBox1.Controls.Add(checkBoxHTTPS);
            roundedGroupBox1.CornerRadius = 5;
            roundedGroupBox1.Corners = RoundedGroupBox.GroupBoxCorners.All;
            roundedGroupBox1.DropShadowThickness = 3;
            roundedGroupBox1.DropShadowVisible = false;
            roundedGroupBox1.Location = new Point(7, 21);
            roundedGroupBox1.Margin = new Padding(2);
            roundedGroupBox1.MinimumSize = new Size(5, 5);
            roundedGroupBox1.Name = "roundedGroupBox1";
            roundedGroupBox1.Padding = new Padding(2);
            roundedGroupBox1.Size = new Size(454, 137);
            roundedGroupBox1.TabIndex = 21;
            roundedGroupBox1.TabStop = false;
            roundedGroupBox1.Text = "rndGroupBoxSettings";
            //
            // labelConnectionCheckTimeOut
            //
            labelConnectionCheckTimeOut.Location = new Point(4, 111);
            labelConnectionCheckTimeOut.Name = "labelConnectionCheckTimeOut";
            labelConnectionCheckTimeOut.Size = new Size(250, 14);
            labelConnectionCheckTimeOut.TabIndex = 11;
            labelConnectionCheckTimeOut.Text = "Connection time-out";
            labelConnectionCheckTimeOut.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxConnectionCheckTimeOut
            //
            textBoxConnectionCheckTimeOut.Location = new Point(265, 109);
            textBoxConnectionCheckTimeOut.Name = "textBoxConnectionCheckTimeOut";
            textBoxConnectionCheckTimeOut.Size = new Size(135, 20);
            textBoxConnectionCheckTimeOut.TabIndex = 12;
            textBoxConnectionCheckTimeOut.TextChanged += TextBox_TextChanged;
            //
            // labelHTTPS
            //
            labelHTTPS.BackColor = SystemColors.Window;
            labelHTTPS.Location = new Point(4, 10);
            labelHTTPS.Name = "labelHTTPS";
            labelHTTPS.RightToLeft = RightToLeft.Yes;
            labelHTTPS.Size = new Size(250, 14);
            labelHTTPS.TabIndex = 1;
            labelHTTPS.Text = "HTTPS ";
            //
            // textBoxHostname
            //
            textBoxHostname.Location = new Point(265, 25);
            textBoxHostname.Name = "textBoxHostname";
            textBoxHostname.Size = new Size(135, 20);
            textBoxHostname.TabIndex = 4;
            textBoxHostname.TextChanged += TextBox_TextChanged;
            textBoxHostname.Validating += TextBox_Validating;
            //
            // labelPassword
            //
            labelPassword.Location = new Point(4, 91);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new Size(250, 14);
            labelPassword.TabIndex = 9;
            labelPassword.Text = "Password";
            labelPassword.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxTCP
            //
            textBoxTCP.Location = new Point(265, 46);
            textBoxTCP.Name = "textBoxTCP";
            textBoxTCP.Size = new Size(135, 20);
            textBoxTCP.TabIndex = 6;
            textBoxTCP.TextChanged += TextBox_TextChanged;
            textBoxTCP.Validating += TextBox_Validating;
            //
            // labelUsername
            //
            labelUsername.Location = new Point(4, 71);
            labelUsername.Name = "labelUsername";
            labelUsername.Size = new Size(250, 14);
            labelUsername.TabIndex = 7;
            labelUsername.Text = "Username";
            labelUsername.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelHostname
            //
            labelHostname.Location = new Point(4, 29);
            labelHostname.Name = "labelHostname";
            labelHostname.Size = new Size(250, 14);
            labelHostname.TabIndex = 3;
            labelHostname.Text = "Host name/IP address prileVel server";
            labelHostname.TextAlign = ContentAlignment.MiddleRight;
            //
            // labelTCP
            //
            labelTCP.Location = new Point(4, 49);
            labelTCP.Name = "labelTCP";
            labelTCP.Size = new Size(250, 14);
            labelTCP.TabIndex = 5;
            labelTCP.Text = "TCP / IP port webservices";
            labelTCP.TextAlign = ContentAlignment.MiddleRight;
            //
            // textBoxPassword
            //
            textBoxPassword.Location = new Point(265, 88);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.PasswordChar = '*';
            textBoxPassword.Size = new Size(135, 20);
            textBoxPassword.TabIndex = 10;
            textBoxPassword.TextChanged += TextBox_TextChanged;
            textBoxPassword.Validating += TextBox_Validating;
            //
            // textBoxUsername
            //
            textBoxUsername.Location = new Point(265, 67);
            textBoxUsername.Name = "textBoxUsername";
            textBoxUsername.Size = new Size(135, 20);
            textBoxUsername.TabIndex = 8;
            textBoxUsername.TextChanged += TextBox_TextChanged;
            textBoxUsername.Validating += TextBox_Validating;
            //
            // checkBoxHTTPS
            //
            checkBoxHTTPS.AutoSize = true;
            checkBoxHTTPS.Location = new Point(265, 9);
            checkBoxHTTPS.Name = "checkBoxHTTPS";
            checkBoxHTTPS.Size = new Size(15, 14);
            checkBoxHTTPS.TabIndex = 2;
            checkBoxHTTPS.UseVisualStyleBackColor = true;
            checkBoxHTTPS.CheckedChanged += CheckBox_CheckedChanged;
            //
            // labelDebug
            //
            labelDebug.BackColor = SystemColors.Window;
            labelDebug.Location = new Point(9, 21);
            labelDebug.Name = "labelDebug";
            labelDebug.RightToLeft = RightToLeft.No;
            labelDebug.Size = new Size(171, 14);
            labelDebug.TabIndex = 22;
            labelDebug.Text = "Enable verbose logging";
            //
            // checkBoxDebug
            //
            checkBoxDebug.AutoSize = true;
            checkBoxDebug.Location = new Point(189, 21);
            checkBoxDebug.Name = "checkBoxDebug";
            checkBoxDebug.Size = new Size(15, 14);
            checkBoxDebug.TabIndex = 23;
            checkBoxDebug.UseVisualStyleBackColor = true;
            checkBoxDebug.CheckedChanged += CheckBox_CheckedChanged;
            //
            // rndGroupBoxLogging
            //
            rndGroupBoxLogging.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            rndGroupBoxLogging.BackColor = SystemColors.Window;
            rndGroupBoxLogging.BackgroundColor = SystemColors.Window;
            rndGroupBoxLogging.BackgroundColorGradient = SystemColors.Window;
            rndGroupBoxLogging.BackgroundGradientMode = RoundedGroupBox.GroupBoxGradientMode.Vertical;
            rndGroupBoxLogging.BorderColor = Color.Gray;
            rndGroupBoxLogging.BorderWidth = 1F;
            rndGroupBoxLogging.Caption = "Logging settings";
            rndGroupBoxLogging.CaptionAlignment = RoundedGroupBox.GroupBoxCaptionAlignment.Left;
            rndGroupBoxLogging.CaptionBackColor = SystemColors.Window;
            rndGroupBoxLogging.CaptionHeight = 0;
            rndGroupBoxLogging.CaptionPadding = new Padding(0);
            rndGroupBoxLogging.CaptionVisible = false;
            rndGroupBoxLogging.Controls.Add(labelDebug);
            rndGroupBoxLogging.Controls.Add(labelLogLocation);
            rndGroupBoxLogging.Controls.Add(linkLabelLog);
            rndGroupBoxLogging.Controls.Add(checkBoxDebug);
            rndGroupBoxLogging.CornerRadius = 5;
            rndGroupBoxLogging.Corners = RoundedGroupBox.GroupBoxCorners.All;
            rndGroupBoxLogging.DropShadowThickness = 3;
            rndGroupBoxLogging.DropShadowVisible = false;
            rndGroupBoxLogging.Location = new Point(7, 192);
            rndGroupBoxLogging.Margin = new Padding(2);
            rndGroupBoxLogging.MinimumSize = new Size(5, 5);
            rndGroupBoxLogging.Name = "rndGroupBoxLogging";
            rndGroupBoxLogging.Padding = new Padding(2);
            rndGroupBoxLogging.Size = new Size(454, 42);
            rndGroupBoxLogging.TabIndex = 26;
            rndGroupBoxLogging.TabStop = false;
            rndGroupBoxLogging.Text = "Logging settings";
            //
            // labelLoggingSettings
            //
            labelLoggingSettings.AutoSize = true;
            labelLoggingSettings.Font = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelLoggingSettings.Location = new Point(3, 175);
            labelLoggingSettings.Margin = new Padding(2, 0, 2, 0);
            labelLoggingSettings.Name = "labelLoggingSettings";
            labelLoggingSettings.Size = new Size(100, 13);
            labelLoggingSettings.TabIndex = 19;
            labelLoggingSettings.Text = "Logging settings";
            //
            // OptionsPane
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            Controls.Add(labelServerSettings);
            Controls.Add(roundedGroupBox1);
            Controls.Add(labelLoggingSettings);
            Controls.Add(rndGroupBoxLogging);
            Controls.Add(labelVersionNr);
            Name = "OptionsPane";
            Size = new Size(463, 550);
            Load += OptionsPane_Load_1;
            ((ISupportInitialize) errorProvider).EndInit();
            roundedGroupBox1.ResumeLayout(false);
            roundedGroupBox1.PerformLayout();
            rndGroupBoxLogging.ResumeLayout(false);
            rndGroupBoxLogging.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
