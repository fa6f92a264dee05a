/*
 * Handles Outlook events for appointments linked to a visit, and offers the add-in's self-update.
 * At startup-type points, CheckForUpdate compares versions, downloads the installer that matches
 * the process bitness and runs msiexec elevated and silently. Inspectors_NewInspector makes each
 * opened appointment current and hooks its PropertyChange to one of two handlers. Those handlers
 * start timers whose ticks, here and in the other partial files, check time, subject, attendee and
 * cancellation changes against the visit. The handlers and ticks share _appointmentItem,
 * _currentInspector, _visitorsList, _calendarFolder and the timer wrappers, whose ShouldTimerStart
 * flags pause a timer while its tick runs.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using OutlookMailItemTaskPane.Wrappers;
using WelneTix.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AppointmentItem = Microsoft.Office.Interop.Outlook.AppointmentItem;
using Exception = System.Exception;
using TimeZone = Microsoft.Office.Interop.Outlook.TimeZone;

namespace OutlookMailItemTaskPane
{
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Returns the add-in's own dictionary instance, so callers that change it change the
        /// shared state.
        /// </summary>
        public Dictionary<Inspector, InspectorWrapper> InspectorWrappers => _inspectorWrappers;

        /// <summary>
        /// Keyed by GlobalAppointmentID, the same key ActivationTimerTick uses to pick the current
        /// visitor list.
        /// </summary>
        public Dictionary<string, List<Visitor>> AppointmentVisitorsList => _appointmentVisitorList;

        /// <summary>
        /// SetLastError is set so that the parameterless Win32Exception thrown in Is64BitProcess
        /// carries this call's error code.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process(IntPtr hProcess, out bool wow64Process);

        /// <summary>
        /// True only for a 64-bit process. Example: 32-bit Outlook on 64-bit Windows makes
        /// IsWow64Process report true, so this returns false and the 32-bit installer is chosen.
        /// </summary>
        private bool Is64BitProcess()
        {
            // Every process on a 32-bit OS is 32-bit, so the API is not consulted there.
            if (!Environment.Is64BitOperatingSystem)
                return false;

            if (!IsWow64Process(Process.GetCurrentProcess().Handle, out bool wow64Process))
                throw new Win32Exception();

            return !wow64Process;
        }

        /// <summary>
        /// Offers an update when the server version compares higher, then downloads and installs
        /// it. A failed log folder is reported without stopping the update; msiexec results are
        /// shown by exit code.
        /// </summary>
        private void CheckForUpdate(string availableSetupVersion)
        {
            var curVersion = VersionHelper.GetVersion(Settings.Default.labelAboutVersion, Assembly.GetExecutingAssembly());
            var is64Bit = Is64BitProcess();
            var systemInformation = is64Bit ? "64-bit" : "32-bit";
            log.Info($"Outlook version: {Globals.ThisAddIn.Application.Version} ({systemInformation})");
            // The pattern strips a leading run of letters, colons and spaces for the log only.
            // Example: "Version: 1.2.3" logs as "1.2.3".
            log.Info($"current version: {Regex.Replace(curVersion, "([A-Za-z: ])*(.*)", "$2")}  -  available setup version: {Regex.Replace(availableSetupVersion, "([A-Za-z: ])*(.*)", "$2")}");
            // The update is offered only when CompareVersions returns exactly 1; any other result
            // skips the whole block.
            if (VersionHelper.CompareVersions(curVersion, availableSetupVersion) == 1)
            {
                if (DialogHandler.ShowQuestion("There is a new version of the plugin available.  Do you want to update?", Settings.Default.updateQuestionMessage, Settings.Default.updateQuestionTitle) == DialogResult.Yes)
                {
                    var installationLogDirectory = Path.Combine(Path.GetTempPath(), "prileVel Outlook plugin", "logs");
                    try
                    {
                        Directory.CreateDirectory(installationLogDirectory);
                    }
                    catch (Exception ex)
                    {
                        DialogHandler.ShowInformationMessage($"Error while creating installation log file path {installationLogDirectory}", string.Format(Settings.Default.folderCreationFailedMessage, installationLogDirectory), Settings.Default.updateErrorTitle, ex);
                    }
                    // The hh format is a 12-hour clock, so a run at 14:05:09 gets the suffix
                    // 020509.
                    var installationLogFileLocation = $"{Path.Combine(installationLogDirectory, "prileVelOutlookPluginSetup_autoUpdate_" + DateTime.Now.ToString("yyyyMMdd_hhmmss"))}.log";
                    // The server gives the installer URL for the detected bitness. The local file
                    // name comes from the matching setting.
                    var setupLocationUrl = PrileVelRestClient.Instance.GetSetupFileLocation(is64Bit);
                    var downloadedSetupLocation = Path.Combine(Path.GetTempPath(), (is64Bit ? Settings.Default.setup64Filename : Settings.Default.setupFilename));
                    using (var client = new WebClient())
                    {
                        log.Info($"Downloading new installer: {setupLocationUrl}");
                        // The download sits outside the try below, so a failed download throws out
                        // of CheckForUpdate with no dialog.
                        client.DownloadFile(setupLocationUrl, downloadedSetupLocation);
                    }
                    // Declared outside the try so the finally can close it. RunMsiExec takes it by
                    // ref, so a Process created there is visible here even if starting it throws.
                    Process process = null;
                    // Stays -1 when msiexec never returned, which is the code shown by the generic
                    // error dialog.
                    var exitCode = -1;
                    try
                    {
                        // no quotation marks on nothing values please!
                        // https://docs.microsoft.com/de-de/windows/win32/msi/using-msiexec-exe
                        // from https://docs.microsoft.com/de-de/windows/win32/msi/command-line-options
                        // "Using REINSTALL without ALL causes the installer to delete all components of the product and then reinstall them all, regardless of the current state of each component. This is illustrated in the example below:"
                        // REINSTALL→REINSTALLMODE:       Reinstalls files with the same version when the product detects an invalid value in the associated registry key, i.e. a corrupt installation.
                        // In addition to A, P, O and S, this REINSTALLMODE option causes an install to replace files that are missing or invalid in the installation with the version obtained from the install source.
                        // Note that during self-repair operations (for example, repair was used because a desktop icon is missing), if the internal logic determines that a new version of a file is available, it will reinstall that file.
                        var msiExecArgs = $"/i \"{downloadedSetupLocation}\" REINSTALLMODE=amus /qn /norestart /l*vx! \"{installationLogFileLocation}\"";
                        // Runs synchronously: RunMsiExec waits for msiexec to exit before the
                        // result is checked.
                        exitCode = RunMsiExec(ref process, Path.GetTempPath(), msiExecArgs);
                        if (exitCode == 0)
                        {
                            DialogHandler.ShowInformationMessage($"Update to {availableSetupVersion} succesfully finished. (Exit code: {exitCode})", Settings.Default.updateFinishedMessage, Settings.Default.updateQuestionTitle);
                        }
                        else
                        {
                            // msiexec exit codes are Windows error codes, so Win32Exception
                            // supplies the system text for the code shown to the user.
                            var lastSystemError = new Win32Exception(exitCode).Message;
                            log.Info($"Check https://msdn.microsoft.com/en-us/library/windows/desktop/ms681381(v=vs.85).aspx for more info about system error codes...");
                            DialogHandler.ShowPrileVelErrorMessage($"Update to {availableSetupVersion} finished with a failure. (Exit code: {exitCode})", $"{Settings.Default.updateErrorMessage}\r\n\r\n{exitCode}: {lastSystemError}", Settings.Default.updateErrorTitle, null);
                        }
                    }
                    catch (Win32Exception ex)
                    {
                        // Win32Exception is logged and rethrown instead of shown. With
                        // UseShellExecute and runas, a declined elevation prompt surfaces this way
                        // from Start.
                        log.Error("Win32Exception", ex);
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is only reported; CheckForUpdate then returns
                        // normally.
                        DialogHandler.ShowPrileVelErrorMessage($"Error on installing update (Exit code: {exitCode})", Settings.Default.updateErrorMessage, Settings.Default.updateErrorTitle, ex);
                    }
                    finally
                    {
                        // Releases the process handle. The log is read only after msiexec has
                        // finished or failed, because the call waits for exit.
                        process?.Close();
                        // msiexec writes no log when it did not start, e.g. when elevation was declined.
                        if (File.Exists(installationLogFileLocation))
                            log.Info(File.ReadAllText(installationLogFileLocation));
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the caller's Process or creates one and hands it back through ref. It returns
        /// msiexec's exit code after a blocking wait.
        /// </summary>
        private static int RunMsiExec(ref Process process, string workingDirectory, string arguments)
        {
            if (process == null)
            {
                process = new Process();
            }
            // A null working directory is passed as an empty string.
            process.StartInfo.WorkingDirectory = workingDirectory ?? "";
            process.StartInfo.FileName = "msiexec.exe";
            process.StartInfo.Arguments = arguments;
            process.StartInfo.CreateNoWindow = false;
            // Shell execution is needed for the runas verb. Without it the verb is ignored and
            // msiexec would not be elevated.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.Verb = "runas";
            log.Info($"Execute command: {process.StartInfo.FileName} {process.StartInfo.Arguments}");

            if (process.Start())
            {
                // Blocks the calling thread for the full install.
                process.WaitForExit();
            }
            return process.ExitCode;
        }

        /// <summary>
        /// Only records the flag. ActivationTimerTick passes whether the active inspector has a
        /// wrapper entry.
        /// </summary>
        private void SetPluginVisible(bool visible)
        {
            if (log.IsDebugEnabled) log.Debug($"Set plugin button visible: {visible}");
            _isPluginButtonVisible = visible;
        }

        private void DetermineCultureInfo()
        {
            // LanguageID returns the UI locale as an LCID. Example: 1031 becomes "de-DE", which is
            // persisted in the user settings.
            var culture = new CultureInfo(Application.LanguageSettings.LanguageID[MsoAppLanguageID.msoLanguageIDUI]);
            Settings.Default.cultureInfo = culture.ToString();
            Settings.Default.Save();
        }

        /// <summary>
        /// When the user switches into the default calendar, _calendarFolder is refreshed from the
        /// wrapper, which the move checks compare against. Folders are matched by EntryID because
        /// COM wrappers for the same folder are different objects. The switch is never cancelled.
        /// </summary>
        private void ThisAddIn_BeforeFolderSwitch(object newFolder, ref bool cancel)
        {
            var calendarFolder = Application.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderCalendar) as Folder;
            if (calendarFolder == null) return;
            if (!(newFolder is Folder folder) || folder.EntryID != calendarFolder.EntryID) return;
            _calendarFolder = _calendarFolderWrapper.Folder;
        }

        /// <summary>
        /// Guards moves of visit appointments. Locked or finished visits may not be moved into
        /// _calendarFolder, and EXPECTED visits moved to Deleted Items are deleted on the server.
        /// </summary>
        private void ThisAddIn_BeforeItemMove(object item, MAPIFolder moveTo, ref bool cancel)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({item}, {moveTo.FullFolderPath}, {cancel})");
            // Non-appointments, and appointments with no stored visit, move without any check.
            if (!(item is AppointmentItem appointmentItem)) return;
            
            var visit = XmlHelper.Deserialize<Visit>(appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Value);
            if (visit == null) return;
            
            // Kept apart from currentVisit because the server delete below only runs when the
            // server still knows the visit.
            var serverSideVisit = PrileVelRestClient.Instance.GetVisit(visit.Id?.ToString());
            var currentVisit = serverSideVisit ?? visit;

            // Check if the 'StartTime' should be editable
            if (currentVisit.Editable && !currentVisit.StartDateTime.Editable && moveTo.EntryID == _calendarFolder.EntryID)
            {
                // Applies to editable visits whose start time is locked. The move is cancelled
                // only if the dialog returns OK; otherwise it goes ahead.
                if (DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to change the start time of a visit that's in progress (visitId: {currentVisit.Id})", $"{Settings.Default.changeStartTimeOfVisitInProgress}\n{Settings.Default.pleaseContact}") == DialogResult.OK)
                {
                    cancel = true;
                }
            }
            // prevent moving an Appointment to _calendarFolder which was already finished
            if (!currentVisit.Editable && moveTo.EntryID == _calendarFolder.EntryID)
            {
                // Cannot fire together with the check above, since that one needs Editable true
                // and this one false.
                if (DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to change the start time of a visit that's finished (visitId: {currentVisit.Id})", $"{Settings.Default.changeTimeOfPassedVisit}{Environment.NewLine}{Settings.Default.pleaseContact}") == DialogResult.OK)
                {
                    cancel = true;
                }
            }
            
            // Reached even when a check above set cancel, but a move into the calendar never
            // targets Deleted Items, so no delete follows.
            var deletedFolder = Application.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems) as Folder;
            if (deletedFolder == null) return;
            if (currentVisit.Status != VisitStatus.EXPECTED || moveTo.EntryID != deletedFolder.EntryID) return;
            try
            {
                if (serverSideVisit != null)
                {
                    // After a successful server delete, the visit property is removed and the item
                    // saved, so the deleted appointment no longer carries the visit.
                    PrileVelRestClient.Instance.DeleteVisit(serverSideVisit);
                    appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Delete();
                    appointmentItem.Save();
                }
                else
                {
                    if (log.IsDebugEnabled) log.Debug($"No deletion send to prileVel...  Visit (visitId: {visit.Id}) was not found in prileVel (maybe it was already deleted in prileVel?).");
                }
            }
            catch (Exception ex)
            {
                // A failed delete cancels the move, so the appointment stays in place with its
                // visit still attached.
                cancel = true;
                var msg = $"{Settings.Default.unexpectedException}\r\n{Settings.Default.deleteVisitFailed} {Settings.Default.messageCopiedToClipboard}";
                DialogHandler.ShowPrileVelErrorMessage(msg, ex);
            }
        }

        /// <summary>
        /// Hooked to each appointment inspector's Activate event. ActivationTimerTick stops the
        /// timer again and re-syncs the current appointment.
        /// </summary>
        private void Activate()
        {
            _activationTimer.Start();
        }

        /// <summary>
        /// Tracks each appointment window: it becomes the current one with a fresh visitor list, and
        /// the item's changes go to the handlers for a new or for a registered visit.
        /// </summary>
        private void Inspectors_NewInspector(Inspector inspector)
        {
            // Windows for mail and other item types are not tracked.
            if (!(inspector.CurrentItem is AppointmentItem appointmentItem)) return;
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({appointmentItem.GlobalAppointmentID})");
            // The newly opened appointment becomes current, with an empty visitor list until
            // ActivationTimerTick reloads it.
            _currentInspector = inspector;
            _appointmentItem = appointmentItem;
            _visitorsList = new List<Visitor>();
            FillDictionaries();

            ((InspectorEvents_10_Event)inspector).Activate += Activate;
            // The handler is chosen once, when the window opens. An item with a visit Id gets the
            // time, subject, attendee and cancel checks; any other gets only the attendee check,
            // even if a visit is added later.
            Visit visit = XmlHelper.Deserialize<Visit>(appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Value);
            if (visit?.Id != null)
                appointmentItem.PropertyChange += AppointmentItem_PropertyChangeExistingVisit;
            else
                appointmentItem.PropertyChange += AppointmentItem_PropertyChange;
            appointmentItem.Write += AppointmentItem_Write;
            // A meeting opened with outside attendees gets its pane without waiting for a change.
            _eventTimerWrapper.Timer.Start();
        }


        /// <summary>
        /// Adds an "Options" tab to Outlook's options dialog.
        /// </summary>
        private void Application_OptionsPageAdd(PropertyPages pages)
        {
            pages.Add(new OptionsPane(), "Options");
        }

        /// <summary>
        /// Only logs; cancel is never set.
        /// </summary>
        private void Application_ItemSend(object item, ref bool cancel)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({cancel})");
        }

        /// <summary>
        /// Writes the current appointment's times into the visit as offsets that include daylight
        /// saving, the same way HandleTimeChange computes them, so unchanged times compare equal
        /// there. It needs _appointmentItem to be set and changes the visit passed in.
        /// </summary>
        internal void SetAppointmentItemIntervalToVisitInterval(ref Visit visit)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({visit})");
            var endTimeZone = _appointmentItem.EndTimeZone;
            var startTimeZone = _appointmentItem.StartTimeZone;

            var startInStartTimeZone = _appointmentItem.StartInStartTimeZone;
            var endInEndTimeZone = _appointmentItem.EndInEndTimeZone;

            // An Outlook zone ID unknown to the system throws here.
            var tzStart = TimeZoneInfo.FindSystemTimeZoneById(startTimeZone.ID);
            var tzEnd = TimeZoneInfo.FindSystemTimeZoneById(endTimeZone.ID);

            var visitStartOffset = new DateTimeOffset(startInStartTimeZone.Year, startInStartTimeZone.Month,
                startInStartTimeZone.Day, startInStartTimeZone.Hour, startInStartTimeZone.Minute,
                startInStartTimeZone.Second, tzStart.GetUtcOffset(startInStartTimeZone));
            var visitEndOffset = new DateTimeOffset(endInEndTimeZone.Year, endInEndTimeZone.Month,
                endInEndTimeZone.Day, endInEndTimeZone.Hour, endInEndTimeZone.Minute,
                endInEndTimeZone.Second, tzEnd.GetUtcOffset(endInEndTimeZone));

            visit.StartDateTime = new EditableDateTimeType {DateTimeOffset = visitStartOffset};
            visit.EndDateTime = new EditableDateTimeType {DateTimeOffset = visitEndOffset};
            // Only the start zone is stored, so a different end zone is not kept in the visit.
            visit.Timezone = new EditableTimeZoneType {WindowsTzId = tzStart.Id};

            Marshal.FinalReleaseComObject(startTimeZone);
            Marshal.FinalReleaseComObject(endTimeZone);
        }

        /// <summary>
        /// Only logs; cancel is never set.
        /// </summary>
        private void AppointmentItem_Write(ref bool cancel)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({cancel})");
        }

        /// <summary>
        /// For appointments without a visit only attendee changes matter. Unlike the handler for
        /// registered visits, the flag is set and the timer started without checking the flag
        /// first.
        /// </summary>
        private void AppointmentItem_PropertyChange(string name)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({name})");
            if (!name.Equals("RequiredAttendees")) return;
            _eventTimerWrapper.ShouldTimerStart = true;
            if (log.IsDebugEnabled) log.Debug("detected a change in attendees");
            _eventTimerWrapper.Timer.Start();
        }

        /// <summary>
        /// Routes each property change to its timer. Each start is gated by the wrapper's
        /// ShouldTimerStart flag, which the tick clears while it runs, so changes raised during the
        /// tick's own restore do not start it again.
        /// </summary>
        private void AppointmentItem_PropertyChangeExistingVisit(string name)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}({name})");
            // A move raises both names, and both start the same timezone timer, so one tick checks
            // start and end together.
            if (name.Equals("StartInStartTimeZone") || name.Equals("EndInEndTimeZone"))
            {
                if (_timezoneTimerWrapper.ShouldTimerStart)
                {
                    _timezoneTimerWrapper.Timer.Start();
                }
            }

            if (_subjectTimerWrapper.ShouldTimerStart && name.Equals("Subject"))
            {
                _subjectTimerWrapper.Timer.Start();
            }

            if (_eventTimerWrapper.ShouldTimerStart && name.Equals("RequiredAttendees"))
            { 
                _eventTimerWrapper.Timer.Start();
            }

            // Fires only when the change leaves the meeting canceled, not for other status
            // changes.
            if (_cancelTimerWrapper.ShouldTimerStart && name.Equals("MeetingStatus") && _appointmentItem.MeetingStatus == OlMeetingStatus.olMeetingCanceled)
            {
                _cancelTimerWrapper.Timer.Start();
            }
        }

        /// <summary>
        /// Handles a cancelled meeting. An EXPECTED visit is deleted on the server and its property
        /// removed. If that fails, the meeting is rebuilt as a new item carrying the visit, and the
        /// open window is discarded. Other statuses change nothing.
        /// </summary>
        private void CancelTimer_Tick(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug($@"{MethodInfo.GetCurrentMethod().Name}()");
            _cancelTimerWrapper.Timer.Stop();
            // The flag stays false if anything outside the inner try throws, so later
            // cancellations would not start this timer.
            _cancelTimerWrapper.ShouldTimerStart = false;

            var visit = XmlHelper.Deserialize<Visit>(_appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Value);
            visit = PrileVelRestClient.Instance.GetVisit(visit.Id?.ToString()) ?? visit;


            // Visits in any other status are not deleted, and the item keeps its visit property.
            if (visit.Status == VisitStatus.EXPECTED)
            {
                try
                {
                    PrileVelRestClient.Instance.DeleteVisit(visit);
                    _appointmentItem.UserProperties[ApplicationSettings.VISIT]?.Delete();

                }
                catch (Exception ex)
                {
                    var msg = $"{Settings.Default.unexpectedException}\r\n{Settings.Default.deleteVisitFailed} {Settings.Default.messageCopiedToClipboard}";

                    DialogHandler.ShowPrileVelErrorMessage(msg, ex);

                    // Read before the window is closed, so the organizer can be left out of the
                    // rebuilt recipient list.
                    var organizer = OutlookHelper.GetAppointmentOrganizerEmail(_appointmentItem);
                    // Snapshot of the values the new item needs, taken before the original is
                    // discarded.
                    var appt = new AppointmentWrapper
                    {
                        StartTime = _appointmentItem.Start,
                        EndTime = _appointmentItem.End,
                        Body = _appointmentItem.Body,
                        Subject = _appointmentItem.Subject,
                        Location = _appointmentItem.Location,
                        AllDayEvent = _appointmentItem.AllDayEvent,
                        Recipients = _appointmentItem.Recipients,
                        Visit = visit,
                        StartTimeZone = _appointmentItem.StartTimeZone,
                        EndTimeZone = _appointmentItem.EndTimeZone
                    };

                    ((_Inspector)Application.ActiveInspector()).Close(OlInspectorClose.olDiscard);

                    // The new item is saved but not displayed. Setting olMeeting turns it back
                    // into a meeting rather than a cancelled one.
                    var newApptItem = (AppointmentItem)Application.CreateItem(OlItemType.olAppointmentItem);

                    newApptItem.Start = appt.StartTime;
                    newApptItem.End = appt.EndTime;
                    newApptItem.StartTimeZone = appt.StartTimeZone;
                    newApptItem.EndTimeZone = appt.EndTimeZone;
                    newApptItem.Body = appt.Body;
                    newApptItem.Subject = appt.Subject;
                    newApptItem.Location = appt.Location;
                    newApptItem.AllDayEvent = appt.AllDayEvent;
                    newApptItem.MeetingStatus = OlMeetingStatus.olMeeting;

                    // Every attendee except the organizer, compared case-insensitively, is
                    // re-added by address. Those that resolve become required attendees; the rest
                    // keep the default type.
                    foreach (Recipient recipient in appt.Recipients)
                    {
                        string emailAddress = OutlookHelper.GetRecipientEmail(recipient);

                        if (!emailAddress.ToLower().Equals(organizer.ToLower()))
                        {
                            Recipient addedRecipient = newApptItem.Recipients.Add(emailAddress);

                            if (addedRecipient != null)
                            {
                                addedRecipient.Resolve();

                                if (addedRecipient.Resolved)
                                {
                                    addedRecipient.Type = (int)OlMeetingRecipientType.olRequired;
                                }
                            }
                        }
                    }

                    // Gives every recipient on the new item a further resolve attempt.
                    newApptItem.Recipients.ResolveAll();

                    // Stores the visit as XML text under the same VISIT property the other
                    // handlers read. The false argument keeps it out of the folder's fields.
                    var userProperty = newApptItem.UserProperties.Add(ApplicationSettings.VISIT,
                        OlUserPropertyType.olText, false, 1);
                    userProperty.Value = XmlHelper.Serialize(appt.Visit);
                    newApptItem.Save();
                }
            }

            // Re-enables the cancel timer only after a run that did not throw.
            _cancelTimerWrapper.ShouldTimerStart = true;
        }
    }
}
