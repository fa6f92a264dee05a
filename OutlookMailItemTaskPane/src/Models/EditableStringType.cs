using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Text with an "editable" flag; the text of the element carries the value.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "editableStringType")]
	public class EditableStringType
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "editable")]
		public bool Editable { get; set; }

		[System.Xml.Serialization.XmlTextAttribute()]
		public string Value { get; set; }
	}
}
