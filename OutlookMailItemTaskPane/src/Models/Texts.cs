using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the texts reply; each "text" child in namespace "tp" becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "texts")]
	public class Texts
	{
		[XmlElement(Namespace = "tp", ElementName = "text")]
		public List<Text> Text { get; set; }
	}
}
