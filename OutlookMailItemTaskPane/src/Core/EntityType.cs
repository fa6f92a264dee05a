/*
 * Two entity kinds, Visit and Visitor, numbered zero and one.
 */
namespace OutlookMailItemTaskPane.Core
{
    public enum EntityType
    {
        Visit,
        Visitor
    }
}
