using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Integer with an "editable" flag; the text of the element carries the value. A struct, so the
	/// visit's id references are Nullable and go out as xsi:nil when not set.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public struct EditableIntegerType
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "editable")]
		public bool Editable { get; set; }

		[System.Xml.Serialization.XmlTextAttribute()]
		public int Value { get; set; }
	}
}
