/*
 * Internal field grouping into Host, Visit and Visitor, numbered zero to two.
 */
namespace OutlookMailItemTaskPane.Core
{
    internal enum FieldGroupType
    {
        Host,
        Visit,
        Visitor
    }
}
