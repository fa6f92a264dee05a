using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the companies reply; each "company" child in namespace "tp" becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "companies")]
	public class Companies
	{
		[XmlElement(Namespace = "tp", ElementName = "company")]
		public List<Company> CompanyList { get; set; }
	}
}
