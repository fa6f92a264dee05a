using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customTimeValue")]
    public class CustomTimeValue : CustomValue
    {
        // Empty, not null: the form binds it to a MaskedTextBox, whose Text setter fails on null under Mono.
        private string _value = "";

        [XmlElement(Namespace = "", ElementName = "value")]
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
