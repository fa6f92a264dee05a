using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.Core;

namespace OutlookMailItemTaskPane
{
    public static class MailItemHelper
    {
        public static MailItemConfig MailItemConfig { get; } = new MailItemConfig();

        /// <summary>
        /// The domain without '@', e.g. "company.example"; empty when the recipient has no address.
        /// </summary>
        public static string GetRecipientEmailDomain(Recipient recipient)
        {
            return OutlookHelper.GetRecipientDomain(recipient, true);
        }
    }

    /// <summary>
    /// Settings of the mail hooks: text language ("de"/"en"), the key of the manager warning and the
    /// debug dumps.
    /// </summary>
    public class MailItemConfig
    {
        public string Language { get; set; }
        public string EmailData { get; set; }
        public bool Debug { get; set; }
    }
}
