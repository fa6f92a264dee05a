using System.Collections.Generic;

namespace OutlookMailItemTaskPane
{
    /// <summary>
    /// Texts that ThisAddIn.LoadText keeps for the mail hooks.
    /// </summary>
    public sealed class PrileVelContext
    {
        public static PrileVelContext Instance { get; } = new PrileVelContext();

        public string ExchangeConnectionErrorTitle { get; set; }
        public string ThirdPartyRuleSetValidationFailureTextLine1 { get; set; }
        public string ThirdPartyRuleSetValidationFailureTextLine2 { get; set; }
        public string ThirdPartyRuleSetValidationFailureSolutionText { get; set; }
        public string ContinueAnyway { get; set; }
        public string ReloadDisabledPlugin { get; set; }
        public string ContactConflictMessage { get; set; }
        public string ContactConflictSolution { get; set; }

        /// <summary>
        /// Manager warnings, keyed by MailItemConfig.EmailData.
        /// </summary>
        public Dictionary<string, string> ManagerTextPhrases { get; } = new Dictionary<string, string>();

        private PrileVelContext()
        {
        }
    }
}
