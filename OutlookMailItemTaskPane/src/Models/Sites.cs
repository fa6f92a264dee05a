using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the sites reply; each "site" child in namespace "tp" becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "sites")]
	public class Sites
	{
		[XmlElement(Namespace = "tp", ElementName = "site")]
		public List<Site> SiteList { get; set; }
	}
}
