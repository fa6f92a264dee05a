/*
 * Holds a shared settings object and helpers that read data from Outlook items.
 * ApplicationSettings gives one lazily created instance. Its file paths are built from the company
 * and product names in the executing assembly's version info. It also holds property-tag constants
 * and a connection check that pings the REST host before asking the REST client itself.
 * OutlookHelper reads addresses, display names and domains from Outlook recipients and appointment
 * organizers through PropertyAccessor, using those constants, and copies matching items from the
 * default Contacts folder into LocalContact objects. Recipient and organizer property reads all go
 * through one wrapper that turns any failure into null, so those public readers return empty
 * strings instead of throwing.
 */
using log4net;
using OutlookMailItemTaskPane.API_Calls;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Net.Http;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;

namespace OutlookMailItemTaskPane.Core
{
    #region ApplicationSettings
    public sealed class ApplicationSettings
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once even when several threads hit
        /// it first at the same time, and Settings returns that same object on every call.
        /// </summary>
        private static readonly Lazy<ApplicationSettings> _instance = new Lazy<ApplicationSettings>(() => new ApplicationSettings());
        public static ApplicationSettings Settings { get { return _instance.Value; } }
        /// <summary>
        /// Read once when the type is initialised; CompanyName and ProductName come from this
        /// version resource, so LocalSettingsPath follows whatever company and product attributes
        /// the assembly carries.
        /// </summary>
        static readonly FileVersionInfo assemblyInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Property-tag URIs in the DASL form that PropertyAccessor.GetProperty accepts;
        /// OutlookHelper reads EMAIL_TYPE first and picks the SMTP or the plain email tag from its
        /// value.
        /// </summary>
        public static readonly string PR_SMTP_ADDRESS = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        public static readonly string PR_EMAIL_ADDRESS = "http://schemas.microsoft.com/mapi/proptag/0x3003001F";
        public static readonly string EMAIL_TYPE = "http://schemas.microsoft.com/mapi/proptag/0x3002001F";
        public static readonly string PR_DISPLAY_NAME = "http://schemas.microsoft.com/mapi/proptag/0x3001001F";
        public static readonly string PR_ATTACH_DATA_BIN = "http://schemas.microsoft.com/mapi/proptag/0x37010102";
        public static readonly string PR_EMS_AB_PROXY_ADDRESSES = "http://schemas.microsoft.com/mapi/proptag/0x800F101F";
        public static readonly string PR_SENDER_ADDRTYPE_W = "http://schemas.microsoft.com/mapi/proptag/0x0C1E001F";
        public string CompanyName { get { return assemblyInfo.CompanyName; } }
        public string ProductName { get { return assemblyInfo.ProductName; } }
        public string CommonAppDataPath
        {
            // FileInfo.FullName only turns the special-folder path into an absolute path; nothing
            // on disk is read or created.
            get
            {
                // CommonApplicationData is the machine-wide folder shared by all users, not the per-user local AppData.
                return new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)).FullName;
            }
        }
        /// <summary>
        /// Example: for company X and product Y this is the common application data folder followed
        /// by X and Y as subfolders; a null company or product name makes Path.Combine throw.
        /// </summary>
        public string LocalSettingsPath { get { return Path.Combine(CommonAppDataPath, CompanyName, ProductName); } }
        public string AppSettingsFileName { get { return "welneTixSettings.settings"; } }
        /// <summary>
        /// True only when the settings file already exists under LocalSettingsPath; the disk is
        /// checked on every access and the file is not opened.
        /// </summary>
        public bool SettingsSaved { get { return File.Exists(Path.Combine(LocalSettingsPath, AppSettingsFileName)); } }
        public static readonly string VISIT = "visit";
        public static readonly string SENDING = "sending";
        public static readonly string VISITID = "visitId";

        /// <summary>
        /// Two stages: a short ICMP ping to the REST host first, and only when it answers, the REST
        /// client's own connection test. A host that does not answer pings therefore gives false
        /// even when the API itself could be reached.
        /// </summary>
        public bool ConnectionAvailable
        {
            get
            {
                if (log.IsDebugEnabled) log.Debug("Check whether any network connection is available...");
                if (IsRestApiHostReachable())
                {
                    // is only the API reachable, since a network connection seems to be available
                    if (log.IsDebugEnabled) log.Debug("Check whether connection to prileVel server is available...");
                    // The REST client's answer is passed through as it is, so a host that answers
                    // pings but whose API check fails still gives false.
                    return PrileVelRestClient.Instance.IsConnectionAvailable();
                }
                else
                {
                    log.Warn("No network connection available?!?");
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true only for IPStatus.Success; a timeout, any other status or any exception,
        /// such as an unresolvable host name, gives false, so callers never see an exception from
        /// here.
        /// </summary>
        private static bool IsRestApiHostReachable()
        {
            try
            {
                // ping the REST API host
                PingOptions pingOptions = new PingOptions() { DontFragment = true }; // Create an buffer of 32B which will be sent
                byte[] dataBuffer = System.Text.Encoding.ASCII.GetBytes("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
                // This bound also caps how long ConnectionAvailable blocks the calling thread on
                // the ping before the REST check starts.
                int timeout = 500;   // Wait Timeout for 500ms
                if (log.IsDebugEnabled) log.Debug("Trying to ping '" + PrileVelRestClientCreator.Instance.GetRestClientBaseAddress().Host + "' with a timeout of " + timeout + "ms");
                // connecting
                PingReply reply;
                // Send runs synchronously, and the Ping is disposed right after it; the reply
                // object stays usable after disposal.
                using (Ping ping = new Ping())
                    reply = ping.Send(PrileVelRestClientCreator.Instance.GetRestClientBaseAddress().Host, timeout, dataBuffer, pingOptions);
                if (reply.Status == IPStatus.Success)
                {
                    // if the request*s* was successed
                    if (log.IsDebugEnabled) log.Debug("Ping result: " + reply.Status + " -> address: " + reply.Address + " - roundTrip time: " + reply.RoundtripTime + "ms");
                }
                else
                {
                    // something goes wrong cause the ping was not successed
                    log.Warn("Ping result: " + reply.Status);
                }
                return reply.Status == IPStatus.Success;
            }
            catch(Exception exception)
            {
                // Only the first inner exception's message is added; the null-conditional on the
                // address below keeps this log line from throwing when the base address is null.
                string exceptionMessageDetail = exception.InnerException != null ? "=> " + exception.InnerException.Message : "";
                log.Error("Ping to '" + PrileVelRestClientCreator.Instance.GetRestClientBaseAddress()?.Host + "' failed: " + exception.Message + " " + exceptionMessageDetail);
            }
            return false;
        }
    }
    #endregion // ApplicationSettings

    #region OutlookHelper
    /// <summary>
    /// Stateless helpers over Outlook COM objects; the only field is the logger.
    /// </summary>
    public static class OutlookHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every exception from the accessor, including the one raised when pa itself is null, is
        /// swallowed and returned as null, so null means either missing or unreadable.
        /// </summary>
        private static Object GetProperty(Microsoft.Office.Interop.Outlook.PropertyAccessor pa, string propertyTag)
        {
            try
            {
                return pa.GetProperty(propertyTag);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// When the organizer's address type is EX, the plain email property holds an Exchange
        /// address rather than an SMTP one, so the SMTP tag is read instead; other types read the
        /// email tag directly. A null appointment, a missing organizer or an unreadable property
        /// all end as an empty string, never null.
        /// </summary>
        public static string GetAppointmentOrganizerEmail(Microsoft.Office.Interop.Outlook.AppointmentItem appointment)
        {
            if (appointment != null)
            {
                // A missing organizer leaves pa null, and GetProperty then returns null for every
                // tag.
                Microsoft.Office.Interop.Outlook.PropertyAccessor pa = appointment.GetOrganizer()?.PropertyAccessor;
                string MAIL_Type = GetProperty(pa, ApplicationSettings.EMAIL_TYPE)?.ToString();

                // ToUpper makes the EX test case-insensitive; an empty or unreadable type falls to
                // the email-address branch.
                if (!string.IsNullOrEmpty(MAIL_Type) && MAIL_Type.ToUpper() == "EX")
                {
                    object smtp_address = GetProperty(pa, ApplicationSettings.PR_SMTP_ADDRESS);
                    if (log.IsDebugEnabled) log.Debug(string.Format("mailtype: {0} - PR_SMTP_ADDRESS: {1}", MAIL_Type, smtp_address));
                    return smtp_address == null ? "" : smtp_address.ToString();
                }
                else
                {
                    object email_address = GetProperty(pa, ApplicationSettings.PR_EMAIL_ADDRESS);
                    if (log.IsDebugEnabled) log.Debug(string.Format("mailtype: {0} - PR_EMAIL_ADDRESS: {1}", MAIL_Type, email_address));
                    return email_address == null ? "" : email_address.ToString();
                }
            }
            else
                return string.Empty;
        }

        public static string GetRecipientDomain(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            return GetRecipientDomain(recipient, false);
        }
        public static string GetRecipientDomain(Microsoft.Office.Interop.Outlook.Recipient recipient, bool withoutAtSign)
        {
            if (recipient != null)
            {
                string recipientEmail = GetRecipientEmail(recipient);
                if (!string.IsNullOrEmpty(recipientEmail))
                {
                    int idx = recipientEmail.IndexOf("@", StringComparison.Ordinal);
                    if (idx < 0)
                        return string.Empty;
                    // Takes everything from the first '@' to the end, so further '@' characters
                    // stay in the domain.
                    string recipientDomain = recipientEmail.Substring(idx, recipientEmail.Length - idx);
                    if (withoutAtSign)
                    {
                        // TrimStart removes every leading '@', not only the first one.
                        if (recipientDomain.StartsWith("@"))
                            recipientDomain = recipientDomain.TrimStart('@');
                    }
                    if (log.IsDebugEnabled) log.Debug("recipientDomain: " + recipientDomain);
                    return recipientDomain;
                }
            }
            else
            {
                if (log.IsDebugEnabled) log.Debug("recipient is null!?!");
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same extraction as GetRecipientDomain but always keeps the '@';
        /// GetAppointmentOrganizerEmail never returns null, so calling IndexOf on its result cannot
        /// throw.
        /// </summary>
        public static string GetOrganizerDomain(Microsoft.Office.Interop.Outlook.AppointmentItem appointment)
        {
            if(appointment != null)
            {
                string organizerEmail = GetAppointmentOrganizerEmail(appointment);
                    
                int idx = organizerEmail.IndexOf("@", StringComparison.Ordinal);
                if (idx < 0)
                    return string.Empty;
                string organizerDomain = organizerEmail.Substring(idx, organizerEmail.Length - idx);

                if (log.IsDebugEnabled) log.Debug("organizerDomain: " + organizerDomain);
                return organizerDomain;
            }
            else
            {
                if (log.IsDebugEnabled) log.Debug("appointment is null!?!");
                return string.Empty;
            }
        }

        /// <summary>
        /// True only when the address type can be read and equals EX, ignoring case; a null
        /// recipient or an unreadable property gives false.
        /// </summary>
        public static bool IsExchangeEmail(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            if (recipient != null)
            {
                Microsoft.Office.Interop.Outlook.PropertyAccessor pa = recipient.PropertyAccessor;
                object mail_Type = GetProperty(pa, ApplicationSettings.EMAIL_TYPE);
                if (log.IsDebugEnabled) log.Debug(string.Format("mailtype: {0}", mail_Type));
                if (mail_Type != null)
                {
                    return mail_Type.ToString().ToUpper() == "EX";
                }
            }
            return false;
        }

        /// <summary>
        /// Same EX-or-not selection as GetAppointmentOrganizerEmail, applied to a recipient; the
        /// result is never null.
        /// </summary>
        public static string GetRecipientEmail(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            if(recipient != null)
            {
                Microsoft.Office.Interop.Outlook.PropertyAccessor pa = recipient.PropertyAccessor;
                string MAIL_Type = GetProperty(pa, ApplicationSettings.EMAIL_TYPE)?.ToString();

                if (!string.IsNullOrEmpty(MAIL_Type) && MAIL_Type.ToUpper() == "EX")
                {
                    object smtp_address = GetProperty(pa, ApplicationSettings.PR_SMTP_ADDRESS);
                    if (log.IsDebugEnabled) log.Debug(string.Format("mailtype: {0} - PR_SMTP_ADDRESS: {1}", MAIL_Type, smtp_address));
                    return smtp_address == null ? "" : smtp_address.ToString();
                }
                else
                {
                    object email_address = GetProperty(pa, ApplicationSettings.PR_EMAIL_ADDRESS);
                    if (log.IsDebugEnabled) log.Debug(string.Format("mailtype: {0} - PR_EMAIL_ADDRESS: {1}", MAIL_Type, email_address));
                    return email_address == null ? "" : email_address.ToString();
                }
            }
            else
                return "";
        }
        /// <summary>
        /// Reads the display-name property through the accessor; a null recipient or an unreadable
        /// property gives an empty string.
        /// </summary>
        public static string GetRecipientName(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            if(recipient != null)
            {
                Microsoft.Office.Interop.Outlook.PropertyAccessor pa = recipient.PropertyAccessor;
                object pr_display_name = GetProperty(pa, ApplicationSettings.PR_DISPLAY_NAME);
                if (log.IsDebugEnabled) log.Debug(string.Format("PR_DISPLAY_NAME: {0}", pr_display_name));
                return pr_display_name == null ? "" : pr_display_name.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Returns null when the address entry is not an Exchange user or when any step throws,
        /// which covers a null recipient and a null AddressEntry.
        /// </summary>
        public static Microsoft.Office.Interop.Outlook.ExchangeUser GetExchangeUser(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            if (log.IsDebugEnabled) log.Debug("GetExchangeUser()");
            try
            {
                Microsoft.Office.Interop.Outlook.ExchangeUser exchangeUser = recipient.AddressEntry.GetExchangeUser();
                if(exchangeUser != null)
                {
                    if (log.IsDebugEnabled) log.Debug("ExchangeUser found!");
                }
                return exchangeUser;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a recipient from the text, resolves it against the address books and hands it to
        /// the recipient overload. The MAPI namespace fetched here is released in the finally
        /// block, so no reference to it may be kept after this call.
        /// </summary>
        public static Microsoft.Office.Interop.Outlook.ExchangeUser GetExchangeUser(string email)
        {
            if (log.IsDebugEnabled) log.Debug("GetExchangeUser(" + email + ")");
            Microsoft.Office.Interop.Outlook.NameSpace nameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");
            if(nameSpace != null)
            {
                try
                {
                    Microsoft.Office.Interop.Outlook.Recipient recipient = nameSpace.CreateRecipient(email);
                    // The result of Resolve is not checked; an unresolved recipient ends as null,
                    // either from the overload or from the catch below.
                    recipient.Resolve();
                    Microsoft.Office.Interop.Outlook.ExchangeUser exchangeUser = GetExchangeUser(recipient);
                    if (exchangeUser != null)
                    {
                        if (log.IsDebugEnabled) log.Debug("ExchangeUser found for '" +email +"'!");
                    }
                    return exchangeUser;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    if (nameSpace != null && System.Runtime.InteropServices.Marshal.IsComObject(nameSpace)) System.Runtime.InteropServices.Marshal.ReleaseComObject(nameSpace);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Searches only the default Contacts folder for items whose first, second or third email
        /// address equals the given text. Items not in conflict are copied into LocalContact
        /// objects and their COM objects released. Items in conflict are returned as live
        /// ContactItem objects inside the result, so the caller owns them. Any exception is logged,
        /// and the contacts gathered up to that point are still returned.
        /// </summary>
        public static LocalContactsResult GetLocalContactsByEmail(string email)
        {
            System.Collections.Generic.List<LocalContact> localContacts = new System.Collections.Generic.List<LocalContact>();
            System.Collections.Generic.List<Microsoft.Office.Interop.Outlook.ContactItem> inConflictContactItems = new System.Collections.Generic.List<Microsoft.Office.Interop.Outlook.ContactItem>();
            if (log.IsDebugEnabled) log.Debug("GetLocalContactsByEmail for email: "+ email);

            //Get ContactItems matching given email address from default Contacts folder
            Microsoft.Office.Interop.Outlook.Application outlookApp = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Outlook.NameSpace outlookNameSpace = outlookApp.Application.GetNamespace("MAPI");
            if (outlookNameSpace != null)
            {
                Microsoft.Office.Interop.Outlook.MAPIFolder contactsFolder = null;
                try
                {
                    contactsFolder = outlookNameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                    if(contactsFolder != null)
                    {
                        if (log.IsDebugEnabled) log.Debug("Using contacts folder '" + contactsFolder.AddressBookName + "' ("+ contactsFolder.FolderPath + ")");
                        string escapedEmail = email?.Replace("'", "''");
                        string filterSql = String.Format("[Email1Address]='{0}' OR [Email2Address]='{0}' OR [Email3Address]='{0}'", escapedEmail);
                        // Restrict lets Outlook pick out the matching items, so the managed loop
                        // below only sees matches.
                        Microsoft.Office.Interop.Outlook.Items matchingContactItems = contactsFolder.Items.Restrict(filterSql);
                        if (log.IsDebugEnabled) log.Debug(String.Format("#contactItems found for email '{0}': {1}", email, matchingContactItems.Count));
                        // The foreach casts each match to ContactItem; an item of another type
                        // throws, which ends the loop through the catch below.
                        foreach (Microsoft.Office.Interop.Outlook.ContactItem contactItem in matchingContactItems)
                        {
                            if (!contactItem.IsConflict)
                            {
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("Handling contactItem: "
                                        + "FirstName: " + contactItem.FirstName
                                        + " - LastName: " + contactItem.LastName
                                        + " - BusinessAddressStreet: " + contactItem.BusinessAddressStreet
                                        + " - BusinessAddressPostalCode: " + contactItem.BusinessAddressPostalCode
                                        + " - BusinessAddressCity: " + contactItem.BusinessAddressCity
                                        + " - BusinessAddressCountry: " + contactItem.BusinessAddressCountry
                                        + " - CompanyName: " + contactItem.CompanyName
                                        + " - Email1Address: " + contactItem.Email1Address
                                        + " - Email2Address: " + contactItem.Email2Address
                                        + " - Email3Address: " + contactItem.Email3Address
                                        + " - BusinessTelephoneNumber: " + contactItem.BusinessTelephoneNumber
                                        + " - MobileTelephoneNumber: " + contactItem.MobileTelephoneNumber
                                        );
                                }

                                LocalContact localContact = new LocalContact()
                                {
                                    FirstName = contactItem.FirstName,
                                    LastName = contactItem.LastName,
                                    Street = contactItem.BusinessAddressStreet,
                                    PostalCode = contactItem.BusinessAddressPostalCode,
                                    City = contactItem.BusinessAddressCity,
                                    Country = contactItem.BusinessAddressCountry,
                                    CompanyName = contactItem.CompanyName,
                                    Email1 = contactItem.Email1Address,
                                    Email2 = contactItem.Email2Address,
                                    Email3 = contactItem.Email3Address,
                                    WorkPhone = contactItem.BusinessTelephoneNumber,
                                    Mobile = contactItem.MobileTelephoneNumber
                                };
                                if (contactItem.HasPicture)
                                {
                                    // Outlook keeps a contact's picture as an attachment with this
                                    // name; its raw bytes come from the binary attachment-data
                                    // property.
                                    Microsoft.Office.Interop.Outlook.Attachment attachment = contactItem.Attachments["ContactPicture.jpg"];
                                    var binData = attachment.PropertyAccessor.GetProperty(ApplicationSettings.PR_ATTACH_DATA_BIN);
                                    using (var mStream = new System.IO.MemoryStream(binData))
                                    using (var streamImage = System.Drawing.Image.FromStream(mStream))
                                    {
                                        // GDI+ requires the stream to stay open for the image's
                                        // lifetime, so the picture is a copy that needs no stream.
                                        localContact.Picture = new System.Drawing.Bitmap(streamImage);
                                    }
                                    // The attachment is released only after the bitmap copy
                                    // exists.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(attachment);
                                }
                                else
                                {
                                    // Contacts without a picture get the avatar image from the
                                    // project resources.
                                    localContact.Picture = Properties.Resources.OutlookAvatar;
                                }
                                if (log.IsDebugEnabled) log.Debug(string.Format("Using contact: {0}", localContact));
                                localContacts.Add(localContact);
                                // Released only after every field has been copied; reading the
                                // item after this release fails.
                                if (contactItem != null && System.Runtime.InteropServices.Marshal.IsComObject(contactItem)) System.Runtime.InteropServices.Marshal.ReleaseComObject(contactItem);
                            }
                            else
                            {
                                log.Warn("Skipping contact item for '" + email + "' because it is in conflict...");
                                // Not released here, because the item is handed to the caller
                                // through LocalContactsResult.
                                inConflictContactItems.Add(contactItem);
                            }
                        }
                    }
                    else
                    {
                        if (log.IsDebugEnabled) log.Debug("Contacts folder not found!");
                    }
                }
                catch(Exception exception)
                {
                    log.Error("Error while reading contactItems: " + exception.Message, exception);
                }
                finally
                {
                    // Both the folder and the namespace are released even after an error; the
                    // Application object is left alone.
                    if (contactsFolder != null && System.Runtime.InteropServices.Marshal.IsComObject(contactsFolder)) System.Runtime.InteropServices.Marshal.ReleaseComObject(contactsFolder);
                    if (outlookNameSpace != null && System.Runtime.InteropServices.Marshal.IsComObject(outlookNameSpace)) System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookNameSpace);
                }
            }
            // When the namespace or the folder is missing, the result holds two empty lists.
            return new LocalContactsResult(localContacts, inConflictContactItems);
        }

    }
    #endregion // OutlookHelper

}
