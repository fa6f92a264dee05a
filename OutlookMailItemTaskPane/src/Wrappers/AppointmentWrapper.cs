/*
 * Holds an Outlook appointment's fields next to a Visit as plain settable properties, with no
 * checks or logic of its own.
 */
using OutlookMailItemTaskPane.Models;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookMailItemTaskPane.Wrappers
{
    public class AppointmentWrapper
    {
        /// <summary>
        /// An unset start or end stays default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public System.DateTime StartTime { get; set; } = default;
        public System.DateTime EndTime { get; set; } = default;
        public string Location { get; set; }
        public string Body { get; set; }
        public bool AllDayEvent { get; set; } = false;
        public string Subject { get; set; }
        public Outlook.Recipients Recipients { get; set; }
        public Outlook.TimeZone StartTimeZone { get; set; }
        public Outlook.TimeZone EndTimeZone { get; set; }
        public Visit Visit { get; set; }
    }
}
