using System;
using System.Linq;
using System.Reflection;
using log4net;
using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using Exception = System.Exception;

namespace OutlookMailItemTaskPane
{
    /// <summary>
    /// Outlook's item events as ThisAddIn_Startup hooks them.
    /// </summary>
    public static class OutlookHooks
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void NewMailItemOpened(object item)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}({item})");
        }

        public static void NewMailItemSend(object item, ref bool cancel)
        {
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}({item}, {cancel})");
        }

        /// <summary>
        /// Registers the visit that PrileVelForm stored on the meeting (flag "sending"): posts it, or
        /// updates it when it has an Id, with the meeting's current interval, and keeps the server's Id
        /// in "visit". When the server refuses, the send is cancelled.
        /// </summary>
        public static void ItemSend(object item, ref bool cancel)
        {
            if (!(item is AppointmentItem appointment)) return;
            object sending = appointment.UserProperties[ApplicationSettings.SENDING]?.Value;
            if (!(sending is bool isSending && isSending)) return;
            Visit visit = XmlHelper.Deserialize<Visit>(appointment.UserProperties[ApplicationSettings.VISIT]?.Value);
            if (visit == null) return;
            if (log.IsDebugEnabled) log.Debug($"{MethodBase.GetCurrentMethod().Name}({visit})");

            try
            {
                Globals.ThisAddIn.SetAppointmentItemIntervalToVisitInterval(ref visit);
                Tuple<int, object> result = visit.Id.HasValue ? PrileVelRestClient.Instance.UpdateVisit(visit) : PrileVelRestClient.Instance.PostVisit(visit);
                if (result.Item1 == 0)
                {
                    cancel = true;
                    var failures = (result.Item2 as ValidationFailures)?.ValidationFailure ?? new ValidationFailure[0];
                    DialogHandler.ShowPrileVelErrorMessage($"Visit refused by prileVel: {string.Join("; ", failures.AsEnumerable())}", string.Join("\n", failures.Select(f => f.Message)));
                    return;
                }
                visit.Id = result.Item1;
                appointment.UserProperties[ApplicationSettings.VISIT].Value = XmlHelper.Serialize(visit);
                appointment.UserProperties[ApplicationSettings.SENDING].Value = false;
            }
            catch (Exception ex)
            {
                cancel = true;
                DialogHandler.ShowPrileVelErrorMessage($"{Settings.Default.unexpectedException}\r\n{ex.Message} {Settings.Default.messageCopiedToClipboard}", ex);
            }
        }

        /// <summary>
        /// The company whose name matches the address's domain name (e.g. "winterberg" for
        /// "x@winterberg.example"), or null.
        /// </summary>
        public static Company FindBestMatchingCompany(string email)
        {
            string domain = email?.Substring(email.IndexOf('@') + 1) ?? "";
            string name = domain.Split('.', '-').First();
            return string.IsNullOrEmpty(name) ? null : PrileVelRestClient.Instance.GetCompaniesByName(name)?.CompanyList?.FirstOrDefault();
        }
    }
}
