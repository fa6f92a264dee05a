/*
 * A modal dialog that creates or edits one visitor through the REST client. Load fetches the field
 * definitions, the countries and the application info, and stores each definition in the Tag of
 * its text box. That Tag is the only link that validation, live revalidation and the mapping of
 * server errors use. Load then fills the fields from the visitor and, for a new visitor, from a
 * matching Outlook contact. Save validates a copy, may offer resembling visitors, saves the
 * company, posts or updates the visitor, and copies the result back into _visitor. _company is
 * shared between the company box events and SaveCompany. _picture holds a chosen photo until Save.
 */
using log4net;
using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Fields.Definitions;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VIBlend.WinForms.Controls;

namespace OutlookMailItemTaskPane.Views
{
    /// <summary>
    /// Creates or edits one visitor on the server. The caller sets Opacity to 0 before ShowDialog:
    /// Load asks for a local contact first and then makes the form visible. After the dialog the
    /// caller reads _visitor.
    /// </summary>
    public partial class VisitorForm : Form
    {
        #region Fields

        /// <summary>
        /// The logger is named after the declaring type, VisitorForm.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A photo file larger than this is refused with imageTooLarge.
        /// </summary>
        private const long MaxPhotoFileSize = 2 * 1024 * 1024;

        /// <summary>
        /// A chosen photo is resized to this square before it is stored.
        /// </summary>
        private const int PhotoPixels = 96;

        /// <summary>
        /// Back color of a mandatory field left empty, or of a field the server refused.
        /// ClearErrorProvider puts _noErrorColor back.
        /// </summary>
        private readonly Color _errorColor = Color.FromArgb(255, 204, 204);

        private readonly Color _noErrorColor = Color.White;

        /// <summary>
        /// The visitor the form was opened with. The participants list holds this instance and only
        /// redraws it, so a Save updates it in place: with the visitor as the server stored it, or
        /// with the existing visitor the user chose instead.
        /// </summary>
        internal Visitor _visitor;

        /// <summary>
        /// Loaded in Load. BindDefinition reads it to find each field's label text and rules.
        /// </summary>
        private FieldDefinitions _fieldDefinitions;

        /// <summary>
        /// Fills the country box. It also maps a company's CountryId to an entry, both when a
        /// company is chosen and in the resemblance grid.
        /// </summary>
        private Countries _countries;

        /// <summary>
        /// The company chosen in the company box, or the new company once it was posted.
        /// </summary>
        private Company _company;

        /// <summary>
        /// The resized photo from a file, null while no file was chosen.
        /// </summary>
        private byte[] _picture;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The appointment is not changed here; the visitor is only changed on the server.
        /// </summary>
        public VisitorForm(Visitor visitor, ref AppointmentItem appointment)
        {
            // Must run first: every following line sets properties on controls that
            // InitializeComponent creates.
            InitializeComponent();

            _visitor = visitor;
            Load += VisitorForm_Load;

            Icon = Properties.Resources.app001_pVisit_client_act_hov_16x16;
            errorProvider.Icon = Properties.Resources.error2;
            buttonSave.Theme = ButtonInitializer.CreatePrileVelGreenTheme();
            buttonCancel.Theme = ButtonInitializer.CreatePrileVelGrayTheme();

            // An Id means the visitor already exists on the server. It decides the title here,
            // whether labelUnknown is shown, the Outlook lookup in Load, the resemblance check,
            // and update versus post on Save.
            Text = visitor.Id.HasValue ? Settings.Default.editVisitor : Settings.Default.createVisitor;
            labelVisitorDetails.Text = Settings.Default.labelVisitorDetails;
            labelUnknown.Text = $"{visitor.Email} {Settings.Default.isUnknown}";
            labelUnknown.Visible = !visitor.Id.HasValue;
            groupBoxContact.Caption = Settings.Default.contactInformation;
            groupBoxCompany.Caption = Settings.Default.visitorGridCompanyNameTitle;
            labelCompanyName.Text = Settings.Default.companyNameText;
            labelAddress.Text = Settings.Default.visitorGridCompanyAddressTitle;
            labelCountry.Text = Settings.Default.visitorGridCompanyCountryTitle;
            buttonSave.Text = Settings.Default.saveVisitor;
            buttonCancel.Text = Settings.Default.buttonCancel;
        }

