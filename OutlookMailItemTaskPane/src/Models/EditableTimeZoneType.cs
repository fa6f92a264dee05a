/*
 * Holds a time zone for XML as two identifier strings, one per naming scheme, plus an editable
 * attribute on the element.
 */
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "editableTimeZoneType")]

	public class EditableTimeZoneType
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "editable")]
		public bool Editable {
			get;
			set;
		}

		/// <summary>
		/// A null id is written as an empty element marked xsi:nil instead of being left out; the
		/// same applies to the next id.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "olsonTzId")]
		public string OlsonTzId {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "windowsTzId")]
		public string WindowsTzId {
			get;
			set;
		}
	}
}
