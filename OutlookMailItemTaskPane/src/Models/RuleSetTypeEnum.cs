/*
 * Rule set kinds; Unknown is zero, so uninitialised values read as Unknown.
 */
namespace OutlookMailItemTaskPane.Models
{
    public enum RuleSetTypeEnum
    {
        Unknown,
        Outlook
    }
}
