using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the countries reply; each "country" child in namespace "tp" becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "countries")]
	public class Countries
	{
		[XmlElement(Namespace = "tp", ElementName = "country")]
		public List<Country> CountryList { get; set; }
	}
}
