using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the visits reply; each "visit" child in namespace "tp" becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "visits")]
	public class Visits
	{
		[XmlElement(Namespace = "tp", ElementName = "visit")]
		public List<Visit> VisitList { get; set; }
	}
}
