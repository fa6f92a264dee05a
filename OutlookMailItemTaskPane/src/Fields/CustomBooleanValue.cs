using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customBooleanValue")]
    public class CustomBooleanValue : CustomValue
    {
        private bool _value;

        [XmlElement(Namespace = "", ElementName = "value")]
        public bool Value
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
