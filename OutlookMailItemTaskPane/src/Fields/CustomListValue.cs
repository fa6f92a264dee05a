using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customListValue")]
    public class CustomListValue : CustomValue
    {
        private int? _value;

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "value")]
        public int? Value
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
