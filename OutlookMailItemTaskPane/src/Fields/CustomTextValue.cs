using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customTextValue")]
    public class CustomTextValue : CustomValue
    {
        private string _value;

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
