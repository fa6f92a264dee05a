using System;
using System.Globalization;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// The XML carries the date and time as ValueString (ISO with offset); Value is the same moment for the form.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customDateTimeValue")]
    public class CustomDateTimeValue : CustomValue
    {
        private DateTime? _value;

        [XmlIgnore]
        public DateTime? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Reads ISO text as well as the current culture's date and time text; empty text clears the value.
        /// </summary>
        [XmlElement(Namespace = "", ElementName = "value")]
        public string ValueString
        {
            get { return _value?.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture); }
            set { Value = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value); }
        }
    }
}
