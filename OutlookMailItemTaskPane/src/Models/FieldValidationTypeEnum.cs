/*
 * Comparison kinds for a field validation, with Unknown at zero so any unset value reads as
 * Unknown.
 */
namespace OutlookMailItemTaskPane.Models
{
    public enum FieldValidationTypeEnum
    {
        Unknown,
        Equals,
        EqualsNot,
        StartsWith,
        Contains,
        ContainsNot,
        LessThan,
        MoreThan,
        DateYounger,
        DateOlder,
        Empty,
        NotEmpty
    }
}