        #endregion Constructor

        #region InitialFill

        private void VisitorForm_Load(object sender, EventArgs e)
        {
            log.Debug($"Load visitorForm for {_visitor}");

            bool secondLastNameEnabled;
            // All three calls must succeed. Any failure shows the error and closes the form before
            // any field is bound, so Opacity is never raised.
            try
            {
                _fieldDefinitions = PrileVelRestClient.Instance.GetVisitorFieldDefinitions();
                _countries = PrileVelRestClient.Instance.GetCountries();
                secondLastNameEnabled = PrileVelRestClient.Instance.GetApplicationInfo().IsSecondLastNameEnabled;
            }
            catch (System.Exception ex)
            {
                DialogHandler.ShowPrileVelErrorMessage(ex);
                Close();
                return;
            }

            // The Tag receives the definition. ValidateForm, the TextChanged hookup and
            // HandleFieldValidationErrors all select controls by a Tag that is an
            // IFieldDefinition, so the company, address and country controls are never checked.
            BindDefinition(labelFirstName, textBoxFirstName, "FIRST_NAME");
            BindDefinition(labelLastName, textBoxLastName, "LAST_NAME");
            BindDefinition(labelEmail, textBoxEmail, "EMAIL");
            BindDefinition(labelPhone, textBoxPhone, "PHONE");
            BindDefinition(labelComments, textBoxComments, "COMMENTS");
            // A hidden field carries no definition, so it is never required.
            if (secondLastNameEnabled)
                BindDefinition(labelSecondLastName, textBoxSecondLastName, "SECOND_LAST_NAME");
            labelSecondLastName.Visible = secondLastNameEnabled;
            textBoxSecondLastName.Visible = secondLastNameEnabled;

            // Binding the data source selects the first country. Index -1 clears that, so no
            // country is preset.
            comboBoxCountry.DataSource = _countries.CountryList;
            comboBoxCountry.SelectedIndex = -1;

            // The visitor's data goes in first, so a chosen Outlook contact then overwrites the
            // names and the phone.
            FillInFields();
            // A new visitor is looked up in the Outlook contacts; the form becomes visible after
            // that choice.
            if (!_visitor.Id.HasValue)
                FillInLocalContact();

            // Handlers are attached only after all fields are filled, so the fills do not each
            // trigger ValidateForm. One explicit pass follows instead.
            foreach (var ctrl in AllControls.GetAllControls(this).Where(c => c.Tag is IFieldDefinition))
                ctrl.TextChanged += Field_Changed;

            ValidateForm();
            // The form becomes visible only now, after any contact choice.
            Opacity = 1;
        }

        /// <summary>
        /// A field the server does not define gets an empty definition, as in PrileVelForm.
        /// </summary>
        private void BindDefinition(Label label, Control control, string fieldName)
        {
            // The first definition whose FieldName matches is used. When none matches,
            // DefaultIfEmpty supplies a new FixedTextFieldDefinition, and its Description becomes
            // the label text.
            var definition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == fieldName).DefaultIfEmpty(new FixedTextFieldDefinition()).First();
            label.Text = definition.Description;
            control.Tag = definition;
        }

