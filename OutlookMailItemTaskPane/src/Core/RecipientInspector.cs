/*
 * Decides whether an Outlook recipient counts as a visitor. InitializeRuleSets and
 * InitializeGlobalAddressList fill the two fields that IsVisitor reads, and each replaces its
 * field with a new collection rather than changing it in place. Until rule sets have been loaded,
 * the list is empty and IsVisitor falls back to comparing e-mail domains. Otherwise IsVisitor
 * gathers four texts for the recipient: company, domain, office and address. Holds then checks
 * each rule against the text for its field, and the rule-set logic combines the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using Exception = System.Exception;

namespace OutlookMailItemTaskPane.Core
{
    /// <summary>
    /// Decides whether an attendee is an outside visitor from the server's active OUTLOOK rule sets.
    /// Company and office come from the address book (preloaded from the global address list when
    /// GlobalAddressListCachingEnabled).
    /// </summary>
    public sealed class RecipientInspector
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Lazy's default mode is thread-safe, so exactly one instance is created, on first use of
        /// Instance.
        /// </summary>
        private static readonly Lazy<RecipientInspector> _instance = new Lazy<RecipientInspector>(() => new RecipientInspector());
        public static RecipientInspector Instance { get { return _instance.Value; } }

        // Replaced as a whole, so a lookup on another thread sees either the old or the new contents.
        private List<RuleSet> _ruleSets = new List<RuleSet>();
        /// <summary>
        /// Addresses are matched ignoring case, so differently cased spellings of one address find
        /// the same entry.
        /// </summary>
        private Dictionary<string, Tuple<string, string>> _companyAndOffice = new Dictionary<string, Tuple<string, string>>(StringComparer.OrdinalIgnoreCase);

        private RecipientInspector()
        {
        }

        public void InitializeGlobalAddressList()
        {
            // The cache is filled in a local dictionary and published in one assignment. IsVisitor
            // therefore never sees it half filled, and with caching turned off the old cache is
            // replaced by an empty one.
            var companyAndOffice = new Dictionary<string, Tuple<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (Properties.Settings.Default.GlobalAddressListCachingEnabled)
            {
                try
                {
                    foreach (AddressEntry addressEntry in Globals.ThisAddIn.Application.GetNamespace("MAPI").GetGlobalAddressList().AddressEntries)
                    {
                        ExchangeUser exchangeUser = addressEntry.GetExchangeUser();
                        // Entries without an Exchange user or an SMTP address are skipped; if an
                        // address repeats, the last entry wins.
                        if (!string.IsNullOrEmpty(exchangeUser?.PrimarySmtpAddress))
                            companyAndOffice[exchangeUser.PrimarySmtpAddress] = Tuple.Create(exchangeUser.CompanyName, exchangeUser.OfficeLocation);
                    }
                }
                catch (Exception ex)
                {
                    // After a failure, the entries read before the error are still published
                    // below.
                    DialogHandler.ShowWarningMessage($"Reading the global address list failed ({ex.Message})", Properties.Settings.Default.exchangeConnectionError, Properties.Settings.Default.exchangeConnectionErrorTitle, ex);
                }
            }
            _companyAndOffice = companyAndOffice;
            if (log.IsDebugEnabled) log.Debug($"{companyAndOffice.Count} address book entries cached");
        }

        /// <summary>
        /// Keeps the active OUTLOOK rule sets; on failure the previous ones stay.
        /// </summary>
        public void InitializeRuleSets()
        {
            try
            {
                RuleSets ruleSets = PrileVelRestClient.Instance.GetRuleSets();
                // A null reply or list becomes an empty list, which switches IsVisitor to the
                // domain comparison.
                _ruleSets = (ruleSets?.RuleSetList ?? new List<RuleSet>()).Where(r => r.Active && r.RuleSetType == RuleSetTypeEnum.Outlook).ToList();
                if (log.IsDebugEnabled) log.Debug($"{_ruleSets.Count} active OUTLOOK rule sets");
            }
            catch (Exception ex)
            {
                log.Error($"Retrieving rule sets failed ({ex.Message})!", ex);
            }
        }

        /// <summary>
        /// A recipient is a visitor when a rule set says so: none of its exclusion rules holds, and
        /// "all rules hold" equals ValidWhenNoRulesViolated. Without rule sets, a recipient outside the
        /// current user's e-mail domain is a visitor.
        /// </summary>
        public bool IsVisitor(Recipient recipient)
        {
            string email = OutlookHelper.GetRecipientEmail(recipient);
            string domain = OutlookHelper.GetRecipientDomain(recipient, true);
            // The list is read into a local once, so the whole call uses a single list even if
            // InitializeRuleSets replaces the field meanwhile.
            List<RuleSet> ruleSets = _ruleSets;
            if (!ruleSets.Any())
                return !domain.Equals(OutlookHelper.GetRecipientDomain(Globals.ThisAddIn.Application.Session.CurrentUser, true), StringComparison.OrdinalIgnoreCase);

            // On a cache miss, Exchange is asked for this recipient. Without an Exchange user,
            // company and office are null, which Holds treats as empty text.
            if (!_companyAndOffice.TryGetValue(email, out Tuple<string, string> companyAndOffice))
            {
                ExchangeUser exchangeUser = OutlookHelper.GetExchangeUser(recipient);
                companyAndOffice = Tuple.Create(exchangeUser?.CompanyName, exchangeUser?.OfficeLocation);
            }
            var values = new Dictionary<RuleValidationTypeEnum, string>
            {
                { RuleValidationTypeEnum.Company, companyAndOffice.Item1 },
                { RuleValidationTypeEnum.EmailDomain, domain },
                { RuleValidationTypeEnum.Office, companyAndOffice.Item2 },
                { RuleValidationTypeEnum.EmailAddress, email }
            };
            // One matching rule set is enough. Take a set with ValidWhenNoRulesViolated true, no
            // exclusion rules and one rule "Office StartsWith B". Office "B2" makes the rule hold,
            // All is true, which equals the flag, so the recipient is a visitor; office "C1" gives
            // false and does not. With the flag false, a set matches only when at least one rule
            // fails, so a set with no rules never matches.
            bool isVisitor = ruleSets.Any(ruleSet =>
                !(ruleSet.ExclusionRulesList?.TextRules ?? new List<TextRule>()).Any(rule => Holds(rule, values)) &&
                (ruleSet.RulesList?.TextRules ?? new List<TextRule>()).All(rule => Holds(rule, values)) == ruleSet.ValidWhenNoRulesViolated);
            if (log.IsDebugEnabled) log.Debug($"'{email}' (company: {companyAndOffice.Item1}, office: {companyAndOffice.Item2}) is visitor: {isVisitor}");
            return isVisitor;
        }

        /// <summary>
        /// Texts compare ignoring case; a rule on an unknown field or with a date comparison never holds.
        /// </summary>
        private static bool Holds(TextRule rule, Dictionary<RuleValidationTypeEnum, string> values)
        {
            if (!values.TryGetValue(rule.RuleValidationType, out string value)) return false;
            // A missing value counts as empty text, so Empty holds for an unknown company and
            // NotEmpty does not.
            value = value ?? "";
            string ruleValue = rule.Value ?? "";
            switch (rule.FieldValidationType)
            {
                case FieldValidationTypeEnum.Equals: return value.Equals(ruleValue, StringComparison.OrdinalIgnoreCase);
                case FieldValidationTypeEnum.EqualsNot: return !value.Equals(ruleValue, StringComparison.OrdinalIgnoreCase);
                case FieldValidationTypeEnum.StartsWith: return value.StartsWith(ruleValue, StringComparison.OrdinalIgnoreCase);
                // An empty rule value is found at index 0, so Contains always holds and
                // ContainsNot never does; StartsWith likewise always holds.
                case FieldValidationTypeEnum.Contains: return value.IndexOf(ruleValue, StringComparison.OrdinalIgnoreCase) >= 0;
                case FieldValidationTypeEnum.ContainsNot: return value.IndexOf(ruleValue, StringComparison.OrdinalIgnoreCase) < 0;
                // The comparison is ordinal by characters, not numeric: "10" is less than "9"
                // because '1' sorts before '9'.
                case FieldValidationTypeEnum.LessThan: return string.Compare(value, ruleValue, StringComparison.OrdinalIgnoreCase) < 0;
                case FieldValidationTypeEnum.MoreThan: return string.Compare(value, ruleValue, StringComparison.OrdinalIgnoreCase) > 0;
                case FieldValidationTypeEnum.Empty: return string.IsNullOrWhiteSpace(value);
                case FieldValidationTypeEnum.NotEmpty: return !string.IsNullOrWhiteSpace(value);
                default: return false;
            }
        }
    }
}
