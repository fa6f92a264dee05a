/*
 * Shows a modal dialog that creates or edits a visit record for an Outlook appointment through
 * PrileVelRestClient. On Load it fetches visit types, field definitions and sites, then restores
 * the visit from XML stored in the appointment's user properties or builds a fresh template. It
 * fills the fixed location, subject and notes controls and the generated custom-field tabs. Each
 * edit calls ValidateForm, which marks failing controls and tab headers in red and enables Save
 * only when every check passes. Save copies the controls into the visit, has the server validate
 * it, and on success writes subject, location and the serialized visit back to the appointment.
 */
using log4net;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Fields.Definitions;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace OutlookMailItemTaskPane.Views
{
    public partial class PrileVelForm : Form
    {
        #region Fields

        /// <summary>
        /// Shared log4net logger for the class. Several handlers log only when debug is enabled,
        /// and the participant handler falls back to Info logging when it is not.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pixel gap between stacked rows in a participant entry, and half the gap between the
        /// phone icon and the number.
        /// </summary>
        private static readonly int space = 2;

        /// <summary>
        /// Pixel padding around a participant entry: above and before the avatar, and below the
        /// link.
        /// </summary>
        private static readonly int margin = 4;

        /// <summary>
        /// Side length of the square avatar in a participant entry. It also sets the minimum entry
        /// height of margin + 48 + margin = 56 pixels.
        /// </summary>
        private static readonly int picMaxPixels = 48;

        /// <summary>
        /// Side length of the square phone icon drawn before a visitor's number.
        /// </summary>
        private static readonly int smallPicPixels = 16;

        /// <summary>
        /// Left edge of the text column in a participant entry, just right of the avatar: 4 + 48 +
        /// 2 = 54 pixels.
        /// </summary>
        private static readonly int textX = margin + picMaxPixels + space;

        /// <summary>
        /// Visitors shown in the participant list. Load replaces this list with the one kept for
        /// the appointment's GlobalAppointmentID when there is one, and SetDataSources binds it to
        /// the list box.
        /// </summary>
        private List<Visitor> _visitors = new List<Visitor>();

        /// <summary>
        /// Fixed and custom field groups for the current visit type, chosen by SetFieldDefinitions.
        /// MapFixedDefinitions and the custom tabs read from it.
        /// </summary>
        private FieldDefinitions _fieldDefinitions;

        /// <summary>
        /// Header fill colour for each custom tab page. SetTabHeader writes it and
        /// TabControlDetails_DrawItem reads it when it paints a header.
        /// </summary>
        private readonly Dictionary<TabPage, Color> _tabColors = new Dictionary<TabPage, Color>();

        /// <summary>
        /// Light red fill for controls, participant entries and tab headers that fail validation.
        /// </summary>
        private readonly Color _errorColor = Color.FromArgb(255, 204, 204);

        /// <summary>
        /// Background restored by ClearErrorProvider. It also fills the strip to the right of the
        /// tab headers.
        /// </summary>
        private readonly Color _noErrorColor = Color.White;

        /// <summary>
        /// Colour each custom tab header gets when SetCustomValues builds the tabs, and the
        /// fallback for pages drawn before they have a colour.
        /// </summary>
        private readonly Color _tabPageHeaderColor = Color.White;

        /// <summary>
        /// Controls currently marked by SetFormErrorProvider, each listed at most once.
        /// ClearValidationErrors removes a control from it when that control is checked again.
        /// </summary>
        private readonly List<Control> _controlsWithErrors = new List<Control>();

        /// <summary>
        /// Sites with their buildings and rooms, fetched in Load. The site combo binds to its list,
        /// and the building and room combos bind to lists nested in the chosen site and building.
        /// </summary>
        private Sites _sites;

        /// <summary>
        /// Visit types from the server. Their count decides whether the type picker is shown, and
        /// SetDataSources binds and sorts their list.
        /// </summary>
        private VisitTypes _visitTypes;

        /// <summary>
        /// Definitions for the fixed fields, found by FieldName in MapFixedDefinitions. Each falls
        /// back to an empty definition when the server has none, so the label and tag code can
        /// always read it.
        /// </summary>
        private FixedTextFieldDefinition _siteDefinition;

        private FixedTextFieldDefinition _buildingDefinition;

        private FixedTextFieldDefinition _roomDefinition;

        private FixedTextFieldDefinition _commentDefinition;

        private FixedTextFieldDefinition _subjectDefinition;

        /// <summary>
        /// Captions and messages. The constructor copies them from application settings; the empty
        /// initialisers stand only until then.
        /// </summary>
        private readonly string _labelLocation = "";

        private readonly string _labelDetails = "";

        private readonly string _labelParticipants = "";

        private readonly string _labelVisitTypes = "";

        private readonly string _buttonApply = "";

        private readonly string _buttonCancel = "";

        private readonly string _requiredField = "";

        private readonly string _invalidValue = "";

        private readonly string _clickToAdd = "";

        private readonly string _clickToEdit = "";

        private readonly string _pleaseMakeSure = "";

        /// <summary>
        /// Server-side field failures from the last Save. ValidateForm reapplies them after its own
        /// checks until the next Save clears the list.
        /// </summary>
        private readonly List<ValidationFailure> _fieldValidationFailures = new List<ValidationFailure>();

        /// <summary>
        /// Appointment being edited. Save writes subject, location and user properties into it, and
        /// Load reads the stored visit and visitor list through its GlobalAppointmentID.
        /// </summary>
        private AppointmentItem _appointment;

        /// <summary>
        /// Current host. CreateVisit makes this host the visit's only host, and CheckEditableStatus
        /// locks the form when the visit's host list does not contain it.
        /// </summary>
        private readonly Host _host;

        /// <summary>
        /// Field definitions for each visit type, as returned by the server. SetFieldDefinitions
        /// picks the entry whose type matches the visit.
        /// </summary>
        private List<FieldDefinitionType> _allDefinitions;

        /// <summary>
        /// Checked and reset by PrileVelForm_FormClosing.
        /// </summary>
        private bool preventClosing = false;

        /// <summary>
        /// Visit being edited. It stays null until Load restores or creates it, so handlers that
        /// can fire earlier, such as the visit type combo's, test for null.
        /// </summary>
        private Visit _visit;

        // The form width is the width of the available tab area
        private int _drawnTabCount = 0;
        /// <summary>
        /// Bookkeeping for the owner-drawn tab headers: the page count, the right edge of the
        /// rightmost header seen so far, and that header's left X, which is used to find the
        /// rightmost one.
        /// </summary>
        private int _nrOfTabpages = 0;
        private int _tabHeadersRight = 0;
        private int _xValue = 0;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Lays out the designer controls and loads the display texts. It wires no Load handler, so
        /// used on its own it shows an empty form; the appointment constructor chains to it.
        /// </summary>
        public PrileVelForm()
        {
            InitializeComponent();

            // Text change handlers for the fixed fields are wired here, not in the designer. Each
            // ends in ValidateForm, and the site and building handlers also clear the dependent
            // combos when their text is emptied.
            comboBoxRoom.TextChanged += ComboBoxRoom_TextChanged;
            comboBoxBuilding.TextChanged += ComboBoxBuilding_TextChanged;
            comboBoxSite.TextChanged += ComboBoxSite_TextChanged;
            textBoxSubject.TextChanged += TextBoxSubject_TextChanged;

            Icon = Properties.Resources.app001_pVisit_client_act_hov_16x16;

            // With EnableAllowFocusChange, validation events still run, but a control that fails
            // them does not keep the focus.
            AutoValidate = AutoValidate.EnableAllowFocusChange;

            // Starting entry height. DrawMode is OwnerDrawVariable, so
            // ListBoxParticipants_MeasureItem supplies the real height of each entry.
            listBoxParticipants.ItemHeight = 37;

            // The window title and the stored captions come from application settings;
            // SetLabelTexts puts the captions on the controls during Load.
            Text = OutlookMailItemTaskPane.Properties.Settings.Default.prileVelName;
            _labelLocation = OutlookMailItemTaskPane.Properties.Settings.Default.labelLocation;
            _labelDetails = OutlookMailItemTaskPane.Properties.Settings.Default.labelDetails;
            _labelParticipants = OutlookMailItemTaskPane.Properties.Settings.Default.labelParticipants;
            _labelVisitTypes = OutlookMailItemTaskPane.Properties.Settings.Default.labelVisitType;
            _buttonApply = OutlookMailItemTaskPane.Properties.Settings.Default.saveVisit;
            _buttonCancel = OutlookMailItemTaskPane.Properties.Settings.Default.buttonCancel;
            _requiredField = OutlookMailItemTaskPane.Properties.Settings.Default.requiredField;
            _invalidValue = OutlookMailItemTaskPane.Properties.Settings.Default.invalidValue;
            _clickToAdd = OutlookMailItemTaskPane.Properties.Settings.Default.clickToAdd;
            _clickToEdit = OutlookMailItemTaskPane.Properties.Settings.Default.clickToEdit;
            _pleaseMakeSure = OutlookMailItemTaskPane.Properties.Settings.Default.pleaseMakeSure;
        }

        /// <summary>
        /// Constructor for editing an appointment. The appointment arrives by ref, but only the
        /// reference is kept. Load is wired here, so all server calls happen when the form loads,
        /// not at construction.
        /// </summary>
        public PrileVelForm(ref AppointmentItem appointment, Host host) : this()
        {
            _appointment = appointment;
            _host = host;
            Load += PrileVelForm_Load;

            errorProvider.Icon = Properties.Resources.error2;
        }

        #endregion Constructor

        #region InitialFill

        /// <summary>
        /// Loads all data and fills the form. The server calls come first; if one fails and the
        /// user answers the error dialog with OK, the form closes and continueLoad stops the fill.
        /// Definitions must exist before MapFixedDefinitions, labels and tags must be in place
        /// before validation, and the visit must exist before the fixed fields are filled.
        /// </summary>
        private void PrileVelForm_Load(object sender, EventArgs e)
        {
            log.Debug("Load prileVelForm");

            bool continueLoad = true;
            int? visitTypeId = null;

            try
            {
                // Visit types feed both the definition request and the type combo. A failure in
                // any of these four calls lands in the catch below.
                _visitTypes = PrileVelRestClient.Instance.GetVisitTypes();
                _allDefinitions = PrileVelRestClient.Instance.GetVisitFieldDefinitions(_visitTypes);

                // On the first Load _visit is still null here, so SetFieldDefinitions finds no
                // matching type. It uses the fixed group of the first definition and no custom
                // tabs. An empty definition list makes First throw, and the catch below handles
                // that.
                SetFieldDefinitions();
                _sites = PrileVelRestClient.Instance.GetSites();

                // The type picker appears only when there is a choice. With one type both controls
                // stay hidden and the type's id is remembered below. With three types the combo is
                // shown, and the user must pick one before Save is enabled.
                labelVisitTypes.Visible = _visitTypes.VisitTypeList.Count > 1;
                comboBoxVisitTypes.Visible = _visitTypes.VisitTypeList.Count > 1;

                if (_visitTypes.VisitTypeList.Count == 1)
                {
                    var visitType = _visitTypes.VisitTypeList.First();
                    labelVisitTypes.Text += $": {visitType.Description}";
                    // On the first Load _visit has not been created yet, so the single type's id
                    // is parked in visitTypeId and applied after the stored visit is read.
                    if (_visit != null)
                        _visit.TypeId = new EditableIntegerType{Value = visitType.Id.Value};
                    else
                        visitTypeId = visitType.Id.Value;
                }
            }
            catch (System.Exception ex)
            {
                // The form closes only when the dialog returns OK. For any other answer, loading
                // goes on with whatever was fetched.
                if (DialogHandler.ShowPrileVelErrorMessage(ex) == DialogResult.OK)
                {
                    continueLoad = false;
                    Close();
                }
            }

            // The add-in keeps visitors for each appointment under its GlobalAppointmentID.
            // Without an entry the list stays empty and no participants are shown. These lines run
            // even when continueLoad is already false.
            if (Globals.ThisAddIn.AppointmentVisitorsList.ContainsKey(_appointment.GlobalAppointmentID))
            {
                _visitors = Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID];
                log.Debug($"Visitors determined (from globals): {string.Join(",", Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID])}");
            }
            else
            {
                log.Debug($"Couldn't determine visitors based on GlobalAppointmentID {_appointment.GlobalAppointmentID}");
            }

            // A visit saved earlier is kept as XML in the appointment's VISIT user property. The
            // ?. gives null when the property is missing, and the result decides between edit and
            // create.
            Visit storedVisit = XmlHelper.Deserialize<Visit>(_appointment.UserProperties[ApplicationSettings.VISIT]?.Value);
            if (storedVisit != null)
            {
                log.Debug($"Visit found (id: {storedVisit.Id} - type: {storedVisit.TypeId.Value.Value})");
                // A stored visit without an Id has not been created on the server yet, so its
                // stored content is used as it is.
                if (!storedVisit.Id.HasValue)
                {
                    // Do not need any details to be computed on a newly created visit (just use the contents)
                    _visit = storedVisit;
                }
                else
                {
                    // Deserialized visit is already stored -> edit mode
                    try
                    {
                        // With an Id, the visit is fetched again from the server instead of taken
                        // from the XML. Its Editable flags therefore come from the server.
                        _visit = PrileVelRestClient.Instance.GetVisit(storedVisit.Id.ToString());
                    }
                    catch (System.Exception ex)
                    {
                        if (DialogHandler.ShowPrileVelErrorMessage(ex) == DialogResult.OK)
                        {
                            continueLoad = false;
                            Close();
                        }
                    }
                }
                // The single visit type is filled in only when the restored visit has no type; a
                // type already on the visit is kept.
                if (visitTypeId.HasValue && _visit != null && !_visit.TypeId.HasValue)
                    _visit.TypeId = new EditableIntegerType { Value = visitTypeId.Value };
            }

            log.Debug($"continueLoad: {continueLoad}");

            // A closed form skips the whole fill, since the data it needs may be missing.
            if (!continueLoad)
                return;

            // Save starts disabled. ValidateForm enables it once every check passes.
            buttonApply.Theme = ButtonInitializer.CreatePrileVelGreenTheme();
            buttonApply.Enabled = false;
            buttonCancel.Theme = ButtonInitializer.CreatePrileVelGrayTheme();

            // MapFixedDefinitions must run before SetLabelTexts and BindTags, which read the
            // definitions it sets. SetDataSources then binds the lists; its combo assignments
            // raise selection events, which is why those handlers test _visit for null.
            MapFixedDefinitions();
            SetLabelTexts();
            BindTags();
            SetDataSources();

            // An existing visit fills the fixed fields from its ids. A new one gets an empty
            // template instead.
            if (_visit != null)
                FillInFixedFields();
            else
            {
                CreateVisit();

                // With a single type the combo is hidden, and SetDataSources left it at -1 because
                // it ran while _visit was null. Selecting index 0 raises
                // ComboBoxVisitTypes_SelectedIndexChanged now that _visit exists; that handler
                // loads the type's definitions and locks the combo. The assignment after it sets
                // the same id, taken from the same sorted list.
                if (!comboBoxVisitTypes.Visible && _visitTypes.VisitTypeList.Count == 1)
                {
                    comboBoxVisitTypes.SelectedIndex = 0;
                    _visit.TypeId = new EditableIntegerType
                    {
                        Value = _visitTypes.VisitTypeList.First().Id.Value
                    };
                }
            }

            // Set the subject to our form
            textBoxSubject.Text = _appointment.Subject;
        }

        /// <summary>
        /// Picks the definitions for the visit's type. When nothing matches, including while _visit
        /// or its type is null, it keeps only the fixed group of the first entry and an empty
        /// custom list. The custom tabs and their heading are shown only when the chosen
        /// definitions have custom groups.
        /// </summary>
        private void SetFieldDefinitions()
        {
            // Check for an specific definition
            var definition = _allDefinitions.FirstOrDefault(f => f.Type.Id == _visit?.TypeId?.Value);

            // Fetch fixed group
            _fieldDefinitions = definition == null ? new FieldDefinitions { FixedFieldGroup = _allDefinitions.First().FieldDefinitions.FixedFieldGroup, CustomFieldGroups = new List<CustomFieldGroup>() } : definition.FieldDefinitions;

            // With no custom groups, the tab control and its heading are hidden and no custom
            // values are added to the visit.
            if (_fieldDefinitions.CustomFieldGroups.Count == 0)
            {
                labelDetails.Visible = false;
                tabControlDetails.Visible = false;
            }
            else
            {
                labelDetails.Visible = true;
                tabControlDetails.Visible = true;
                SetCustomValues();
            }
        }

        /// <summary>
        /// Builds the custom tabs. The visit must hold a value object for each custom field before
        /// ApplyDataBindings looks them up. The controls must exist before their events are hooked
        /// and bindings added, and CheckEditableStatus then locks whatever the visit or host does
        /// not allow.
        /// </summary>
        private void SetCustomValues()
        {
            CreateVisitCustomValues();

            // Creates the custom controls inside tabControlDetails from the groups. The code below
            // reads each control's Tag as its field definition and each page's Tag as a group id.
            CustomFieldsCreator.CreateCustomFields(tabControlDetails, _fieldDefinitions.CustomFieldGroups, false);
            HookEvents();
            ApplyDataBindings();
            CheckEditableStatus();

            // Deselect the selected participant in the listbox
            listBoxParticipants.ClearSelected();

            // Every page starts with the plain header colour. ValidateForm turns pages red when
            // they hold invalid mandatory fields.
            foreach (TabPage page in tabControlDetails.TabPages)
            {
                SetTabHeader(page, _tabPageHeaderColor);
            }
        }

        /// <summary>
        /// Looks up each fixed field by its server FieldName. When the name is absent,
        /// DefaultIfEmpty supplies a new empty definition, so FirstOrDefault returns that
        /// definition rather than null.
        /// </summary>
        private void MapFixedDefinitions()
        {
            _siteDefinition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == "SITE").DefaultIfEmpty(new FixedTextFieldDefinition()).FirstOrDefault();
            _buildingDefinition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == "BUILDING").DefaultIfEmpty(new FixedTextFieldDefinition()).FirstOrDefault();
            _roomDefinition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == "ROOM").DefaultIfEmpty(new FixedTextFieldDefinition()).FirstOrDefault();
            _commentDefinition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == "COMMENTS").DefaultIfEmpty(new FixedTextFieldDefinition()).FirstOrDefault();
            _subjectDefinition = _fieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions.Where(f => f.FieldName == "VISIT_DESCRIPTION").DefaultIfEmpty(new FixedTextFieldDefinition()).FirstOrDefault();
        }

        /// <summary>
        /// Settings texts go to the static captions, and the server definitions' descriptions go to
        /// the fixed field labels.
        /// </summary>
        private void SetLabelTexts()
        {
            labelLocation.Text = _labelLocation;
            labelDetails.Text = _labelDetails;
            labelParticipants.Text = _labelParticipants;
            labelVisitTypes.Text = _labelVisitTypes;
            buttonApply.Text = _buttonApply;
            buttonCancel.Text = _buttonCancel;

            labelSite.Text = _siteDefinition.Description;
            labelBuilding.Text = _buildingDefinition.Description;
            labelRoom.Text = _roomDefinition.Description;

            // The notes label shows the COMMENTS definition's description, and the subject label
            // shows the VISIT_DESCRIPTION one.
            labelInfo.Text = _commentDefinition.Description;

            labelSubject.Text = _subjectDefinition.Description;
        }

        /// <summary>
        /// The tags let the shared validation code treat the fixed controls like custom ones.
        /// ValidateControl checks them when their definition is mandatory, and
        /// HandleFieldValidationErrors matches server failures to them by FieldName.
        /// </summary>
        private void BindTags()
        {
            comboBoxSite.Tag = _siteDefinition;
            comboBoxBuilding.Tag = _buildingDefinition;
            comboBoxRoom.Tag = _roomDefinition;
            textBoxNotes.Tag = _commentDefinition;
            textBoxSubject.Tag = _subjectDefinition;
        }

        /// <summary>
        /// Binds the visit type, site and participant lists, and selects the visit's current type.
        /// </summary>
        private void SetDataSources()
        {
            // Fill in Visit types list
            var sortedVisitTypeList = _visitTypes.VisitTypeList;
            // Sorts the fetched list in place by Description, with nulls first. The combo binds
            // this same list object, so the loop below walks the types in the order the combo
            // shows them and its counter equals the combo index.
            sortedVisitTypeList.Sort(delegate (VisitType x, VisitType y)
            {
                if (x.Description == null && y.Description == null) return 0;
                else if (x.Description == null) return -1;
                else if (y.Description == null) return 1;
                else return x.Description.CompareTo(y.Description);
            });
            comboBoxVisitTypes.DataSource = sortedVisitTypeList;
            var index = -1;
            // -1 means no type yet. A new visit gets this value, since _visit is still null when
            // this runs.
            var chosenTypeId = (_visit?.TypeId?.Value) ?? -1;
            var found = false;
            // Example: types sorted as A (id 7), B (id 3), C (id 9) and a visit of type 3 give
            // index 1. An id missing from the list resets the index to -1. With only one type the
            // index is 0 whatever the id.
            if (chosenTypeId != -1)
            {
                if (_visitTypes.VisitTypeList.Count > 1)
                {
                    foreach (VisitType visitType in _visitTypes.VisitTypeList)
                    {
                        index += 1;
                        if (visitType.Id.Equals(chosenTypeId))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        index = -1;
                    }
                }
                else
                {
                    index = 0;
                }
            }
            // Binding the DataSource above and setting the index here can both raise
            // ComboBoxVisitTypes_SelectedIndexChanged. Once _visit exists, that handler loads the
            // definitions for the type and locks the combo.
            comboBoxVisitTypes.SelectedIndex = index;


            // Fill in Sites list
            comboBoxSite.SelectedIndexChanged -= ComboBoxSite_SelectedIndexChanged;
            // The site handler is detached while binding. Assigning a DataSource selects the first
            // site and would otherwise fill the building list. The selection is then cleared, so
            // no site starts preselected.
            var sortedSiteList = _sites.SiteList;
            sortedSiteList.Sort(delegate (Site x, Site y)
            {
                if (x.Description == null && y.Description == null) return 0;
                else if (x.Description == null) return -1;
                else if (y.Description == null) return 1;
                else return x.Description.CompareTo(y.Description);
            });
            comboBoxSite.DataSource = sortedSiteList;
            comboBoxSite.SelectedIndex = -1;
            comboBoxSite.SelectedIndexChanged += ComboBoxSite_SelectedIndexChanged;

            // Fill listbox with participants
            log.Debug("listBoxParticipants.DataSource: " + string.Join(",", _visitors));
            // After binding, the list box items are the elements of _visitors. The selection
            // handler is attached only now, after the binding is in place.
            listBoxParticipants.DataSource = _visitors;
            listBoxParticipants.SelectedIndexChanged += ListBoxParticipants_SelectedIndexChanged;
        }

        /// <summary>
        /// Restores the fixed fields of an existing visit. Stored comments with bare "\n" line
        /// breaks are converted to "\r\n" so the multiline box shows them as separate lines.
        /// </summary>
        private void FillInFixedFields()
        {
            // Show required values only
            textBoxNotes.Text = _visit.Comments.Value == null ? "" : _visit.Comments.Value.Replace("\n", "\r\n");
            // Setting the site raises the site handler, which fills the buildings. Only then can a
            // building be chosen, which in turn fills the rooms. A missing or unknown id leaves
            // that combo, and the ones below it, without a selection.
            comboBoxSite.SelectedItem = _sites.SiteList.Where(s => _visit.SiteId.HasValue && s.Id == _visit.SiteId.Value.Value).FirstOrDefault();

            if (comboBoxSite.SelectedItem is Site site)
            {
                comboBoxBuilding.SelectedItem = site.Buildings.Where(b => _visit.BuildingId.HasValue && b.Id == _visit.BuildingId.Value.Value).FirstOrDefault();
            }

            if (comboBoxBuilding.SelectedItem is Building building)
            {
                comboBoxRoom.SelectedItem = building.Rooms.Where(r => _visit.RoomId.HasValue && r.Id == _visit.RoomId.Value.Value).FirstOrDefault();
            }
        }

        /// <summary>
        /// Template for a new visit. The current host is its only host, every custom value list
        /// starts empty for CreateVisitCustomValues to fill, and the editable wrappers are marked
        /// Editable so CheckEditableStatus leaves the controls enabled. TypeId is created without a
        /// Value; ComboBoxVisitTypes_SelectedIndexChanged treats a missing or zero type as unset.
        /// </summary>
        private void CreateVisit()
        {
            // Create visit (after validation this visit will be created)
            _visit = new Visit
            {
                TypeId = new EditableIntegerType { Editable = true },
                Hosts = new VisitHosts
                {
                    HostList = new List<int>
                    {
                        (int)_host.Id
                    }
                },
                Editable = true,
                Description = new EditableStringType { Editable = true },
                Visitors = new VisitVisitors
                {
                    VisitorList = new List<VisitVisitor>()
                },
                CustomBooleanValues = new List<CustomBooleanValue>(),
                CustomDateValues = new List<CustomDateValue>(),
                CustomDateTimeValues = new List<CustomDateTimeValue>(),
                CustomListValues = new List<CustomListValue>(),
                CustomNumericValues = new List<CustomNumericValue>(),
                CustomTextValues = new List<CustomTextValue>(),
                CustomTimeValues = new List<CustomTimeValue>(),
                Comments = new EditableStringType { Editable = true }
            };
        }

        /// <summary>
        /// Adds one value object for each custom field definition of the current type, skipping
        /// values the visit already holds. Nothing is removed, so values for fields of another type
        /// stay in the lists.
        /// </summary>
        private void CreateVisitCustomValues()
        {
            foreach (CustomFieldGroup group in _fieldDefinitions.CustomFieldGroups)
            {
                // Example: a type with text definitions 11 and 12, and a stored visit holding a
                // text value for 11, gets a new value for 12. It also gets one for 11 unless the
                // value classes treat equal FieldDefinitionIds as equal.
                foreach (var customBooleanValue in group.CustomBooleanFieldDefinitions.Select(booleanDef => new CustomBooleanValue { FieldDefinitionId = booleanDef.Id }).Where(customBooleanValue => !_visit.CustomBooleanValues.Contains(customBooleanValue)))
                {
                    _visit.CustomBooleanValues.Add(customBooleanValue);
                }

                foreach (var customDateValue in group.CustomDateFieldDefinitions.Select(dateDef => new CustomDateValue { FieldDefinitionId = dateDef.Id }).Where(customDateValue => !_visit.CustomDateValues.Contains(customDateValue)))
                {
                    _visit.CustomDateValues.Add(customDateValue);
                }

                foreach (var customDateTimeValue in group.CustomDateTimeFieldDefinitions.Select(dateTimeDef => new CustomDateTimeValue { FieldDefinitionId = dateTimeDef.Id }).Where(customDateTimeValue => !_visit.CustomDateTimeValues.Contains(customDateTimeValue)))
                {
                    _visit.CustomDateTimeValues.Add(customDateTimeValue);
                }

                foreach (var customListValue in group.CustomListFieldDefinitions.Select(listDef => new CustomListValue { FieldDefinitionId = listDef.Id }).Where(customListValue => !_visit.CustomListValues.Contains(customListValue)))
                {
                    _visit.CustomListValues.Add(customListValue);
                }

                foreach (var customNumericValue in group.CustomNumericFieldDefinitions.Select(numericDef => new CustomNumericValue { FieldDefinitionId = numericDef.Id }).Where(customNumericValue => !_visit.CustomNumericValues.Contains(customNumericValue)))
                {
                    _visit.CustomNumericValues.Add(customNumericValue);
                }

                foreach (var customTextValue in group.CustomTextFieldDefinitions.Select(textDef => new CustomTextValue { FieldDefinitionId = textDef.Id }).Where(customTextValue => !_visit.CustomTextValues.Contains(customTextValue)))
                {
                    _visit.CustomTextValues.Add(customTextValue);
                }

                foreach (var customTimeValue in group.CustomTimeFieldDefinitions.Select(timeDef => new CustomTimeValue { FieldDefinitionId = timeDef.Id }).Where(customTimeValue => !_visit.CustomTimeValues.Contains(customTimeValue)))
                {
                    _visit.CustomTimeValues.Add(customTimeValue);
                }
            }
        }

        /// <summary>
        /// Wires change handlers on every control whose Tag is a field definition. Check boxes get
        /// none here. Combo boxes revalidate on selection and date pickers on NullableValueChanged,
        /// while every other control gets TextChanged, and masked boxes are also checked when type
        /// validation completes. Text and combo boxes take their maximum length from the
        /// definition.
        /// </summary>
        private void HookEvents()
        {
            // GetAllControls walks the whole form, so the fixed controls are included only once
            // BindTags has tagged them. On the first Load that has not happened yet, so only a
            // later call from a type change reaches them.
            IEnumerable<Control> boundControls = AllControls.GetAllControls(this).Where(c => c.Tag != null);
            {
                foreach (Control ctrl in boundControls)
                {
                    if (ctrl.Tag is IFieldDefinition)
                    {
                        switch (ctrl)
                        {
                            case CheckBox checkBox:

                                // Each continue skips the TextChanged hook below, so check boxes,
                                // combo boxes and date pickers get only what their own case sets.
                                continue;
                            case ComboBox comboBox:
                                comboBox.SelectedIndexChanged += FieldDefinitionControl_SelectedIndexChanged;
                                switch (comboBox.Tag)
                                {
                                    case FixedTextFieldDefinition fixedFieldDefinition:
                                        // A definition without a maximum gives 0, which for these
                                        // WinForms controls means no explicit limit.
                                        comboBox.MaxLength = fixedFieldDefinition.MaximumLength ?? 0;
                                        break;
                                    case CustomTextFieldDefinition customFieldDefinition:
                                        comboBox.MaxLength = customFieldDefinition.MaximumLength ?? 0;
                                        break;
                                }
                                continue;
                            case NullableDateTimePicker datePicker:
                                datePicker.NullableValueChanged += DatePicker_ValueChanged;
                                continue;
                        }

                        // Reached by text boxes, masked boxes, numeric controls and any other
                        // tagged control type.
                        ctrl.TextChanged += Control_TextChanged;

                        switch (ctrl)
                        {
                            // Masked boxes get no MaxLength from the definition; only plain text
                            // boxes do.
                            case MaskedTextBox maskedTextBox:
                                maskedTextBox.TypeValidationCompleted += MaskedTextBox_TypeValidationCompleted;
                                break;
                            case TextBox textBox:
                                {
                                    switch (textBox.Tag)
                                    {
                                        case FixedTextFieldDefinition fixedFieldDefinition:
                                            textBox.MaxLength = fixedFieldDefinition.MaximumLength ?? 0;
                                            break;
                                        case CustomTextFieldDefinition customFieldDefinition:
                                            textBox.MaxLength = customFieldDefinition.MaximumLength ?? 0;
                                            break;
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a masked box checks its text against its type. Empty input is allowed. Only
        /// typed input that fails to parse is flagged, and only time fields get an error message.
        /// </summary>
        private void MaskedTextBox_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            MaskedTextBox ctrl = (MaskedTextBox)sender;
            ClearErrorProvider(ctrl);

            // Text is read once without literals to see whether anything was typed. An empty time
            // mask with a colon would still give ":" with literals included. The format is then
            // set back, because Control_TextChanged stores Text with literals in the time value.
            ctrl.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            var isEmpty = ctrl.Text.Length == 0;
            ctrl.TextMaskFormat = MaskFormat.IncludeLiterals;

            if (!e.IsValidInput && !isEmpty)
            {
                // For time fields SetFormErrorProvider replaces this padding with 20. It therefore
                // stays only for other tagged types, which get no error set here.
                errorProvider.SetIconPadding(ctrl, 23);
                if (ctrl.Tag is CustomTimeFieldDefinition) SetFormErrorProvider(ctrl, Settings.Default.invalidValue);

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Binds each custom control to the visit's value object for its definition, found by
        /// FieldDefinitionId. Controls that already have a binding are skipped, so a rebuild after
        /// a type change does not bind them twice. A control of the wrong kind for its definition
        /// is skipped too.
        /// </summary>
        private void ApplyDataBindings()
        {
            List<Control> allControls = AllControls.GetAllControls(tabControlDetails).Where(c => c.Tag != null).ToList();

            foreach (var control in allControls)
            {
                if (control.DataBindings.Count > 0)
                    continue;

                switch (control.Tag)
                {
                    case CustomBooleanFieldDefinition booleanDefinition:
                        var checkbox = control as CheckBox;
                        if (checkbox == null)
                            continue;
                        // formattingEnabled is false here and for text and time boxes, and true
                        // for dates, numbers and lists. Numeric values bind to the control's Text
                        // through ValueString.
                        checkbox.DataBindings.Add(new Binding("Checked", _visit.CustomBooleanValues.FirstOrDefault(b => b.FieldDefinitionId == booleanDefinition.Id), "Value", false));
                        break;
                    case CustomDateFieldDefinition dateDefinition:
                        var dateControl = control as NullableDateTimePicker;
                        if (dateControl == null)
                            continue;
                        dateControl.DataBindings.Add(new Binding("NullableValue", _visit.CustomDateValues.FirstOrDefault(d => d.FieldDefinitionId == dateDefinition.Id), "Value", true));
                        break;
                    case CustomDateTimeFieldDefinition dateTimeDefinition:
                        var dateTimeControl = control as NullableDateTimePicker;
                        if (dateTimeControl == null)
                            continue;
                        dateTimeControl.DataBindings.Add(new Binding("NullableValue", _visit.CustomDateTimeValues.FirstOrDefault(d => d.FieldDefinitionId == dateTimeDefinition.Id), "Value", true));
                        break;
                    case CustomNumericFieldDefinition numericDefinition:
                        var numericControl = control as NumericUpDown;
                        if (numericControl == null)
                            continue;
                        numericControl.DataBindings.Add(new Binding("Text", _visit.CustomNumericValues.FirstOrDefault(n => n.FieldDefinitionId == numericDefinition.Id), "ValueString", true));
                        break;
                    case CustomListFieldDefinition listDefinition:
                        var listControl = control as ComboBox;
                        if (listControl == null)
                            continue;
                        // The list takes its options from the definition. It shows their
                        // Description and exposes their Id through SelectedValue.
                        listControl.Invalidate();
                        listControl.DataSource = listDefinition.ListOptions;
                        listControl.DisplayMember = "Description";
                        listControl.ValueMember = "Id";

                        var listValue = _visit.CustomListValues.FirstOrDefault(l => l.FieldDefinitionId == listDefinition.Id);
                        // A value with no selection is set to -1 before binding, so SelectedValue
                        // receives -1 instead of null. Unless an option has Id -1, nothing is
                        // selected.
                        if (listValue != null && !listValue.Value.HasValue)
                        {
                            listValue.Value = -1;
                        }

                        listControl.DataBindings.Add(new Binding("SelectedValue", _visit.CustomListValues.FirstOrDefault(l => l.FieldDefinitionId == listDefinition.Id), "Value", true));
                        break;
                    case CustomTextFieldDefinition textDefinition:
                        var textControl = control as TextBox;
                        if (textControl == null)
                            continue;
                        textControl.DataBindings.Add(new Binding("Text", _visit.CustomTextValues.FirstOrDefault(t => t.FieldDefinitionId == textDefinition.Id), "Value", false));
                        break;
                    case CustomTimeFieldDefinition timeDefinition:
                        var timeControl = control as MaskedTextBox;
                        timeControl?.DataBindings.Add(new Binding("Text", _visit.CustomTimeValues.FirstOrDefault(t => t.FieldDefinitionId == timeDefinition.Id), "Value", false));
                        break;
                }
            }

            // ShouldPropertyChangeTrigger is switched on for every value object only after all
            // bindings have been added.
            _visit.CustomBooleanValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomDateTimeValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomDateValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomListValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomNumericValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomTextValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
            _visit.CustomTimeValues.ForEach(x => x.ShouldPropertyChangeTrigger = true);
        }

        /// <summary>
        /// Locks what the user may not change. If the visit is not Editable, or its hosts do not
        /// include the current host, the fixed fields and every tagged custom control are disabled.
        /// Then each fixed field is disabled on its own when its wrapper is marked not Editable; a
        /// missing site, building or room id leaves that combo alone.
        /// </summary>
        private void CheckEditableStatus()
        {
            if (!_visit.Editable || !_visit.Hosts.HostList.Contains((int)_host.Id))
            {
                textBoxSubject.Enabled = false;
                textBoxNotes.Enabled = false;
                comboBoxSite.Enabled = false;
                comboBoxRoom.Enabled = false;
                comboBoxBuilding.Enabled = false;

                var controls = AllControls.GetAllControls(tabControlDetails).Where(c => c.Tag != null).ToList();

                foreach (var control in controls)
                {
                    control.Enabled = false;
                }
            }

            if (!_visit.Description.Editable)
            {
                textBoxSubject.Enabled = false;
            }
            if (!_visit.Comments.Editable)
            {
                textBoxNotes.Enabled = false;
            }
            if (_visit.BuildingId.HasValue && !_visit.BuildingId.Value.Editable)
            {
                comboBoxBuilding.Enabled = false;
            }
            if (_visit.SiteId.HasValue && !_visit.SiteId.Value.Editable)
            {
                comboBoxSite.Enabled = false;
            }
            if (_visit.RoomId.HasValue && !_visit.RoomId.Value.Editable)
            {
                comboBoxRoom.Enabled = false;
            }
        }

        /// <summary>
        /// Marks a control as failing: error icon and message, red background, IsValid set to false
        /// on its definition (which the tab colouring in ValidateForm reads), and one entry in
        /// _controlsWithErrors. Time fields get wider icon padding, 20 instead of 5.
        /// </summary>
        private void SetFormErrorProvider(Control control, string message)
        {
            errorProvider.SetIconPadding(control, 5);

            if (control.Tag is CustomTimeFieldDefinition)
            {
                errorProvider.SetIconPadding(control, 20);
            }

            errorProvider.SetError(control, message);
            control.BackColor = _errorColor;

            if (control.Tag is IFieldDefinition definition) definition.IsValid = false;

            if (!_controlsWithErrors.Contains(control))
            {
                _controlsWithErrors.Add(control);
            }
        }

        /// <summary>
        /// Sets the properties of the current visit for all non-custom fields
        /// </summary>
        private void SetVisitProperties()
        {
            // Copies the controls into _visit just before server validation. An empty or
            // whitespace-only note is stored as null; the subject is stored as typed.
            log.Debug("Create a new visit...");
            _visit.Description.Value = textBoxSubject.Text;
            _visit.Comments.Value = string.IsNullOrWhiteSpace(textBoxNotes.Text) ? null : textBoxNotes.Text;

            // Start and end are each read in their own time zone, and the end may use a different
            // zone than the start. The visit's Timezone records only the start zone.
            var appointmentEndTimeZone = _appointment.EndTimeZone;
            var appointmentStartTimeZone = _appointment.StartTimeZone;
            var appointmentStartInStartTimeZone = _appointment.StartInStartTimeZone;
            var appointmentEndInEndTimeZone = _appointment.EndInEndTimeZone;

            var startTimeZone = TimeZoneInfo.FindSystemTimeZoneById(appointmentStartTimeZone.ID);
            var endTimeZone = TimeZoneInfo.FindSystemTimeZoneById(appointmentEndTimeZone.ID);

            // The offset is the zone's offset at the wall-clock time, daylight saving included.
            // For example, 10:00 on a July day in "W. Europe Standard Time" (base +01:00) gives
            // 10:00 +02:00. FindSystemTimeZoneById throws if the Outlook zone ID is not a Windows
            // zone id.
            var localStart = new DateTimeOffset(appointmentStartInStartTimeZone.Year, appointmentStartInStartTimeZone.Month, appointmentStartInStartTimeZone.Day, appointmentStartInStartTimeZone.Hour, appointmentStartInStartTimeZone.Minute, appointmentStartInStartTimeZone.Second, startTimeZone.GetUtcOffset(appointmentStartInStartTimeZone));
            var localEnd = new DateTimeOffset(appointmentEndInEndTimeZone.Year, appointmentEndInEndTimeZone.Month, appointmentEndInEndTimeZone.Day, appointmentEndInEndTimeZone.Hour, appointmentEndInEndTimeZone.Minute, appointmentEndInEndTimeZone.Second, endTimeZone.GetUtcOffset(appointmentEndInEndTimeZone));

            _visit.StartDateTime = new EditableDateTimeType { DateTimeOffset = localStart };
            _visit.EndDateTime = new EditableDateTimeType { DateTimeOffset = localEnd };
            _visit.Timezone = new EditableTimeZoneType { WindowsTzId = startTimeZone.Id };

            // Each location id comes from the combo's selected item, and is set to null when
            // nothing is selected. Clearing a selection therefore also removes it from the visit.
            if (comboBoxBuilding.SelectedIndex != -1)
            {
                _visit.BuildingId = new EditableIntegerType { Value = ((Building)comboBoxBuilding.SelectedItem).Id };
            }
            else
            {
                _visit.BuildingId = null;
            }
            if (comboBoxSite.SelectedIndex != -1)
            {
                _visit.SiteId = new EditableIntegerType { Value = ((Site)comboBoxSite.SelectedItem).Id };
            }
            else
            {
                _visit.SiteId = null;
            }
            if (comboBoxRoom.SelectedIndex != -1)
            {
                _visit.RoomId = new EditableIntegerType { Value = ((Room)comboBoxRoom.SelectedItem).Id };
            }
            else
            {
                _visit.RoomId = null;
            }
            // The type is overwritten only when one is selected. With none selected, the visit
            // keeps its earlier type.
            if (comboBoxVisitTypes.SelectedIndex != -1)
            {
                _visit.TypeId = new EditableIntegerType
                {
                    Value = ((VisitType)comboBoxVisitTypes.SelectedItem).Id.Value
                };
            }

            log.Debug($"Visitors used: {string.Join(",", _visitors)}");
            if (Globals.ThisAddIn.AppointmentVisitorsList.ContainsKey(_appointment.GlobalAppointmentID))
                log.Debug($"Visitors used (global): {string.Join(",", Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID])}");

            var listboxvisitors = new List<string>();
            foreach (var item in listBoxParticipants.Items)
            {
                listboxvisitors.Add(item.ToString());
            }
            log.Debug("listBoxParticipants: " + string.Join(", ", listboxvisitors));

            // Only visitors with a server Id are added, each once as judged by VisitVisitor
            // equality. Visitors without an Id are the ones ValidateForm reports, and Save stays
            // disabled while any is listed.
            foreach (Visitor visitor in _visitors.Where(visitor => visitor.Id.HasValue))
            {
                var assocVisitor = new VisitVisitor { Id = visitor.Id.Value };
                if (!_visit.Visitors.VisitorList.Contains(assocVisitor))
                {
                    _visit.Visitors.VisitorList.Add(assocVisitor);
                }
            }

            // Fallback when no visitor had an Id: the list box items are scanned the same way. If
            // that also finds none, the visit is still sent and only an error is logged.
            if (_visit.Visitors.VisitorList.Count == 0)
            {
                listboxvisitors = new List<string>();
                foreach (var item in listBoxParticipants.Items)
                {
                    listboxvisitors.Add(item.ToString());
                }
                log.Error($@"No visitors set to visit...  Trying to use the ones in the participants listbox ({string.Join(", ", listboxvisitors)})");

                log.Error($"Visitors used: {string.Join(",", _visitors)}");
                if (Globals.ThisAddIn.AppointmentVisitorsList.ContainsKey(_appointment.GlobalAppointmentID))
                    log.Error($"Visitors used (global): {string.Join(",", Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID])}");

                foreach (var item in listBoxParticipants.Items)
                {
                    if (((Visitor)item).Id.HasValue)
                    {
                        var assocVisitor = new VisitVisitor { Id = ((Visitor)item).Id.Value };
                        if (!_visit.Visitors.VisitorList.Contains(assocVisitor))
                        {
                            _visit.Visitors.VisitorList.Add(assocVisitor);
                        }
                    }
                }

                if (_visit.Visitors.VisitorList.Count == 0)
                {
                    // Desperate, no visitors...
                    log.Error(@"Still no visitors attached to visit...  Visit creation will fail!");
                }
            }

            log.Debug($"New visit composed: {_visit}");
        }

        /// <summary>
        /// Clears the icon message and restores the white background. It leaves _controlsWithErrors
        /// and the definition's IsValid unchanged; ClearValidationErrors and ValidateControl deal
        /// with those.
        /// </summary>
        public void ClearErrorProvider(Control control)
        {
            errorProvider.SetError(control, "");
            control.BackColor = _noErrorColor;
        }

        /// <summary>
        /// Records the colour and repaints the tab control, since header colours are applied only
        /// in TabControlDetails_DrawItem.
        /// </summary>
        private void SetTabHeader(TabPage page, Color color)
        {
            _tabColors[page] = color;
            tabControlDetails.Invalidate();
        }

        #endregion InitialFill

        #region Events

        /// <summary>
        /// Tab headers are owner-drawn in the colour stored in _tabColors. Until every tab has been
        /// drawn once, the right edge of the rightmost header is tracked. _drawnTabCount is never reset,
        /// so the edge is measured only once.
        /// </summary>
        private void TabControlDetails_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Form width depends on the last tab area
            // Compute the tab area width when all tabpages have been drawn
            _nrOfTabpages = tabControlDetails.TabPages.Count;
            // Keeps the bounds of the header with the largest X seen so far. Example: three
            // 58-pixel headers at X 2, 60 and 118 end with _xValue 118 and _tabHeadersRight 176.
            if (_drawnTabCount < _nrOfTabpages)
            {
                if (e.Bounds.X > _xValue)
                {
                    _tabHeadersRight = e.Bounds.X + e.Bounds.Width;
                    _xValue = e.Bounds.X;
                }

                _drawnTabCount++;
            }

            // Once every header has been counted, each draw fills the strip to the right of the
            // headers with white, starting 5 pixels past the last one. For a 710-pixel tab control
            // and an edge of 176, the strip is 710 - 176 - 1 = 533 pixels wide.
            if (_drawnTabCount == _nrOfTabpages)
            {
                Brush br = new SolidBrush(_noErrorColor);
                TabControl tc = (TabControl)sender;
                Rectangle r = new Rectangle(_tabHeadersRight + 5, e.Bounds.Top, tc.Width - _tabHeadersRight - 1, e.Bounds.Height - 2);
                e.Graphics.FillRectangle(br, r);
            }

            // SetCustomValues and ValidateForm set each page's colour through SetTabHeader. A page
            // drawn before that (Mono paints while the pages are being added) gets the header colour.
            var brush = new SolidBrush(_tabColors.TryGetValue(tabControlDetails.TabPages[e.Index], out var tabColor) ? tabColor : _tabPageHeaderColor);
            e.Graphics.FillRectangle(brush, e.Bounds);
            // The text is padded with a space on each side and centred in the header, one pixel
            // below exact centre.
            var tabText = " " + tabControlDetails.TabPages[e.Index].Text + " ";
            var sizeF = e.Graphics.MeasureString(tabText, e.Font);
            e.Graphics.DrawString(tabText, e.Font, Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sizeF.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sizeF.Height) / 2 + 1);

            // The outline starts two pixels below the header top and is two pixels shorter than
            // the header.
            var rect = e.Bounds;
            rect.Offset(0, 1);
            rect.Inflate(0, -1);
            e.Graphics.DrawRectangle(Pens.DarkGray, rect);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Validates on every change, including the subject assignment at the end of Load.
        /// </summary>
        private void TextBoxSubject_TextChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            ValidateForm();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A click on a participant opens a VisitorForm for that visitor and the appointment.
        /// Afterwards the list is repainted and the selection removed, so clicking the same entry
        /// again raises the event again. Save is then blocked or revalidated depending on whether
        /// every visitor now has an Id.
        /// </summary>
        private void ListBoxParticipants_SelectedIndexChanged(object sender, EventArgs e)
        {
            Visitor visitor = (Visitor)listBoxParticipants.SelectedItem;

            if (visitor != null)
            {
                log.Debug($"Visitor selected: {visitor}");
                Cursor.Current = Cursors.WaitCursor;

                using (var visitorForm = new VisitorForm(visitor, ref _appointment))
                {
                    visitorForm.Opacity = 0;
                    visitorForm.ShowDialog();
                    Cursor.Current = Cursors.Default;
                    // Only the local variable takes the visitor from the dialog; the log lines
                    // below use it.
                    visitor = visitorForm._visitor;
                }
                log.Debug($"Visitor updated to: {visitor}");

                // Update the listbox to reflect the changes
                log.Debug("refresh listBoxPartiticpants and clear selected");
                listBoxParticipants.Refresh();
                // Mono moves the position of the bound list to the first item on the first clear,
                // which selects it again without opening its form; the second clear leaves none selected.
                listBoxParticipants.SelectedIndexChanged -= ListBoxParticipants_SelectedIndexChanged;
                listBoxParticipants.ClearSelected();
                listBoxParticipants.ClearSelected();
                listBoxParticipants.SelectedIndexChanged += ListBoxParticipants_SelectedIndexChanged;

                var listboxvisitors = new List<string>();
                foreach (var item in listBoxParticipants.Items)
                {
                    listboxvisitors.Add(item.ToString());
                }
                log.Debug("listBoxParticipants: " + string.Join(", ", listboxvisitors));

                // Without debug logging, the same details are still written at Info level, so the
                // visitor state after each edit is always logged.
                if (!log.IsDebugEnabled)
                {
                    log.Info($"GlobalAppointmentID: {_appointment.GlobalAppointmentID}");
                    log.Info($"Visitor updated to: {visitor}");
                    log.Info($"visitors: {string.Join(", ", _visitors)}");
                    if (Globals.ThisAddIn.AppointmentVisitorsList.ContainsKey(_appointment.GlobalAppointmentID))
                        log.Info($"Global visitors: {string.Join(", ", Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID])}");

                    listboxvisitors = new List<string>();
                    foreach (var item in listBoxParticipants.Items)
                    {
                        listboxvisitors.Add(item.ToString());
                    }
                    log.Info("listBoxParticipants: " + string.Join(", ", listboxvisitors));
                }

                // An empty list skips both branches and leaves the error icon and Save as they
                // were. Otherwise, any visitor still lacking an Id shows the participants error
                // and disables Save. When all have one, the error is cleared and a full
                // ValidateForm decides.
                if (listBoxParticipants.Items.Count > 0)
                {
                    if (listBoxParticipants.Items.Cast<Visitor>().Any(v => !v.Id.HasValue))
                    {
                        errorProvider.SetError(labelParticipants, _pleaseMakeSure);
                        buttonApply.Enabled = false;
                    }
                    else
                    {
                        errorProvider.SetError(labelParticipants, "");
                        ValidateForm();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the visit's date values in step with the pickers, then revalidates. For a date
        /// field, every other picker tagged with the same definition gets the new value, and then
        /// ValueString and Value are stored. For a date-time field only ValueString is updated
        /// here.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");

            if (sender is DateTimePicker datePicker)
            {
                var value = "";
                switch (datePicker.Tag)
                {
                    case CustomDateFieldDefinition definition:
                        value = ((NullableDateTimePicker)sender).NullableValue?.ToString();
                        var dateFieldValue = _visit.CustomDateValues.FirstOrDefault(x => datePicker.Tag != null && x.FieldDefinitionId == definition.Id);
                        if (dateFieldValue != null)
                        {
                            // Update all controls with that definition
                            var pickers = AllControls.GetAllControls(this).OfType<NullableDateTimePicker>();
                            foreach (var picker in pickers)
                            {
                                if (picker == sender || !Equals(picker.Tag, datePicker.Tag))
                                    continue;
                                picker.NullableValue = ((NullableDateTimePicker)sender).NullableValue;
                            }

                            // ValueString holds the picker value's default string form, or null
                            // when the picker is cleared.
                            dateFieldValue.ValueString = value;
                            dateFieldValue.Value = ((NullableDateTimePicker)sender).NullableValue != null ? ((NullableDateTimePicker)sender).NullableValue : null;
                        }
                        break;
                    case CustomDateTimeFieldDefinition definition:
                        value = ((NullableDateTimePicker)sender).NullableValue?.ToString();
                        var dateTimeFieldValue = _visit.CustomDateTimeValues.FirstOrDefault(x => datePicker.Tag != null && x.FieldDefinitionId == definition.Id);
                        if (dateTimeFieldValue != null)
                        {
                            dateTimeFieldValue.ValueString = value;
                        }

                        break;
                }

                ValidateForm();
            }
        }

        /// <summary>
        /// Computes an entry's height from the same rectangles the drawing uses. Example with
        /// 13-pixel text lines: name 13, phone row 2 + max(16, 13) = 18, link 2 + 13 = 15, so the
        /// text stack is 4 + 13 + 18 + 15 + 4 = 54. That is below the avatar's 4 + 48 + 4 = 56, so
        /// the entry is 56 high. A name that wraps over several lines makes it taller.
        /// </summary>
        private void ListBoxParticipants_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Fetch the visitor
            var visitor = (Visitor)listBoxParticipants.Items[e.Index];

            // Create rectangles for measuring purposes only
            CreateRectangles(visitor, e.Graphics, out var _, out var nameRec, out var phoneIconRec, out var phoneRec, out var linkRec);
            var nameHeight = nameRec.Height;
            var phoneRowHeight = 0;
            if (!String.IsNullOrEmpty(visitor.Phone))
            {
                phoneRowHeight = space + (phoneIconRec.Height > phoneRec.Height ? phoneIconRec.Height : phoneRec.Height);
            }

            var linkHeight = space + linkRec.Height;

            var picWithBorder = margin + picMaxPixels + margin;
            var textWithBorder = margin + nameHeight + phoneRowHeight + linkHeight + margin;

            e.ItemHeight = textWithBorder > picWithBorder ? textWithBorder : picWithBorder;

        }

        /// <summary>
        /// Sizes every part of an entry at 0,0; the callers move them into place. Text rectangles
        /// are maxWidth - 4 wide and as tall as the text wrapped at maxWidth. Example: a 335-pixel
        /// list box gives maxWidth 335 - 4 - 54 - 4 - 2 - 16 = 255, and text rectangles 251 wide.
        /// </summary>
        private void CreateRectangles(Visitor visitor, Graphics graphics, out Rectangle avatarRec, out Rectangle nameRec, out Rectangle phoneIconRec, out Rectangle phoneRec, out Rectangle linkRec)
        {
            var maxWidth = listBoxParticipants.Width - 4 - textX - margin - space - 16;

            avatarRec = CreateAvatarRec(0, 0);

            var name = CreateVisitorName(visitor);
            nameRec = CreateTextRec(graphics, name, listBoxParticipants.Font, 0, 0, maxWidth);

            phoneRec = new Rectangle();
            phoneIconRec = new Rectangle();
            if (!string.IsNullOrEmpty(visitor.Phone))
            {
                phoneIconRec = CreateIconRec(0, 0);
                phoneRec = CreateTextRec(graphics, visitor.Phone, listBoxParticipants.Font, 0, 0, maxWidth);
            }

            // The link text is _clickToEdit for visitors with an Id and _clickToAdd otherwise. The
            // underlined font is only needed for measuring and is disposed right after.
            var link = visitor.Id.HasValue ? _clickToEdit : _clickToAdd;
            var linkFont = new Font(listBoxParticipants.Font, FontStyle.Underline);
            linkRec = CreateTextRec(graphics, link, linkFont, 0, 0, maxWidth);
            linkFont.Dispose();
        }

        /// <summary>
        /// Paints one participant entry: background, avatar, name, an optional phone row and a link
        /// anchored at the bottom right. The guard skips drawing when the list is empty, where
        /// e.Index can be -1.
        /// </summary>
        private void ListBoxParticipants_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (listBoxParticipants != null
                && listBoxParticipants.Items != null
                && listBoxParticipants.Items.Count > 0)
            {
                // Text brush
                Brush br = Brushes.Black;

                // Fetch the visitor
                var visitor = (Visitor)listBoxParticipants.Items[e.Index];

                CreateRectangles(visitor, e.Graphics, out var avatarRec, out var nameRec, out var phoneIconRec, out var phoneRec, out var linkRec);

                // The avatar sits one margin in from the entry's top left. The name starts at
                // textX, level with the avatar's top.
                var yloc = e.Bounds.Y;
                // Locate avatar
                avatarRec.Location = new Point(e.Bounds.X + margin, yloc + margin);

                // Locate name
                nameRec.Location = new Point(textX, avatarRec.Y);
                // The phone row starts one gap below the name. Without a phone nothing is placed
                // there, and the link stays pinned to the bottom of the entry.
                yloc = nameRec.Y + nameRec.Height + space;

                if (!string.IsNullOrEmpty(visitor.Phone))
                {
                    // Locate phone icon
                    phoneIconRec.Location = new Point(textX, yloc);

                    // Locate phone
                    phoneRec.Location = new Point(phoneIconRec.X + phoneIconRec.Width + 2 * space, yloc);
                }

                // Locate link
                linkRec.Location = new Point(textX, e.Bounds.Y + e.Bounds.Height - linkRec.Height - margin);

                // The fill area is one pixel smaller than the bounds. Visitors without an Id,
                // which block Save, get the error colour.
                var area = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                if (!visitor.Id.HasValue)
                {
                    using (var errorBrush = new SolidBrush(_errorColor))
                        e.Graphics.FillRectangle(errorBrush, area);
                }
                else
                {
                    using (var controlBrush = new SolidBrush(SystemColors.Control))
                        e.Graphics.FillRectangle(controlBrush, area);
                }

                // The visitor's image is scaled into the 48-pixel avatar square.
                e.Graphics.DrawImage(visitor.Image, avatarRec);
                e.Graphics.DrawString(CreateVisitorName(visitor), listBoxParticipants.Font, br, nameRec);
                if (!string.IsNullOrEmpty(visitor.Phone))
                {
                    e.Graphics.DrawImage(Properties.Resources.phone, phoneIconRec);
                    e.Graphics.DrawString(visitor.Phone, listBoxParticipants.Font, br, phoneRec);
                }

                // Far alignment on both axes puts the link text at the bottom right of its
                // rectangle.
                var textFormat = new StringFormat
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Far
                };

                var link = visitor.Id.HasValue ? _clickToEdit : _clickToAdd;
                var linkFont = new Font(listBoxParticipants.Font, FontStyle.Underline);
                e.Graphics.DrawString(link, linkFont, Brushes.Blue, linkRec, textFormat);
                linkFont.Dispose();

                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Builds the display name from the first name, then the last name, second last name and "
        /// - " plus the company, skipping empty parts. Example: first "A", last "B", no second last
        /// name and company "C" give "A B - C".
        /// </summary>
        private string CreateVisitorName(Visitor visitor)
        {
            var name = new StringBuilder();
            name.Append(visitor.FirstName);

            if (!string.IsNullOrEmpty(visitor.LastName))
            {
                name.Append(" " + visitor.LastName);
            }
            if (!string.IsNullOrEmpty(visitor.SecondLastName))
            {
                name.Append(" " + visitor.SecondLastName);
            }
            if (!string.IsNullOrEmpty(visitor.Company?.Name))
            {
                name.Append(" - " + visitor.Company.Name);
            }

            return name.ToString();
        }

        /// <summary>
        /// Measures with wrapping at maxWidth. The height is truncated to whole pixels, and the
        /// width is always maxWidth - 4 whatever the text length.
        /// </summary>
        private static Rectangle CreateTextRec(Graphics graphics, string text, Font font, int x, int y, int maxWidth)
        {
            //Measuring text size
            SizeF textSize = graphics.MeasureString(text, font, maxWidth);
            Point textLocation = new Point(x, y);
            Size rectangleSize = new Size(maxWidth - 4, (int)textSize.Height);
            return new Rectangle(textLocation, rectangleSize);
        }

        private static Rectangle CreateIconRec(int xLoc, int yLoc)
        {
            Size picSize = new Size(smallPicPixels, smallPicPixels);
            Point picLocation = new Point(xLoc, yLoc);
            return new Rectangle(picLocation, picSize);
        }

        private static Rectangle CreateAvatarRec(int xLoc, int yLoc)
        {
            Point picLocation = new Point(xLoc, yLoc);
            Size picSize = new Size(picMaxPixels, picMaxPixels);
            return new Rectangle(picLocation, picSize);
        }

        /// <summary>
        /// Refills the building list for the chosen site. The site's own Buildings list is sorted
        /// in place by Description, nulls first, and then bound. Binding selects the first
        /// building, which raises the building handler and fills the rooms. With more than one
        /// building the selection is cleared so the user must choose; a single building stays
        /// selected.
        /// </summary>
        private void ComboBoxSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When a different site is selected, clear the buildings
            ClearComboBoxBuilding();

            if (comboBoxSite.SelectedIndex != -1)
            {
                List<Building> sortedBuildingList = ((Site)comboBoxSite.SelectedItem).Buildings;
                sortedBuildingList.Sort(delegate (Building x, Building y)
                {
                    if (x.Description == null && y.Description == null) return 0;
                    else if (x.Description == null) return -1;
                    else if (y.Description == null) return 1;
                    else return x.Description.CompareTo(y.Description);
                });
                comboBoxBuilding.DataSource = sortedBuildingList;

                if (comboBoxBuilding.Items.Count > 1)
                {
                    comboBoxBuilding.SelectedIndex = -1;
                }
            }
        }

        private void ComboBoxSite_TextChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            // A site combo whose text was erased also empties the building list, and through the
            // building handler the room list too.
            if (comboBoxSite.SelectedIndex == -1 && comboBoxSite.Text == string.Empty)
            {
                ClearComboBoxBuilding();
            }

            ValidateForm();
        }

        /// <summary>
        /// Deselects before unbinding. When a building was selected, this raises
        /// ComboBoxBuilding_SelectedIndexChanged, which clears the rooms in turn.
        /// </summary>
        private void ClearComboBoxBuilding()
        {
            comboBoxBuilding.SelectedIndex = -1;
            comboBoxBuilding.DataSource = null;
        }

        /// <summary>
        /// Same pattern one level down: clear the rooms, then bind the chosen building's Rooms list
        /// sorted in place. The automatic selection is cleared when there is more than one room.
        /// </summary>
        private void ComboBoxBuilding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When a different building is selected, clear the rooms
            ClearComboBoxRoom();

            if (comboBoxBuilding.SelectedIndex != -1)
            {
                List<Room> sortedRoomList = ((Building)comboBoxBuilding.SelectedItem).Rooms;
                sortedRoomList.Sort(delegate (Room x, Room y)
                {
                    if (x.Description == null && y.Description == null) return 0;
                    else if (x.Description == null) return -1;
                    else if (y.Description == null) return 1;
                    else return x.Description.CompareTo(y.Description);
                });
                comboBoxRoom.DataSource = sortedRoomList;

                if (comboBoxRoom.Items.Count > 1)
                {
                    comboBoxRoom.SelectedIndex = -1;
                }
            }
        }

        private void ComboBoxBuilding_TextChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            // Erased building text also empties the room list.
            if (comboBoxBuilding.SelectedIndex == -1 && comboBoxBuilding.Text == string.Empty)
            {
                ClearComboBoxRoom();
            }

            ValidateForm();
        }

        /// <summary>
        /// Deselects first and then drops the list, leaving the room combo empty.
        /// </summary>
        private void ClearComboBoxRoom()
        {
            comboBoxRoom.SelectedIndex = -1;
            comboBoxRoom.DataSource = null;
        }

        private void ComboBoxRoom_TextChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            ValidateForm();
        }

        /// <summary>
        /// Shared text handler for tagged controls. For time fields, the masked text with its
        /// literals is copied into the visit's time value; other fields rely on the bindings from
        /// ApplyDataBindings. Every change ends in ValidateForm.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");

            if (sender is MaskedTextBox ctrl && ctrl.Tag is CustomTimeFieldDefinition definition)
            {
                var fieldValue = _visit.CustomTimeValues.FirstOrDefault(x => ctrl.Tag != null && x.FieldDefinitionId == definition.Id);
                if (fieldValue != null)
                {
                    fieldValue.Value = ctrl.Text;
                }
            }
            ValidateForm();
        }

        /// <summary>
        /// Selection handler for tagged combo boxes. A time field shown as a combo stores its
        /// selected item as the time text, or null when the item is not a string. Every selection
        /// ends in ValidateForm.
        /// </summary>
        private void FieldDefinitionControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");

            if (sender is Control ctrl && ctrl.Tag is CustomTimeFieldDefinition definition)
            {
                var fieldValue = _visit.CustomTimeValues.FirstOrDefault(x => definition != null && x.FieldDefinitionId == definition.Id);
                if (fieldValue != null)
                {
                    fieldValue.Value = (ctrl as ComboBox).SelectedItem as string;
                }
            }
            ValidateForm();
        }

        /// <summary>
        /// Validate form
        /// </summary>
        /// <returns>true is valid, else false</returns>
        private bool ValidateForm()
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            var isValid = true;

            // A fixed location combo is invalid only when it has items, nothing is selected and
            // text was typed, that is, a value not in the list. An empty combo passes here;
            // ValidateControl flags it later if its definition is mandatory.
            ClearErrorProvider(comboBoxBuilding);
            if (comboBoxBuilding.Items.Count > 0 && comboBoxBuilding.SelectedIndex == -1 && !string.IsNullOrEmpty(comboBoxBuilding.Text))
            {
                SetFormErrorProvider(comboBoxBuilding, _invalidValue);
                isValid = false;
            }
            ClearErrorProvider(comboBoxRoom);
            if (comboBoxRoom.Items.Count > 0 && comboBoxRoom.SelectedIndex == -1 && !string.IsNullOrEmpty(comboBoxRoom.Text))
            {
                SetFormErrorProvider(comboBoxRoom, _invalidValue);
                isValid = false;
            }
            ClearErrorProvider(comboBoxSite);
            if (comboBoxSite.Items.Count > 0 && comboBoxSite.SelectedIndex == -1 && !string.IsNullOrEmpty(comboBoxSite.Text))
            {
                SetFormErrorProvider(comboBoxSite, _invalidValue);
                isValid = false;
            }

            // A visit type must be chosen, even while its combo is hidden.
            ClearErrorProvider(comboBoxVisitTypes);
            if (comboBoxVisitTypes.SelectedIndex == -1)
            {
                SetFormErrorProvider(comboBoxVisitTypes, _invalidValue);
                isValid = false;
            }

            // The participants error is placed on the label, not on the list box. Any visitor
            // without an Id makes the form invalid.
            ClearErrorProvider(listBoxParticipants);
            if (listBoxParticipants.Items.Count > 0)
            {
                if (listBoxParticipants.Items.Cast<Visitor>().Any(visitor => !visitor.Id.HasValue))
                {
                    errorProvider.SetError(labelParticipants, _pleaseMakeSure);
                    isValid = false;
                }
            }

            // Do not check for editable state
            IEnumerable<Control> boundControls = AllControls.GetAllControls(this).Where(c => c.Tag != null);
            // Every tagged control in the form is checked, disabled ones included. ValidateControl
            // first clears earlier marks, including those from server failures, which is why the
            // server failures are applied again next.
            foreach (var ctrl in boundControls)
            {
                ValidateControl(ctrl, ref isValid);
            }

            // Set field validation errors
            if (_fieldValidationFailures.Any())
            {
                // Server failures from the last Save are put back after the local checks cleared
                // them. While the list is not empty, this runs on every validation.
                HandleFieldValidationErrors();
            }

            // Mark tabs as valid/errorness
            foreach (TabPage tabPage in tabControlDetails.TabPages)
            {
                // Each page's Tag holds its group id. A page starts white and turns red only when
                // the form is invalid and the page holds a mandatory field of that group whose
                // definition is marked invalid. A failure on a non-mandatory field marks its
                // control but not its tab.
                var groupId = (int)tabPage.Tag;

                SetTabHeader(tabPage, Color.White);

                if (!isValid)
                {
                    var controlsWithError = AllControls.GetAllControls(tabPage).Where(c => c.Tag is IFieldDefinition definition && definition.FieldGroupId == groupId && definition.Mandatory && definition.IsValid == false);
                    if (controlsWithError.Any())
                    {
                        if (tabPage.Tag != null)
                        {
                            if ((int)tabPage.Tag == ((IFieldDefinition)controlsWithError.First().Tag).FieldGroupId)
                            {
                                SetTabHeader(tabPage, _errorColor);
                            }
                        }
                    }
                }
            }

            // The result also drives Save, which is enabled exactly when every check passed.
            return buttonApply.Enabled = isValid;
        }

        /// <summary>
        /// Checks one control. Earlier marks are always cleared first. A mandatory definition is
        /// then reset to valid and checked by control kind: a check box must be ticked, a date
        /// picker must hold a value, a masked box must have its mask complete, and any other
        /// control needs non-empty Text. A failure sets the required-field message with the
        /// definition's description and clears isValid, which is never set back to true here.
        /// </summary>
        private void ValidateControl(Control ctrl, ref bool isValid)
        {
            ClearValidationErrors(ctrl);
            var definition = ctrl.Tag as IFieldDefinition;
            if (definition != null && definition.Mandatory)
            {
                definition.IsValid = true;
                switch (ctrl)
                {
                    case CheckBox checkBox:
                        if (!checkBox.Checked)
                        {
                            SetFormErrorProvider(checkBox, string.Format(Settings.Default.requiredField, definition.Description));
                            isValid = false;
                        }
                        break;
                    case NullableDateTimePicker nullableDateTimePicker:
                        if (nullableDateTimePicker.NullableValue == null)
                        {
                            SetFormErrorProvider(ctrl, string.Format(Settings.Default.requiredField, definition.Description));
                            isValid = false;
                        }
                        break;
                    case MaskedTextBox maskTextBox:
                        if (!maskTextBox.MaskCompleted)
                        {
                            SetFormErrorProvider(ctrl, string.Format(Settings.Default.requiredField, definition.Description));
                            isValid = false;
                        }
                        break;
                    default:
                        {
                            if (string.IsNullOrEmpty(ctrl.Text))
                            {
                                SetFormErrorProvider(ctrl, string.Format(Settings.Default.requiredField, definition.Description));
                                isValid = false;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Finds the control by Name in _controlsWithErrors, clears its mark and drops it from the
        /// list. A control that is not marked is left untouched.
        /// </summary>
        private void ClearValidationErrors(object sender)
        {
            if (sender is Control ctrl)
            {
                var controlFound = _controlsWithErrors.FirstOrDefault(c => c.Name == ctrl.Name);
                if (controlFound != null)
                {
                    ClearErrorProvider(controlFound);
                    _controlsWithErrors.Remove(controlFound);
                }
            }
        }

        /// <summary>
        /// Revalidates whenever the form becomes active, for example after the VisitorForm dialog
        /// or a message box closes.
        /// </summary>
        private void PrileVelForm_Activated(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");
            ValidateForm();
        }

        /// <summary>
        /// Builds the ruleset dialog text. It has two heading lines from settings and a blank line,
        /// then one " - message" line for each ruleset failure and another blank line. It ends with
        /// the continue-anyway text when overruling is allowed, or the solution text when it is
        /// not.
        /// </summary>
        private static string BuildValidationMessage(ValidationFailures validationFailures)
        {
            var builder = new StringBuilder();
            builder.AppendLine(Settings.Default.thirdPartyRuleSetValidationFailureTextLine1);
            builder.AppendLine(Settings.Default.thirdPartyRuleSetValidationFailureTextLine2);
            builder.AppendLine("");
            foreach (var validationFailure in validationFailures.ValidationFailure.Where(f => f.FailureType == ValidationFailure.FailureTypeEnum.Ruleset))
            {
                builder.AppendLine(string.Format(" - {0}", validationFailure.Message));
            }
            builder.AppendLine("");
            if (validationFailures.OverRuleAllowed)
                builder.AppendLine(Settings.Default.continueAnyway);
            else
                builder.AppendLine(Settings.Default.thirdPartyRuleSetValidationFailureSolutionText);

            return builder.ToString();
        }

        /// <summary>
        /// Saves the visit. Without a connection, the form closes and the add-in is flagged for
        /// reload. Otherwise the controls are copied into _visit, the Id of a visit already stored
        /// on the appointment is kept, and the server validates it. Field failures mark controls
        /// and keep the dialog open, while ruleset failures show a message that may allow going on.
        /// Only when nothing blocks are the subject, location and serialized visit written to the
        /// appointment.
        /// </summary>
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodBase.GetCurrentMethod().Name}()");

            // preventClosing starts cleared. Only a field failure, or a ruleset failure that
            // cannot be overruled, sets it, and that keeps the dialog open at the end.
            preventClosing = false;

            if (!ApplicationSettings.Settings.ConnectionAvailable)
            {
                DialogHandler.ShowInformationMessage("Connection to prileVel not available", Settings.Default.connectionErrorMessage, Settings.Default.connectionErrorTitle, null);
                Globals.ThisAddIn.RequiresReload = true;
                Close();
            }
            else
            {
                var hasErrors = false;
                // Failures from an earlier Save are dropped before validating again.
                _fieldValidationFailures.Clear();

                SetVisitProperties(); // main properties of visit are updated

                // Check if this appointment item contains a visit
                Visit storedVisit = XmlHelper.Deserialize<Visit>(_appointment.UserProperties[ApplicationSettings.VISIT]?.Value);
                if (storedVisit != null)
                {
                    // Carries the stored Id onto the visit that is validated and saved.
                    _visit.Id = storedVisit.Id;
                }

                // Validate the visit
                var validationFailures = PrileVelRestClient.Instance.ValidateVisit(_visit);
                if (validationFailures != null)
                {
                    var fieldValidationFailures = validationFailures.ValidationFailure.Where(f => f.FailureType == ValidationFailure.FailureTypeEnum.Validation);
                    var ruleSetValidationFailures = validationFailures.ValidationFailure.Where(f => f.FailureType == ValidationFailure.FailureTypeEnum.Ruleset);

                    // Field failures are handled first, and ruleset failures are looked at only
                    // when there are none. ValidateForm then places the server messages on the
                    // matching controls.
                    if (fieldValidationFailures.Any())
                    {
                        preventClosing = true;
                        hasErrors = true;
                        _fieldValidationFailures.AddRange(fieldValidationFailures);
                        if (log.IsDebugEnabled) log.Debug($"#fieldValidationFailures: {_fieldValidationFailures.Count}");
                        ValidateForm();
                    }
                    else if (ruleSetValidationFailures.Any())
                    {
                        hasErrors = true;
                        var message = BuildValidationMessage(validationFailures);

                        // When overruling is allowed, Yes saves despite the rules. No skips the
                        // save but leaves preventClosing false, so the dialog still ends with OK.
                        if (validationFailures.OverRuleAllowed)
                        {
                            if (MessageBox.Show(message, "Visit rule exception", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                                hasErrors = true;
                            else
                                hasErrors = false;
                        }
                        else
                        {
                            // When overruling is not allowed, the message only informs, and the
                            // dialog stays open for changes.
                            MessageBox.Show(message, "Visit rule exception");
                            preventClosing = true;
                            hasErrors = true;
                        }
                    }
                }

                if (!hasErrors)
                {
                    // The subject is copied back to the appointment only on a save that passed.
                    _appointment.Subject = textBoxSubject.Text;

                    // A location is written only when the appointment has none. It is built as
                    // "Site - Building - Room" from the selected items' descriptions and stops at
                    // whatever is selected. Example: site "S" and building "B" without a room give
                    // "S - B", and no site gives an empty string.
                    if (string.IsNullOrWhiteSpace(_appointment.Location))
                    {
                        StringBuilder builder = new StringBuilder();
                        if (comboBoxSite.SelectedIndex != -1)
                        {
                            builder.Append(((Site)comboBoxSite.SelectedItem).Description);
                            if (comboBoxBuilding.SelectedIndex != -1)
                                builder.Append(" - " + ((Building)comboBoxBuilding.SelectedItem).Description);
                            if (comboBoxRoom.SelectedIndex != -1)
                                builder.Append(" - " + ((Room)comboBoxRoom.SelectedItem).Description);
                        }
                        _appointment.Location = builder.ToString();
                    }

                    // The VISIT text property is created on the first save and then holds the
                    // visit as XML; Load reads it back to choose between edit and create. SENDING
                    // is a yes/no property, set to true.
                    if (_appointment.UserProperties.Find(ApplicationSettings.VISIT, Type.Missing) == null)
                        _appointment.UserProperties.Add(ApplicationSettings.VISIT, OlUserPropertyType.olText, Type.Missing, Type.Missing);
                    _appointment.UserProperties[ApplicationSettings.VISIT].Value = XmlHelper.Serialize(_visit);

                    if (_appointment.UserProperties.Find(ApplicationSettings.SENDING, Type.Missing) == null)
                        _appointment.UserProperties.Add(ApplicationSettings.SENDING, OlUserPropertyType.olYesNo, Type.Missing, Type.Missing);
                    _appointment.UserProperties[ApplicationSettings.SENDING].Value = true;
                }

                // The dialog closes here, after the checks, and not through a DialogResult on the
                // button: Mono raises FormClosing as soon as that is set, before this handler runs.
                if (preventClosing)
                    preventClosing = false;
                else
                    DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Puts each server field failure on the first tagged control whose definition has the same
        /// FieldName. Failures with no matching control are counted. If any remain, an error dialog
        /// lists the field names of all failures, and OK there clicks Cancel.
        /// </summary>
        private void HandleFieldValidationErrors()
        {
            log.Debug($@"{MethodBase.GetCurrentMethod().Name} -> #fieldValidationFailures: {_fieldValidationFailures.Count}");
            if (_fieldValidationFailures.Any())
            {
                // List of all controls with a tag
                var allControls = AllControls.GetAllControls(this).Where(c => c.Tag != null).ToList();

                // Number of validation failures
                var unmatchedFailureCount = _fieldValidationFailures.Count();

                log.Debug($@"#validationFailures: {unmatchedFailureCount}");
                foreach (var f in _fieldValidationFailures)
                {
                    log.Debug($@"failure: {f}");
                }

                foreach (var failure in _fieldValidationFailures)
                {
                    var controlFound = allControls.FirstOrDefault(c => c.Tag is IFieldDefinition f && f.FieldName == failure.FieldName);
                    if (controlFound != null)
                    {
                        SetFormErrorProvider(controlFound, failure.Message);
                        --unmatchedFailureCount;
                    }
                }

                // Example: three failures with two matched to controls leave a count of 1, and the
                // dialog reads "1 errors found... (A, B, C)" with all three names.
                if (unmatchedFailureCount != 0)
                {
                    var failedFieldNames = new StringBuilder();
                    foreach (var failure in _fieldValidationFailures)
                    {
                        if (failedFieldNames.Length > 0) failedFieldNames.Append(", ");
                        failedFieldNames.Append(failure.FieldName);
                    }
                    if (DialogHandler.ShowPrileVelErrorMessage(unmatchedFailureCount + " errors found... (" + failedFieldNames + ")", Settings.Default.unexpectedException) == DialogResult.OK)
                    {
                        // buttonCancel carries DialogResult.Cancel, so the click asks the modal
                        // dialog to close. While preventClosing is set, that request is refused.
                        buttonCancel.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Cancels a close asked for while Save runs with preventClosing set (the Cancel of
        /// HandleFieldValidationErrors) and resets the flag; Save then closes the dialog itself when
        /// it ends.
        /// </summary>
        private void PrileVelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prevent closing when required
            e.Cancel = preventClosing;
            // The flag is reset after each check, so it blocks only a single close request.
            preventClosing = false;
        }

        /// <summary>
        /// Handles a visit type choice once _visit exists. An unset or zero type takes the
        /// selection's id; a type already set is kept. SetFieldDefinitions then rebuilds the custom
        /// tabs for the visit's type, and the combo is disabled so the type cannot be switched
        /// afterwards.
        /// </summary>
        private void ComboBoxVisitTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}()");

            // Binding the combo during Load can raise this before _visit is created; such calls
            // are ignored.
            if (_visit == null) return;

            if (comboBoxVisitTypes.SelectedIndex != -1)
            {
                if (!_visit.TypeId.HasValue || _visit.TypeId.Value.Value == 0)
                {
                    _visit.TypeId = new EditableIntegerType { Value = ((VisitType)comboBoxVisitTypes.SelectedItem).Id.Value };
                }
                SetFieldDefinitions();
                comboBoxVisitTypes.Enabled = false;
            }
            ValidateForm();
        }

        #endregion Events
    }
}
