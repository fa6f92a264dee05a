/*
 * Checks a changed Outlook appointment against the visit record stored on it and, where the
 * visit's times are locked, offers to put them back. The handler reads the appointment's start and
 * end in their own zones and turns them into offset-aware values. It then loads the visit from the
 * item's XML property, prefers a fresh server copy, and compares the times. If the user confirms,
 * the visit's times and zone are written back. The zone COM objects it takes are released in a
 * finally block.
 */
using Microsoft.Office.Tools.Outlook;
using log4net;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using Polly;
using RestSharp;
using System;
using System.Reflection;
using System.Web;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Outlook;
using static OutlookMailItemTaskPane.Core.ApplicationSettings;

using OutlookMailItemTaskPane.Properties;
using Settings = OutlookMailItemTaskPane.Properties.Settings;
using System.Windows.Forms;
using System.Security.Policy;

namespace OutlookMailItemTaskPane
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// A null appointment is skipped. Two checks run in turn: a locked start restores only the
        /// start, and a non-editable visit restores both start and end, so both checks can fire on
        /// one call.
        /// </summary>
        private void HandleTimeChange(AppointmentItem appointmentItem)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}({appointmentItem})");

            if (appointmentItem != null)
            {
                // Get end and start times adjusted for DST
                var originalStartTimeZone = appointmentItem.StartTimeZone;
                var originalEndTimeZone = appointmentItem.EndTimeZone;

                // Fetched before the try so the finally can release it; it maps the visit's
                // Windows zone ID back to an Outlook time zone object.
                var timezones = Application.TimeZones;
                try
                {
                    // These are wall-clock times in each end's own zone, which is why that zone's
                    // offset is applied below rather than the machine's.
                    var startDateTime = appointmentItem.StartInStartTimeZone;
                    var endDateTime = appointmentItem.EndInEndTimeZone;

                    // Outlook time zone IDs are passed to TimeZoneInfo as Windows zone IDs. An ID the
                    // system does not know throws here; the finally below still releases the zones.
                    var startSystemTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById(originalStartTimeZone.ID);
                    var endSystemTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById(originalEndTimeZone.ID);

                    // The offset is the zone's offset at that local time, daylight saving included.
                    // Example: 10:00 in a zone with base +01:00 during summer gives 10:00 +02:00.
                    var adjustedStartDateTimeOffset = new DateTimeOffset(startDateTime.Year, startDateTime.Month, startDateTime.Day,
                                                     startDateTime.Hour, startDateTime.Minute, startDateTime.Second,
                                                     startSystemTimeZone.GetUtcOffset(startDateTime));
                    var adjustedEndDateTimeOffset = new DateTimeOffset(endDateTime.Year, endDateTime.Month, endDateTime.Day,
                                                     endDateTime.Hour, endDateTime.Minute, endDateTime.Second,
                                                     endSystemTimeZone.GetUtcOffset(endDateTime));

                    // The visit travels with the item as serialized XML under the VISIT user
                    // property.
                    var visit = XmlHelper.Deserialize<Visit>(appointmentItem.UserProperties[VISIT]?.Value);

                    // GetVisit returning null keeps the copy stored on the item, so a failed
                    // lookup still allows the checks to run.
                    visit = PrileVelRestClient.Instance.GetVisit(visit.Id?.ToString()) ?? visit;
                    if (visit?.StartDateTime?.Editable == false)
                    {
                        // DateTimeOffset equality compares instants, so 10:00 +02:00 equals 08:00
                        // +00:00 and only a real change of moment counts.
                        if (adjustedStartDateTimeOffset != visit.StartDateTime.DateTimeOffset)
                        {
                            if (DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to change the start time of a visit that's in progress (visitId: {visit.Id})",
                                            $"{Settings.Default.changeStartTimeOfVisitInProgress}\n{Settings.Default.pleaseContact}") == DialogResult.OK)
                            {
                                // Reverting happens only when the dialog returns OK; any other
                                // result keeps the user's edit. The offset's DateTime is the
                                // visit's local clock time, which the next line pins to the
                                // visit's zone.
                                appointmentItem.StartInStartTimeZone = visit.StartDateTime.DateTimeOffset.DateTime;
                                appointmentItem.StartTimeZone = timezones[visit.Timezone.WindowsTzId];
                            }
                        }
                    }

                    if (visit?.Editable == false)
                    {
                        // Unlike the check above, a moved end time also counts here.
                        if (adjustedStartDateTimeOffset != visit.StartDateTime.DateTimeOffset || adjustedEndDateTimeOffset != visit.EndDateTime.DateTimeOffset)
                        {
                            if (DialogHandler.ShowPrileVelErrorMessage($"You're not allowed to change the start time of a visit that's finished (visitId: {visit.Id})",
                                            $"{Settings.Default.changeTimeOfPassedVisit}\n{Settings.Default.pleaseContact}") == DialogResult.OK)
                            {
                                appointmentItem.StartInStartTimeZone = visit.StartDateTime.DateTimeOffset.DateTime;
                                appointmentItem.EndInEndTimeZone = visit.EndDateTime.DateTimeOffset.DateTime;
                                // Start and end both take the visit's single zone, even if the
                                // appointment used two.
                                appointmentItem.StartTimeZone = timezones[visit.Timezone.WindowsTzId];
                                appointmentItem.EndTimeZone = timezones[visit.Timezone.WindowsTzId];
                            }
                        }
                    }
                }
                finally
                {
                    // FinalReleaseComObject drops every runtime reference to each wrapper so
                    // Outlook can free the zones, even when the lookup or dialog above threw.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(originalStartTimeZone);
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(originalEndTimeZone);
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(timezones);
                }
            }
        }
    }
}
