/*
 * Reloads the add-in's per-user state and reopens the current appointment so the visitor task pane
 * can be attached to it. LoadPlugin does its work only while the RequiresReload flag is set: it
 * looks up the calendar host through the REST client, reloads translations and visitor rule sets,
 * discards the open inspector and displays the appointment again. When the rebuilt visitor list
 * has entries and includes outside visitors, it wraps the new inspector together with the
 * appointment and host, stores that wrapper keyed by inspector, and shows the pane.
 * HandleExistingVisitors rewrites an appointment's recipients so that outside addresses are
 * replaced by the visitors stored for a visit.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using Inspector = Microsoft.Office.Interop.Outlook.Inspector;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using Microsoft.Office.Tools.Outlook;
using System.Reflection;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Wrappers;

namespace OutlookMailItemTaskPane
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        public void LoadPlugin()
        {
            if (log.IsDebugEnabled) log.Debug($"LoadPlugin() => requiresReload: {Globals.ThisAddIn.RequiresReload}");

            // DetermineHostAddress clears this flag only when a host is found, so a failed lookup
            // leaves it set and the next call repeats all three initializations.
            if (Globals.ThisAddIn.RequiresReload)
            {
                DetermineHostAddress();
                DetermineTranslations();
                InitializeRuleSets();
                // The item is read before the inspector is closed, and this captured reference is
                // what gets displayed again afterwards.
                AppointmentItem appointment = _currentInspector?.CurrentItem as AppointmentItem;
                _currentInspector?.Close(OlInspectorClose.olDiscard); // Clear pervious visit data
                if (appointment != null)
                {
                    _appointmentItem = appointment;
                    _appointmentItem.Display();
                    // Display opens a new inspector window for the appointment, and
                    // ActiveInspector then returns that window, so the wrapper below is bound to
                    // the fresh inspector.
                    _currentInspector = Application.ActiveInspector();
                    // Cleared first so the count logged and tested below reflects only this
                    // appointment's recipients.
                    _visitorsList.Clear();
                    UpdateVisitorsList(out bool outsideVisitors);
                    if (log.IsDebugEnabled) log.Debug($"#visitors: {_visitorsList.Count} (outsideVisitors: {outsideVisitors})");
                    // The pane is shown only when there is at least one visitor and at least one
                    // of them is an outside visitor.
                    if (_visitorsList.Count > 0 & outsideVisitors)
                    {
                        FillDictionaries();
                        if (log.IsDebugEnabled) log.Debug("creating new InspectorWrapper: " + appointment.RequiredAttendees + " " + _host.Email);
                        _inspectorWrapper = new InspectorWrapper(_currentInspector, appointment, _host);
                        _inspectorWrappers.Add(_currentInspector, _inspectorWrapper);
                        if (log.IsDebugEnabled) log.Debug($"Call SetPluginVisible({true})");
                        SetPluginVisible(true);
                    }
                }
            }
        }

        /// <summary>
        /// Determines the host of the calender of the current user.
        /// </summary>
        private void DetermineHostAddress()
        {
            string hostAddress = OutlookHelper.GetRecipientEmail(Globals.ThisAddIn.Application.Session.CurrentUser);

            if (log.IsDebugEnabled) log.Debug("Host address: " + hostAddress);

            // A null result means no host exists for this address, which takes the error branch.
            _host = API_Calls.PrileVelRestClient.Instance.GetHost(hostAddress);
            if (_host != null)
            {
                if (log.IsDebugEnabled) log.Debug("Host using email address '" + hostAddress + "' found in prileVel => Host: " + _host.FirstName + " " + _host.LastName + " with emailaddress: " + _host.Email);

                Globals.ThisAddIn.RequiresReload = false;
            }
            else
            {
                // ContinueLoading is cleared only when the dialog returns OK; any other result
                // leaves the setting unchanged.
                if (DialogHandler.ShowPrileVelErrorMessage("Host using email address '" + hostAddress + "', is not a valid prileVel host...  Check in prileVel whether there is a host defined for this email address.", Properties.Settings.Default.notValidHost + "\n" + Properties.Settings.Default.pleaseContact) == System.Windows.Forms.DialogResult.OK)
                {
                    Properties.Settings.Default.ContinueLoading = false;
                }
            }
        }

        /// <summary>
        /// Times the global address list load and logs the elapsed milliseconds; InitializeRuleSets
        /// below follows the same pattern and is called from LoadPlugin during a reload.
        /// </summary>
        private void PreloadExchangeUsers()
        {
            log.Info("Initialize Global Adress list...");
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            RecipientInspector.Instance.InitializeGlobalAddressList();

            sw.Stop();
            log.Info($"Initialize Global Adress list...  Done in {sw.ElapsedMilliseconds}ms.");
        }
        private void InitializeRuleSets()
        {
            log.Info("Initialize visitor rulesets...");
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
            RecipientInspector.Instance.InitializeRuleSets();

            sw.Stop();
            log.Info($"Initialize visitor rulesets...  Done in {sw.ElapsedMilliseconds}ms.");

        }

        private void HandleExistingVisitors(Visit visit, AppointmentItem appointment)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name} => '{visit.Description.Value}' (id: {visit.Id})");

            string emailDomain = OutlookHelper.GetOrganizerDomain(appointment);
            List<Visitor> linkedVisitors = new List<Visitor>();

            // Visitors that cannot be fetched are only logged and skipped, so linkedVisitors can
            // be shorter than the visit's visitor list.
            foreach (VisitVisitor visitVisitor in visit.Visitors.VisitorList)
            {
                Visitor visitor = API_Calls.PrileVelRestClient.Instance.GetVisitor(visitVisitor.Id.ToString());
                if (visitor != null)
                {
                    linkedVisitors.Add(visitor);
                }
                else // Should not happen (visitors are stored for visit, so visitor should be there...)
                {
                    if (log.IsDebugEnabled) log.Debug($"Visitor with id {visitVisitor.Id} not found in prileVel (maybe visitor is deleted in prileVel?)...");
                }
            }

            Outlook.Recipients recipients = appointment.Recipients;
            // Recipients is a 1-based COM collection that shifts down after a removal. With
            // [a@org, b@ext, c@org], index 2 removes b, i drops back to 1, the loop raises it to
            // 2, and c@org is checked next instead of being skipped.
            for (int i = 1; i <= recipients.Count; i++)
            {
                Outlook.Recipient recipient = recipients[i];
                string emailAddress = OutlookHelper.GetRecipientEmail(recipient);

                // The address must end in the organizer's domain (from the '@'); an outside address
                // that merely contains the domain text is removed.
                if (!emailAddress.ToLower().EndsWith(emailDomain.ToLower())) // don't remove the sender or host from the invitation
                {
                    recipients.Remove(i);
                    i--;
                    // Each recipient is released on both branches, whether it was removed or kept.
                    Marshal.FinalReleaseComObject(recipient);
                }
                else
                    Marshal.FinalReleaseComObject(recipient);
            }

            foreach (Visitor visitor in linkedVisitors)
            {

                // Each visitor is added by email address, but only recipients that resolve are
                // marked as required; unresolved ones stay in the list with their default type.
                Outlook.Recipient recipient = recipients.Add(visitor.Email);
                if (recipient != null)
                {
                    recipient.Resolve();

                    if (recipient.Resolved)
                    {
                        recipient.Type = (int)Outlook.OlMeetingRecipientType.olRequired; //only required recipient are linked...
                        recipients.ResolveAll();
                    }
                    Marshal.FinalReleaseComObject(recipient);
                }
            }

            // The collection is released last, after every removal and addition has gone through
            // it.
            Marshal.FinalReleaseComObject(recipients);
        }
    }
}
