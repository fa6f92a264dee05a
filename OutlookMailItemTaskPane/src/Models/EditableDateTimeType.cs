/*
 * Carries a date-time as XML element text plus an editable attribute; Value converts between that
 * text and a DateTimeOffset.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "editableDateTimeType")]

	public class EditableDateTimeType
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "editable")]
		public bool Editable {
			get;
			set;
		}

		[System.Xml.Serialization.XmlTextAttribute(typeof(string))]
		public String Value
		{
			// Fractional seconds are not written, so a read-then-write round trip drops them.
			get {
				// Writes ISO form with the offset, e.g. 2020-01-02T03:04:05+01:00, in any culture.
				return DateTimeOffset.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
			}
			set {
				// Invariant culture makes parsing independent of the locale. Text without an
				// offset gets the local offset, and malformed text throws a FormatException.
				DateTimeOffset = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public DateTimeOffset DateTimeOffset {
			get;
			set;
		}
	}
}
