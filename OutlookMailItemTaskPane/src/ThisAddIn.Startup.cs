using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Wrappers;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace OutlookMailItemTaskPane {
	public sealed partial class ThisAddIn : global::Microsoft.Office.Tools.Outlook.OutlookAddInBase {
        /// <summary>
        /// The logger is named after the declaring type, so log configuration can filter this
        /// add-in's entries by that name.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private List<Visitor> _visitorsList = new List<Visitor>();
        private Dictionary<string, List<Visitor>> _prileVelVisitorList = new Dictionary<string, List<Visitor>>();
        private readonly object _prileVelVisitorListLock = new object();
        private readonly Dictionary<Inspector, AppointmentItem> _appointmentsByInspector = new Dictionary<Inspector, AppointmentItem>();
        private readonly Dictionary<Inspector, InspectorWrapper> _inspectorWrappers = new Dictionary<Inspector, InspectorWrapper>();
        private readonly Dictionary<string, List<Visitor>> _appointmentVisitorList = new Dictionary<string, List<Visitor>>();
        // Outlook raises events only while their source objects are referenced.
        private Inspectors _inspectors;
        private Explorer _explorer;
        private Folder _deletedItemsFolder;
        private Inspector _currentInspector;
        private AppointmentItem _appointmentItem;
        private InspectorWrapper _inspectorWrapper;
        private Host _host;
        private bool _isPluginButtonVisible;
        private Folder _calendarFolder;
        private FolderWrapper _calendarFolderWrapper;
        private System.Windows.Forms.Timer _activationTimer;
        private TimerWrapper _eventTimerWrapper;
        private TimerWrapper _timezoneTimerWrapper;
        private TimerWrapper _subjectTimerWrapper;
        private TimerWrapper _cancelTimerWrapper;

        public bool RequiresReload { get; set; }


        /// <summary>
        /// Initialization runs before the Outlook events are hooked, so the handlers never see an
        /// uninitialized context.
        /// </summary>
        private void ThisAddIn_Startup(object sender, EventArgs e) {
            if (log.IsInfoEnabled) log.Info("------------------ Added new PrileVel Plugin --------------------");
            if (log.IsDebugEnabled) log.Debug("Starting PrileVel Add In...");
            this.ThisAddInInitialize();
            if (log.IsDebugEnabled) log.Debug("Added event log, areas of work, item actions, visitor types, ... to PrileVelContext.");
            // The REST client logs through the add-in logger, so its output goes to the same log.
            PrileVelRestClient.Instance.log = log;

            // Subscribing to ItemLoad means the hook also fires for items other than new mails.
            this.Application.ItemLoad += OutlookHooks.NewMailItemOpened;
            // Two handlers are attached to ItemSend, and both run on every send.
            this.Application.ItemSend += OutlookHooks.NewMailItemSend;
            this.Application.ItemSend += OutlookHooks.ItemSend;
        }

        /// <summary>
        /// Creates the timers and hooks the Outlook events first, so a failing start-up step leaves the
        /// add-in working; the server steps run only when it is reachable and loading was not stopped.
        /// </summary>
        private void ThisAddInInitialize() {
            GlobalErrorHandler.Ensure();
            Log4netComponent.InitLog4Net();
            try {
                _activationTimer = new System.Windows.Forms.Timer { Interval = 100 };
                _activationTimer.Tick += ActivationTimerTick;
                _eventTimerWrapper = new TimerWrapper(500);
                _eventTimerWrapper.Timer.Tick += EventTimerOnTick;
                _timezoneTimerWrapper = new TimerWrapper(500);
                _timezoneTimerWrapper.Timer.Tick += TimeZoneTimer_Tick;
                _subjectTimerWrapper = new TimerWrapper(500);
                _subjectTimerWrapper.Timer.Tick += SubjectTimerOnTick;
                _cancelTimerWrapper = new TimerWrapper(500);
                _cancelTimerWrapper.Timer.Tick += CancelTimer_Tick;

                this.Application.OptionsPagesAdd += Application_OptionsPageAdd;
                _inspectors = this.Application.Inspectors;
                _inspectors.NewInspector += Inspectors_NewInspector;
                var session = this.Application.GetNamespace("MAPI");
                _calendarFolderWrapper = new FolderWrapper { Folder = session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar) as Folder };
                _calendarFolder = _calendarFolderWrapper.Folder;
                _calendarFolderWrapper.Folder.BeforeItemMove += ThisAddIn_BeforeItemMove;
                _deletedItemsFolder = session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems) as Folder;
                _deletedItemsFolder.BeforeItemMove += ThisAddIn_BeforeItemMove;
                _explorer = this.Application.ActiveExplorer();
                if (_explorer != null) _explorer.BeforeFolderSwitch += ThisAddIn_BeforeFolderSwitch;

                EncryptPassword();
                CheckOptions();
                DetermineCultureInfo();
                // Without the server, the pane offers the reload, which loads from the server later.
                RequiresReload = !ApplicationSettings.Settings.ConnectionAvailable;
                if (!RequiresReload && Properties.Settings.Default.ContinueLoading) {
                    DetermineHostAddress();
                    if (Properties.Settings.Default.ContinueLoading) {
                        DetermineTranslations();
                        InitializeRuleSets();
                        PreloadExchangeUsers();
                        CheckForUpdate(PrileVelRestClient.Instance.GetSetupVersion());
                    }
                }
            } catch (System.Exception ex) {
                DialogHandler.ShowPrileVelErrorMessage($"{Properties.Settings.Default.unexpectedException}\r\n{Properties.Settings.Default.loadingFailed} {Properties.Settings.Default.messageCopiedToClipboard}", ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e) {
            //Note: Outlook no longer raises this event. If you have code that 
            //    must run when Outlook shuts down, see http://go.microsoft.com/fwlink/?LinkId=506785
        }
        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup() {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
        
        #endregion

        /// <summary>
        /// Load all text from Arbeitsbereich Textbausteine (TextPhrase.Value[] and TextPhrase.Code[]), and some other aliases from PRIME\Admin\Allgemein\Alias.
        /// 
        /// The textPhraseKeys or alias names must have the following format:
        /// 'welneTix_[KEY(s)]', whereby the keys are concatenated with '_'
        /// 
        /// Example:
        /// Alias 1:
        ///     Key: 'DATA PROTECT'
        ///     Value: 'Hiermit verpflichten Sie sich die in diesem Gebaeude befindlichen Kundendaten geheim zu halten!'
        /// 
        /// Alias 2:
        ///     Key: 'welneTix_open'
        ///     Value: 'Item opened...'
        /// </summary>
        /// <param name="welneTixTextPhrases">All Text Phrases from AWBTEXTBSP.</param>
        /// <param name="welneTixAliases">All already derived from PRIME, alias textes starting with 'welneTix_'.</param>
        private void LoadText(List<Text> welneTixTextPhrases, List<Text> welneTixAliases) {
            // Save loaded Arbeitsbereich Textbausteine.
            switch (MailItemHelper.MailItemConfig.Language) {
                // Each text falls back to a built-in German default when the phrase key is missing
                // from the loaded list.
                case "de":
                    PrileVelContext.Instance.ExchangeConnectionErrorTitle = welneTixTextPhrases.FirstOrDefault(t => t.Key == "exchangeConnectionErrorTitle")?.Value ?? "ACHTUNG!";
                    PrileVelContext.Instance.ThirdPartyRuleSetValidationFailureTextLine1 = welneTixTextPhrases.FirstOrDefault(t => t.Key == "thirdPartyRuleSetValidationFailureTextLine1")?.Value ?? "Ihr Mailserver unterstützt noch ein veraltetes TLS Protokoll.";
                    PrileVelContext.Instance.ThirdPartyRuleSetValidationFailureTextLine2 = welneTixTextPhrases.FirstOrDefault(t => t.Key == "thirdPartyRuleSetValidationFailureTextLine2")?.Value ?? "Es wird empfohlen das Protokoll auf 'TLS1.2' zu aktualisieren,\num die Verbindung mit dem Authentifikations-Server zu erlauben.";
                    PrileVelContext.Instance.ThirdPartyRuleSetValidationFailureSolutionText = welneTixTextPhrases.FirstOrDefault(t => t.Key == "thirdPartyRuleSetValidationFailureSolutionText")?.Value ?? "https://learn.microsoft.com/de-de/mem/intune/fundamentals/enroll-android-device#support-for-tls-versions-with-android";
                    PrileVelContext.Instance.ContinueAnyway = welneTixTextPhrases.FirstOrDefault(t => t.Key == "continueAnyway")?.Value ?? "Externen Termin trotzdem erstellen!";
                    PrileVelContext.Instance.ReloadDisabledPlugin = welneTixTextPhrases.FirstOrDefault(t => t.Key == "reloadDisabledPlugin")?.Value ?? "PRIME Addin erneut versuchen zu laden.";
                    PrileVelContext.Instance.ContactConflictMessage = welneTixTextPhrases.FirstOrDefault(t => t.Key == "localContactConflict")?.Value ?? "<Local-Kontakt> gefunden!";
                    PrileVelContext.Instance.ContactConflictSolution = welneTixTextPhrases.FirstOrDefault(t => t.Key == "localContactConflictSolution")?.Value ?? "Doppelte Kontakte führen zu Fehlalarmen. Versuchen sie Ihre Kontakte zu synchronisieren oder löschen sie den <Local-Kontakt>!";
                    break;
                // For English nothing is assigned, so the context keeps whatever values it already
                // holds.
                case "en":
                    break;
            }

            // Save loaded WelneTix specific aliases.
            // Warnings from manager setting - here the key is written in camelCase.
            var warning = welneTixAliases.FirstOrDefault(t => t.Key == "warning")?.Value;
            // The warning is stored only when it is not blank, keyed by the configured email data.
            // A blank warning leaves any earlier value in place.
            if(!string.IsNullOrWhiteSpace(warning))
                PrileVelContext.Instance.ManagerTextPhrases[MailItemHelper.MailItemConfig.EmailData] = warning;
        }

        /// <summary>
        /// Following steps are performed:
        /// 
        /// 1) Get Visitor Types from PRIME and initialize all Visitors with type 'Person'
        /// 2) Get all Companies for initialized Visitors from PRIME -> extracts ZipCode and City from PRIME Company
        /// 3) Get all related meetings of Visitor(s) and its areas of work
        /// 4) If in DEBUG save data for tests
        /// </summary>
        /// <param name="recipients">List of meetings recipients.</param>
        private void InitializeVisitorTypesAndCompanies(Recipients recipients) {
            if (log.IsInfoEnabled) log.Info("Get Visitor Types from PRIME and initializing all Visitors with to type 'Person'.");
            VisitorsHelper.GetVisitorTypesAndInitializeVisitors(recipients);

            if (log.IsInfoEnabled) log.Info("Enriching all Visitors with PRIME company data in background...");
            // A new dictionary is created on every call under the lock, so entries from an earlier
            // meeting never carry over.
            lock (_prileVelVisitorListLock) _prileVelVisitorList = new Dictionary<string, List<Visitor>>();
            foreach (var recipient in recipients.Cast<global::Microsoft.Office.Interop.Outlook.Recipient>()) {
                // The key is the recipient's email domain, not the full address. Recipients with
                // the same domain share one entry, and each later one resets it to an empty list.
                var recipientEmailDomain = MailItemHelper.GetRecipientEmailDomain(recipient);

                // This is written under the same lock as the reset above, so the replacement and
                // the per-key writes do not interleave.
                lock (_prileVelVisitorListLock) _prileVelVisitorList[recipientEmailDomain] = new List<Visitor>();

                // Only a visitor with an Id counts as known to the service. A matching email with
                // no Id is treated as not found.
                var knownVisitor = _visitorsList.FirstOrDefault(v => {
                    return v.Email.ToLower() == OutlookHelper.GetRecipientEmail(recipient).ToLower() &&
                           v.Id.HasValue;
                });

                if (knownVisitor != null) {
                    // The company data is requested at once, on this thread, for every recipient
                    // already known to the service, and the entry holds the visitor, so it is
                    // looked up again below instead of added.
                    if(log.IsInfoEnabled) log.Info($"PRIME already knows person '{knownVisitor.Email}' with companyId '{knownVisitor.ErpNo}'");
                    PrileVelRestClient.Instance.RequestCompanyData(knownVisitor);
                    lock (_prileVelVisitorListLock) _prileVelVisitorList[recipientEmailDomain].Add(knownVisitor);
                }
            }

            #region prilevel

            // Get company for added visitors if one was found in prilevel.
            log.Info($"Enriching all existing and added visitors with PRIME company data through PRIME Call (async)...");
            // The keys are copied with ToList before the loop. An entry that is still empty gets a
            // new visitor; one holding a known visitor is looked up again.
            foreach (var email in _prileVelVisitorList.Where(pair => pair.Value != null).Select(pair => pair.Key).ToList()) {
                try {
                    // Add new (non-existing) visitor to prime.
                    if (_prileVelVisitorList.ContainsKey(email) && _prileVelVisitorList[email].Count == 0) {
                        if (log.IsDebugEnabled) log.Debug($"Adding visitor with email '{email}' to prime!");
                        // A visitor is added only when a matching company is found. Without a
                        // company the address is logged and left out.
                        var company = OutlookHooks.FindBestMatchingCompany(email);
                        if (company != null) {
                            var visitor = PrileVelRestClient.Instance.AddVisitor(new Visitor { Email = email });
                            visitor.Company = company;
                            _visitorsList.Add(visitor);
                            _prileVelVisitorList[email].Add(visitor);
                        } else log.Warn($"No company found -> could not add visitor with email '{email}' to prime!");
                    } else {
                        var unknownVisitor = new Visitor { Email = email };
                        // The lookup runs on a thread-pool thread, so this method returns before
                        // the lists are refreshed. Code reading the lists right after this call
                        // may still see the old contents. The lists are changed back on this
                        // (the UI) thread, one lookup after the other, and a failure there is
                        // logged like one in this loop.
                        SynchronizationContext uiThread = SynchronizationContext.Current ?? new System.Windows.Forms.WindowsFormsSynchronizationContext();
                        ThreadPool.QueueUserWorkItem(x => {
                            // Get already known visitors from prilevel.
                            var visitors = PrileVelRestClient.Instance.GetVisitors(email);
                            // Their companies are looked up here too, so that no request holds up the UI thread.
                            visitors?.VisitorList?.ForEach(visitor => visitor.GetCompany());

                            uiThread.Post(y => {
                                try {
                                    if (visitors != null && visitors.VisitorList.Count > 0) {
                                        if(log.IsDebugEnabled) log.Debug($"{visitors.VisitorList.Count} visitors for email '{email}' found in prileVel!");
                                        // The list is cleared before it is refilled, so after a successful
                                        // lookup it holds only the records the service returned.
                                        _prileVelVisitorList[email].Clear();

                                        // Update known companies for visitors - replace initialized ones and remove ones with no company information.
                                        foreach (var visitor in visitors.VisitorList) {
                                            if (log.IsDebugEnabled) log.Debug($"Replace temporary added visitor with email '{visitor.Email}' in visitorList with prileVel visitor {visitor.Id}...");
                                            // The match ignores case through ToLower on both sides,
                                            // because addresses may differ only in case.
                                            var placeholderVisitor = _visitorsList.FirstOrDefault(i => i.Email.ToLower() == visitor.Email.ToLower());
                                            if (placeholderVisitor != null) {
                                                // The record is replaced at the same index, so the list
                                                // keeps its order and its length.
                                                var index = _visitorsList.IndexOf(placeholderVisitor);
                                                if(index != -1)
                                                    _visitorsList[index] = visitor;

                                                _prileVelVisitorList[email].Add(visitor);
                                            } else {
                                                log.Warn($"No visitor found in visitorList with email '{visitor.Email}'???");
                                            }
                                        }
                                    } else {
                                        if(log.IsDebugEnabled) log.Debug($"No visitor known in prileVel with email '{unknownVisitor.Email}'");
                                        // When the service knows no visitor for the address, a record
                                        // holding only the email is kept, so the entry is not left empty.
                                        _prileVelVisitorList[email].Add(unknownVisitor);
                                    }
                                } catch (System.Exception ex) {
                                    log.Error(ex.Message, ex);
                                }
                            }, null);
                        });
                    }
                }
                catch (System.Exception ex) {
                    // Errors are logged per address, so one failing address does not stop the loop
                    // over the others.
                    log.Error(ex.Message, ex);
                }
            }

            #endregion

            // This runs only in debug configuration. It reads the first visitor in the list and
            // writes its type and the companies to files.
            if (MailItemHelper.MailItemConfig.Debug) {
                // Save visitor types (wkzward) for dev.
                if (_visitorsList.FirstOrDefault()?.VisitorType.Aware == true) {
                    FileHelper.SaveVisitorTypeToFile(_visitorsList.FirstOrDefault().VisitorType);
                }
                // Save company for dev.
                FileHelper.SaveCompaniesToFile(_visitorsList);
            }
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class WindowFormRegionCollection : global::Microsoft.Office.Tools.Outlook.FormRegionCollectionBase {
        public WindowFormRegionCollection(IList<global::Microsoft.Office.Tools.Outlook.IFormRegion> list) : base(list) {
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal sealed class ThisFormRegionCollection : global::Microsoft.Office.Tools.Outlook.FormRegionCollectionBase {
        public ThisFormRegionCollection(IList<global::Microsoft.Office.Tools.Outlook.IFormRegion> list) : base(list) {
        }

        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer] {
            get {
                // The cast assumes that the collection returned for this window has the requested
                // type.
                return (WindowFormRegionCollection)Globals.ThisAddIn.GetFormRegions(explorer, typeof(WindowFormRegionCollection));
            }
        }
        internal WindowFormRegionCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector] {
            get {
                return (WindowFormRegionCollection)Globals.ThisAddIn.GetFormRegions(inspector, typeof(WindowFormRegionCollection));
            }
        }
    }
}
