using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customDateTimeValue")]
    public class CustomDateTimeValue : CustomValue
    {
        private DateTime? _value;

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "value")]
        public DateTime? Value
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
