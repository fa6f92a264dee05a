/*
 * Boxes a bool in a mutable reference object, so every holder shares one value.
 */
namespace OutlookMailItemTaskPane.Wrappers
{
    public class BoolWrapper
    {
        public bool Value { get; set; }
        public BoolWrapper(bool value)
        {
            Value = value;
        }
    }
}
