/*
 * Maps a text element in the tp namespace that holds one key and its value as unqualified child
 * elements. Both are plain strings with no checks, and a null one is left out of the XML on write.
 */
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "text")]

	public class Text
	{

		private string keyField;

		private string valueField;

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "key")]
		public string Key
		{
			get
			{
				return keyField;
			}
			set
			{
				keyField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "value")]
		public string Value
		{
			get
			{
				return valueField;
			}
			set
			{
				valueField = value;
			}
		}
	}
}
