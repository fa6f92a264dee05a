/*
 * Three timer tick handlers that keep the add-in's state in step with the open Outlook window. The
 * activation tick either tells each task pane control to update its button when a reload is
 * required, or adopts the active appointment inspector's tracked appointment, pane visibility and
 * visitor list. The subject tick reads the visit stored on the appointment and puts back its
 * description as the subject when that description is marked not editable. The time zone tick
 * passes the current appointment to HandleTimeChange. All three read or write the shared
 * _appointmentItem. The subject and time zone handlers clear their wrapper's ShouldTimerStart flag
 * while they work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Office.Tools.Outlook;
using log4net;
using RestSharp;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using Settings = OutlookMailItemTaskPane.Properties.Settings;
 
namespace OutlookMailItemTaskPane 
{   
    public partial class ThisAddIn
    {
        private void ActivationTimerTick(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled)
                log.Debug(MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                // The timer is stopped before any work, so the body runs once for each start of
                // the timer.
                _activationTimer.Stop();

                // In the reload branch only the panes are refreshed; appointment, inspector and
                // visitor state are left as they were.
                if (Globals.ThisAddIn.RequiresReload)
                {
                    // If we need to reload, find our task pane instance and tell it to
                    // update itself.
                    ICollection<CustomTaskPane> clientTaskPanes = Globals.ThisAddIn.CustomTaskPanes.Where(c => c.Control is TaskPaneControl).ToList();
                    if (clientTaskPanes.Any())
                    {
                        foreach (CustomTaskPane pane in clientTaskPanes)
                        {
                            
                            ((TaskPaneControl)pane.Control).UpdateButton();

                        }
                    }
                }
                else
                {
                    Inspector activeWindow = Application.ActiveInspector();
                    // A missing inspector or a non-appointment item such as a mail item leaves all
                    // state unchanged.
                    if (activeWindow != null && activeWindow.CurrentItem is AppointmentItem)
                    {

                        AppointmentItem appointmentItem = (AppointmentItem)activeWindow.CurrentItem;
                        if(log.IsDebugEnabled) log.Debug("ActivationTimerTick triggered for appointmentitem ID: " + appointmentItem.GlobalAppointmentID);

                        // Only inspectors already recorded in _appointmentsByInspector are used; an
                        // untracked window leaves the previous appointment current.
                        if (_appointmentsByInspector.ContainsKey(activeWindow))
                        {
                            _appointmentItem = _appointmentsByInspector[activeWindow];
                            if (log.IsDebugEnabled) log.Debug("Using appointmentitem with ID: " + _appointmentItem.GlobalAppointmentID);

                            // _currentInspector changes only after the inspector is found in
                            // _appointmentsByInspector, so it always matches the appointment just
                            // adopted.
                            _currentInspector = activeWindow;
                            if (log.IsDebugEnabled) log.Debug($"Call SetPluginVisible({_inspectorWrappers.ContainsKey(activeWindow)})");
                            // The pane is shown only when an inspector wrapper is registered for
                            // this window.
                            SetPluginVisible(_inspectorWrappers.ContainsKey(activeWindow));
                            if (log.IsDebugEnabled) log.Debug("Global appointmentitem ID: " + _appointmentItem.GlobalAppointmentID);
                            // Without a GlobalAppointmentID, or with one that has no entry in
                            // _appointmentVisitorList, the appointment gets an empty list.
                            if (_appointmentItem.GlobalAppointmentID != null)
                            {
                                if(_appointmentVisitorList.ContainsKey(_appointmentItem.GlobalAppointmentID))
                                {
                                    // A stored null entry is also replaced by an empty list, so
                                    // _visitorsList is never null after this block.
                                    _visitorsList = _appointmentVisitorList[_appointmentItem.GlobalAppointmentID] ?? new List<Visitor>();
                                }
                                else
                                {
                                    _visitorsList = new List<Visitor>();
                                }
                            }
                            else
                            {
                                _visitorsList = new List<Visitor>();
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                string message = $"{Settings.Default.unexpectedException}\r\n" +
                                 $"{Settings.Default.messageCopiedToClipboard}";
                DialogHandler.ShowPrileVelErrorMessage(message,exception);
            }
        }
        private void SubjectTimerOnTick(object sender, EventArgs eventArgs)
        {
            if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "()");
            // ShouldTimerStart is false while the check runs and is set back to true only at the
            // end.
            _subjectTimerWrapper.ShouldTimerStart = false;
            _subjectTimerWrapper.Timer.Stop();
 
            // A null appointment or a missing VISIT user property passes null through the ?. chain
            // to the deserializer.
            var visit = XmlHelper.Deserialize<Visit>(_appointmentItem?.UserProperties[ApplicationSettings.VISIT]?.Value);
            // The server copy wins; when GetVisit returns null the locally deserialized visit is
            // kept.
            visit = API_Calls.PrileVelRestClient.Instance.GetVisit(visit?.Id?.ToString()) ?? visit;
            // Comparing with false means a missing description or a null Editable skips the check;
            // only an explicit false enforces the subject.
            if (visit?.Description?.Editable == false)
            {
                // string.Equals is ordinal and case-sensitive, so "Visit A" against "visit a"
                // counts as a change.
                if (_appointmentItem != null && !string.Equals(_appointmentItem.Subject, visit.Description.Value))
                {
                    var dialogResult = DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to change the subject of a visit that's in progress.", 
                       $"{Settings.Default.changeSubjectNotAllowed}\n{Settings.Default.pleaseContact}");  
                    // Any dialog result other than OK keeps the subject the user typed.
                    if (dialogResult == DialogResult.OK)
                    {
                        _appointmentItem.Subject = visit.Description.Value;
                    }
                }
            }
            _subjectTimerWrapper.ShouldTimerStart = true;
        }
        private void TimeZoneTimer_Tick(object sender, EventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug(MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                _timezoneTimerWrapper.ShouldTimerStart = false;
                _timezoneTimerWrapper.Timer.Stop();
                HandleTimeChange(_appointmentItem);
                // If HandleTimeChange throws, this line is skipped and the flag stays false.
                _timezoneTimerWrapper.ShouldTimerStart = true;
            }
            catch (System.Exception exception)
            {
                // The exception is passed to the dialog together with the time zone failure text.
                DialogHandler.ShowPrileVelErrorMessage($"{Settings.Default.unexpectedException}\r\n" +
                                               $"{Settings.Default.timezoneFailed} {Settings.Default.messageCopiedToClipboard}",exception);
            }
        }
    }
}
