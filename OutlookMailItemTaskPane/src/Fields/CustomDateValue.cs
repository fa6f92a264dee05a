using System;
using System.Globalization;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// The XML carries the date as ValueString ("yyyy-MM-dd"); Value is the same date for the form.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customDateValue")]
    public class CustomDateValue : CustomValue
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
        /// Reads ISO text as well as the current culture's date text; empty text clears the date.
        /// </summary>
        [XmlElement(Namespace = "", ElementName = "value")]
        public string ValueString
        {
            get { return _value?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            set { Value = string.IsNullOrEmpty(value) ? (DateTime?)null : DateTime.Parse(value).Date; }
        }
    }
}
