/*
 * Kinds of rule validation, with Unknown at zero as the default.
 */
namespace OutlookMailItemTaskPane.Models
{
    public enum RuleValidationTypeEnum
    {
        Unknown,
        Company,
        EmailDomain,
        Office,
        EmailAddress
    }
}
