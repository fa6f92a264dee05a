using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// The number travels as the text the form's numeric field shows.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customNumericValue")]
    public class CustomNumericValue : CustomValue
    {
        private string _valueString;

        [XmlElement(Namespace = "", ElementName = "value")]
        public string ValueString
        {
            get { return _valueString; }
            set
            {
                _valueString = value;
                OnPropertyChanged(nameof(ValueString));
            }
        }
    }
}
