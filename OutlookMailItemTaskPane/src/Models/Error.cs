/*
 * Maps an error element with no namespace, unlike the tp-namespaced models. Id is an XML
 * attribute, while reason and solution are child elements.
 */
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "error")]

	public class Error
	{

		private string reasonField;

		private string solutionField;

		private int idField;

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "reason")]
		public string Reason
		{
			get
			{
				return reasonField;
			}
			set
			{
				reasonField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "solution")]
		public string Solution
		{
			get
			{
				return solutionField;
			}
			set
			{
				solutionField = value;
			}
		}

		/// <summary>
		/// Read from the attribute, as in &lt;error id="3"&gt;; if the attribute is missing, Id
		/// stays 0.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "id")]
		public int Id
		{
			get
			{
				return idField;
			}
			set
			{
				idField = value;
			}
		}
	}
}