        private void FillInFields()
        {
            textBoxFirstName.Text = _visitor.FirstName;
            textBoxLastName.Text = _visitor.LastName;
            textBoxSecondLastName.Text = _visitor.SecondLastName;
            textBoxEmail.Text = _visitor.Email;
            textBoxPhone.Text = _visitor.Phone;
            textBoxComments.Text = _visitor.Comments;
            // The image is shown only when the visitor has picture bytes. _picture stays null
            // here, so Save keeps the copied Picture unless a new file is chosen.
            if (_visitor.Picture != null)
                pictureBoxPhoto.Image = _visitor.Image;

            // CompanyId 0 means no company. Otherwise the fetched company is selected, which fills
            // the address fields and _company. A fetch error is shown, but the form still opens.
            if (_visitor.CompanyId != 0)
            {
                try
                {
                    SelectCompany(PrileVelRestClient.Instance.GetCompany(_visitor.CompanyId.ToString()));
                }
                catch (System.Exception ex)
                {
                    DialogHandler.ShowPrileVelErrorMessage(ex);
                }
            }
        }

        /// <summary>
        /// One contact fills the form, several are offered in the contact list. Contacts in conflict
        /// are only reported, then released.
        /// </summary>
        private void FillInLocalContact()
        {
            var result = OutlookHelper.GetLocalContactsByEmail(_visitor.Email);

            if (result.LocalContactsInConflict.Any())
            {
                DialogHandler.ShowWarningMessage($"Outlook contact for '{_visitor.Email}' is in conflict",
                    string.Format(Settings.Default.localContactConflict, _visitor.Email) + Environment.NewLine + Settings.Default.localContactConflictSolution,
                    Settings.Default.warning);
                foreach (var contactItem in result.LocalContactsInConflict)
                {
                    // Contacts in conflict are not used any further, so their COM objects are
                    // released here.
                    if (Marshal.IsComObject(contactItem)) Marshal.ReleaseComObject(contactItem);
                }
            }

            LocalContact contact = null;
            // Exactly one contact is used without asking. With several, the popup decides. With
            // none, or a popup closed without OK, the form keeps the visitor's own data.
            if (result.LocalContacts.Count == 1)
            {
                contact = result.LocalContacts.First();
            }
            else if (result.LocalContacts.Count > 1)
            {
                using (var contactListPopUp = new ContactListPopUp(result.LocalContacts))
                {
                    if (contactListPopUp.ShowDialog() == DialogResult.OK)
                        contact = contactListPopUp.SelectedContact;
                }
            }

            if (contact == null)
                return;

            log.Debug($"Local contact used: {contact}");
            textBoxFirstName.Text = contact.FirstName;
            textBoxLastName.Text = contact.LastName;
            // The work phone is preferred; the mobile number is used only when the work phone is
            // empty.
            textBoxPhone.Text = string.IsNullOrEmpty(contact.WorkPhone) ? contact.Mobile : contact.WorkPhone;

            if (string.IsNullOrEmpty(contact.CompanyName))
                return;

            // A company of the same name on the server is chosen; otherwise the contact's company
            // is entered as a new one.
            try
            {
                // The name search can return several companies. Only one whose name equals the
                // contact's, ignoring case, is chosen. A null CompanyList gives no match.
                var company = PrileVelRestClient.Instance.GetCompaniesByName(contact.CompanyName).CompanyList?
                    .FirstOrDefault(c => string.Equals(c.Name, contact.CompanyName, StringComparison.OrdinalIgnoreCase));
                if (company != null)
                {
                    SelectCompany(company);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                DialogHandler.ShowPrileVelErrorMessage(ex);
            }
            // Only the text is set. SaveCompany will treat this name as a new company unless it
            // matches the name of _company.
            comboBoxCompany.Text = contact.CompanyName;
            textBoxStreet.Text = contact.Street;
            textBoxPostalCode.Text = contact.PostalCode;
            textBoxCity.Text = contact.City;
            // Country.Equals compares descriptions, so the contact's country name finds its entry.
            comboBoxCountry.SelectedIndex = comboBoxCountry.Items.IndexOf(new Country { Description = contact.Country });
        }

        /// <summary>
        /// Shows the company in the company box and its address in the fields below.
        /// </summary>
        private void SelectCompany(Company company)
        {
            // The company is added when the list lacks it, so SelectedItem can point to it. When
            // the selection changes, SelectedIndexChanged sets _company and the address fields.
            if (!comboBoxCompany.Items.Contains(company))
                comboBoxCompany.Items.Add(company);
            comboBoxCompany.SelectedItem = company;
        }

        #endregion InitialFill

        #region Validation

        private void SetFormErrorProvider(Control control, string message)
        {
            // Leaves 5 pixels between the control and its error icon.
            errorProvider.SetIconPadding(control, 5);
            errorProvider.SetError(control, message);
            control.BackColor = _errorColor;
        }

        private void ClearErrorProvider(Control control)
        {
            // An empty message removes the error icon.
            errorProvider.SetError(control, "");
            control.BackColor = _noErrorColor;
        }

        /// <summary>
        /// Every field with a definition loses its mark, then each mandatory one must be filled.
        /// Save is enabled only while all are.
        /// </summary>
        private bool ValidateForm()
        {
            var isValid = true;
            // Every pass clears first, so a field filled since the last pass loses its mark. Marks
            // set by HandleFieldValidationErrors also vanish with the next text change.
            foreach (var ctrl in AllControls.GetAllControls(this).Where(c => c.Tag is IFieldDefinition))
            {
                ClearErrorProvider(ctrl);
                var definition = (IFieldDefinition)ctrl.Tag;
                if (!definition.Mandatory)
                    continue;

                // Whitespace-only text counts as empty, just as NullIfEmpty turns it into null on
                // save.
                if (string.IsNullOrWhiteSpace(ctrl.Text))
                {
                    SetFormErrorProvider(ctrl, string.Format(Settings.Default.requiredField, definition.Description));
                    isValid = false;
                }
            }
            // The assignment sets Save's Enabled and also returns the result.
            return buttonSave.Enabled = isValid;
        }

        /// <summary>
        /// Each server failure is shown next to the field of the same FieldName; the others are
        /// listed in one message.
        /// </summary>
        private void HandleFieldValidationErrors(ValidationFailures validationFailures)
        {
            // The list is built once, then searched for every failure.
            var allControls = AllControls.GetAllControls(this).Where(c => c.Tag is IFieldDefinition).ToList();
            var unmatched = new List<ValidationFailure>();
            // A null failure array is treated as no failures.
            foreach (var failure in validationFailures.ValidationFailure ?? new ValidationFailure[0])
            {
                log.Debug($"failure: {failure}");
                // A failure goes to the first bound field with the same FieldName. For example, a
                // failure for a field with no bound control, such as the company, ends up in the
                // message, whose title lists the unmatched field names joined by ", ".
                var controlFound = allControls.FirstOrDefault(c => ((IFieldDefinition)c.Tag).FieldName == failure.FieldName);
                if (controlFound != null)
                    SetFormErrorProvider(controlFound, failure.Message);
                else
                    unmatched.Add(failure);
            }

            if (unmatched.Any())
            {
                DialogHandler.ShowPrileVelErrorMessage(string.Join(", ", unmatched.Select(f => f.FieldName)),
                    string.Join(Environment.NewLine, unmatched.Select(f => f.Message)));
            }
        }

        #endregion Validation

        #region Save

        private static string NullIfEmpty(string text)
        {
            // Returns trimmed text, or null when the text is empty or only spaces. For example, "
            // Ann " gives "Ann" and "   " gives null.
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }

        private void SetVisitorProperties(Visitor visitor)
        {
            visitor.FirstName = NullIfEmpty(textBoxFirstName.Text);
            visitor.LastName = NullIfEmpty(textBoxLastName.Text);
            // While the field is hidden, the copied value is kept, so turning the field off does
            // not erase a stored second last name.
            visitor.SecondLastName = textBoxSecondLastName.Visible ? NullIfEmpty(textBoxSecondLastName.Text) : visitor.SecondLastName;
            visitor.Email = NullIfEmpty(textBoxEmail.Text);
            visitor.Phone = NullIfEmpty(textBoxPhone.Text);
            visitor.Comments = NullIfEmpty(textBoxComments.Text);
            // Only a newly chosen file replaces the picture; otherwise the copied one stays.
            if (_picture != null)
                visitor.Picture = _picture;
        }

        /// <summary>
        /// A name other than the chosen company's makes a new company. The company is posted, or
        /// updated when its address differs from the stored one.
        /// </summary>
        private void SaveCompany(Visitor visitor)
        {
            var name = NullIfEmpty(comboBoxCompany.Text);
            // An empty company name removes the link: _company becomes null and CompanyId 0.
            if (name == null)
            {
                _company = null;
                visitor.CompanyId = 0;
                return;
            }
            // Names are compared ignoring case, so "acme" keeps a chosen "ACME". Any other name
            // starts a new Company without an Id, which the check below then always posts.
            if (_company == null || !string.Equals(_company.Name, name, StringComparison.OrdinalIgnoreCase))
                _company = new Company { Name = name };

            var street = NullIfEmpty(textBoxStreet.Text);
            var postalCode = NullIfEmpty(textBoxPostalCode.Text);
            var city = NullIfEmpty(textBoxCity.Text);
            var countryId = (comboBoxCountry.SelectedItem as Country)?.Id;
            // The address is compared after NullIfEmpty, so a stored null and an empty field count
            // as equal. A known company with an unchanged address is not sent again.
            if (!_company.Id.HasValue || NullIfEmpty(_company.Street) != street || NullIfEmpty(_company.PostalCode) != postalCode
                || NullIfEmpty(_company.City) != city || _company.CountryId != countryId)
            {
                _company.Street = street;
                _company.PostalCode = postalCode;
                _company.City = city;
                _company.CountryId = countryId;
                // Item1 of the returned pair becomes the company's Id, both after an update and
                // after a post.
                _company.Id = _company.Id.HasValue
                    ? PrileVelRestClient.Instance.UpdateCompany(_company).Item1
                    : PrileVelRestClient.Instance.PostCompany(_company).Item1;
                log.Info($"Company saved: {_company} (id: {_company.Id})");
            }
            // The Id always has a value here: it was either already set, or it was just returned
            // by the server.
            visitor.CompanyId = _company.Id.Value;
        }

        /// <summary>
        /// The form works on a copy, so the visitor it was opened with stays as it is until the
        /// server has stored the changes. A new visitor that resembles existing ones (by name, or by
        /// e-mail as the server checks) asks first; continuing skips the server's own check.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            if (!ValidateForm())
                return;

            // The finally block resets the cursor on every path, including the early returns.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var visitor = new Visitor();
                PropertiesCopier.CopyPropertiesTo(_visitor, visitor);
                SetVisitorProperties(visitor);

                // Only a new visitor is checked for resemblance.
                if (!visitor.Id.HasValue)
                {
                    var resembling = PrileVelRestClient.Instance.GetVisitorsWithResemblance(visitor.FirstName, visitor.LastName, visitor.Email).VisitorList;
                    if (resembling != null && resembling.Any())
                    {
                        var answer = ShowResemblanceDialog(visitor, resembling, out var existing);
                        // Yes with a selected row copies that visitor into _visitor and closes
                        // with OK. Nothing from the form is saved, not even the company. Yes
                        // without a row gives a null existing and falls to the next check.
                        if (answer == DialogResult.Yes && existing != null)
                        {
                            log.Info($"Existing visitor used: {existing}");
                            PropertiesCopier.CopyPropertiesTo(existing, _visitor);
                            DialogResult = DialogResult.OK;
                            Close();
                            return;
                        }
                        // Any answer but No, whether a closed box (Cancel) or Yes without a row,
                        // returns to the form with nothing saved.
                        if (answer != DialogResult.No)
                            return;
                    }
                }

                // The company is saved before the visitor, so visitor.CompanyId already holds a
                // posted company's new Id.
                SaveCompany(visitor);

                var result = visitor.Id.HasValue
                    ? PrileVelRestClient.Instance.UpdateVisitor(visitor)
                    : PrileVelRestClient.Instance.PostVisitorWithoutResemblanceCheck(visitor, true);

                // Item2 is either ValidationFailures or the saved Visitor. Failures mark the
                // fields, and the form stays open.
                if (result.Item2 is ValidationFailures validationFailures)
                {
                    log.Info($"Visitor {visitor} refused by the server");
                    HandleFieldValidationErrors(validationFailures);
                    return;
                }

                var saved = (Visitor)result.Item2;
                // The saved visitor is given the company object before the copy, so _visitor
                // carries it. An empty Company stands for no company.
                saved.Company = _company ?? new Company();
                PropertiesCopier.CopyPropertiesTo(saved, _visitor);
                log.Info($"Visitor saved: {_visitor}");
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from SaveCompany, is shown, and the form stays open
                // with _visitor unchanged.
                DialogHandler.ShowPrileVelErrorMessage(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists the resembling visitors. Yes: use the selected one; No: create the new visitor;
        /// closing the box returns to the form.
        /// </summary>
        private DialogResult ShowResemblanceDialog(Visitor visitor, List<Visitor> resembling, out Visitor existing)
        {
            // The dialog is built in code and disposed by the using block; it takes this form's
            // BackColor.
            using (var dialog = new Form
            {
                Name = "resemblanceDialog",
                Text = Settings.Default.resemblanceTitle,
                ClientSize = new Size(640, 300),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                BackColor = BackColor
            })
            {
                var labelExplanation = new Label
                {
                    Text = string.Format(Settings.Default.resemblanceExplanation, $"{visitor.FirstName} {visitor.LastName}"),
                    Location = new Point(12, 12),
                    Size = new Size(616, 30)
                };
                var gridVisitors = new DataGridView
                {
                    Name = "gridVisitors",
                    Location = new Point(12, 45),
                    Size = new Size(616, 170),
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    RowHeadersVisible = false,
                    MultiSelect = false,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    BackgroundColor = Color.White
                };
                gridVisitors.Columns.Add("name", Settings.Default.visitorGridNameTitle);
                gridVisitors.Columns.Add("company", Settings.Default.visitorGridCompanyNameTitle);
                gridVisitors.Columns.Add("address", Settings.Default.visitorGridCompanyAddressTitle);
                gridVisitors.Columns.Add("country", Settings.Default.visitorGridCompanyCountryTitle);
                gridVisitors.Columns.Add("email", Settings.Default.visitorGridEmailTitle);
                foreach (var resemblingVisitor in resembling)
                {
                    // Each row uses the visitor's Company after GetCompany. The address joins the
                    // street and "postal code city", skipping empty parts. For example, Street
                    // "Main 1", an empty PostalCode and City "Bern" give "Main 1, Bern". An
                    // unknown CountryId leaves the country cell empty.
                    resemblingVisitor.GetCompany();
                    var company = resemblingVisitor.Company;
                    var address = string.Join(", ", new[] { company.Street, $"{company.PostalCode} {company.City}".Trim() }.Where(s => !string.IsNullOrEmpty(s)));
                    var country = _countries.CountryList.FirstOrDefault(c => c.Id == company.CountryId)?.Description;
                    gridVisitors.Rows.Add($"{resemblingVisitor.FirstName} {resemblingVisitor.LastName}", company.Name, address, country, resemblingVisitor.Email);
                }
                var labelQuestion = new Label
                {
                    Text = Settings.Default.resemblanceQuestion,
                    Location = new Point(12, 225),
                    Size = new Size(616, 30)
                };
                // A button's DialogResult closes the dialog and becomes ShowDialog's return value:
                // Yes here, No for the other button.
                var buttonUseExisting = new vButton
                {
                    Name = "buttonUseExisting",
                    Text = Settings.Default.resemblanceUseButton,
                    DialogResult = DialogResult.Yes,
                    Location = new Point(168, 262),
                    Size = new Size(200, 25),
                    Theme = ButtonInitializer.CreatePrileVelGreenTheme()
                };
                var buttonContinue = new vButton
                {
                    Name = "buttonContinue",
                    Text = Settings.Default.resemblanceContinueButton,
                    DialogResult = DialogResult.No,
                    Location = new Point(428, 262),
                    Size = new Size(200, 25),
                    Theme = ButtonInitializer.CreatePrileVelGrayTheme()
                };
                dialog.Controls.AddRange(new Control[] { labelExplanation, gridVisitors, labelQuestion, buttonUseExisting, buttonContinue });

                var answer = dialog.ShowDialog(this);
                log.Info($"Visitor {visitor} resembles {string.Join(", ", resembling)} => answer: {answer}");
                // The current row is read while the grid still exists, and its index selects the
                // same position in resembling, the order in which the rows were added. No current
                // row gives null.
                existing = gridVisitors.CurrentRow != null ? resembling[gridVisitors.CurrentRow.Index] : null;
                return answer;
            }
        }

        #endregion Save

        #region Events

        private void Field_Changed(object sender, EventArgs e)
        {
            // Each text change in a bound field revalidates, so Save turns on and off as the user
            // types.
            ValidateForm();
        }

        /// <summary>
        /// Opening the list looks up the companies whose name contains the typed text.
        /// </summary>
        private void ComboBoxCompany_DropDown(object sender, EventArgs e)
        {
            // The typed text is kept and set again after the list is replaced, so refilling does
            // not lose it. A null CompanyList gives an empty list.
            var name = comboBoxCompany.Text;
            try
            {
                var companies = PrileVelRestClient.Instance.GetCompaniesByName(name).CompanyList ?? new List<Company>();
                comboBoxCompany.Items.Clear();
                comboBoxCompany.Items.AddRange(companies.Cast<object>().ToArray());
                comboBoxCompany.Text = name;
            }
            catch (System.Exception ex)
            {
                DialogHandler.ShowPrileVelErrorMessage(ex);
            }
        }

        private void ComboBoxCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (index -1), or an item that is not a Company, changes nothing.
            if (!(comboBoxCompany.SelectedItem is Company company))
                return;

            _company = company;
            textBoxStreet.Text = company.Street;
            textBoxPostalCode.Text = company.PostalCode;
            textBoxCity.Text = company.City;
            // The country is found in the list by the company's CountryId.
            comboBoxCountry.SelectedIndex = comboBoxCountry.Items.IndexOf(_countries.CountryList.FirstOrDefault(c => c.Id == company.CountryId));
        }

        private void ButtonPhoto_Click(object sender, EventArgs e)
        {
            // The filter offers JPEG, PNG, BMP and GIF files.
            using (var openFileDialog = new OpenFileDialog { Filter = $"{Settings.Default.imageFiles}|*.jpg;*.jpeg;*.png;*.bmp;*.gif" })
            {
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    LoadPhoto(openFileDialog.FileName);
            }
        }

        private void LoadPhoto(string fileName)
        {
            // The size is checked before decoding. A file over 2 MiB (2,097,152 bytes) is refused,
            // and the previous photo stays.
            if (new FileInfo(fileName).Length > MaxPhotoFileSize)
            {
                DialogHandler.ShowWarningMessage($"Photo {fileName} is too large", Settings.Default.imageTooLarge, Settings.Default.warning);
                return;
            }
            try
            {
                // The decoded image is disposed right after resizing, which frees the file. Only
                // the 96-pixel copy stays in the picture box.
                using (var image = Image.FromFile(fileName))
                {
                    pictureBoxPhoto.Image = ImageResizer.FixedSize(image, PhotoPixels, PhotoPixels);
                }
                // The resized photo is stored as JPEG bytes, which Save writes into the visitor.
                // If reading fails, the error is shown and _picture keeps its earlier value.
                _picture = ImageResizer.ImageToBytes(pictureBoxPhoto.Image, ImageFormat.Jpeg);
            }
            catch (System.Exception ex)
            {
                DialogHandler.ShowPrileVelErrorMessage(ex);
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves _visitor exactly as the form received it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion Events
    }
}
