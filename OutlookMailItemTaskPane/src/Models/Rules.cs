/*
 * Maps an unnamespaced rules XML root whose textRule children, in the tp namespace, deserialize
 * into TextRules.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[XmlRoot(ElementName = "rules", Namespace = "", IsNullable = false)]
	[XmlType(AnonymousType = true)]
	public class Rules
	{
		[XmlElement("textRule", Namespace = "tp")]
		public List<TextRule> TextRules { get; set; }
		
		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(" - ").Append("TextRules: [");
			// Appends each rule's text with no separator between them; TextRules must be set,
			// since a foreach over null throws.
			foreach (var textRule in TextRules)
			{
				builder.Append(textRule.ToString());
			}
			builder.Append("]");
			return builder.ToString();
		}
	}
}
