using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Root of the visitTypes reply; each "visitType" child without namespace becomes one list entry.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "visitTypes")]
	public class VisitTypes
	{
		[XmlElement(Namespace = "", ElementName = "visitType")]
		public List<VisitType> VisitTypeList { get; set; }
	}
}
