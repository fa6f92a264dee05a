/*
 * Maps a site element in the tp namespace to an id, a description and its buildings; Site is the
 * top of the site, building, room tree.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "site")]
	public class Site
	{

		private int idField;

		private string descriptionField;

		private List<Building> buildingsField;

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "id")]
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

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "description")]
		public string Description
		{
			get
			{
				return descriptionField;
			}
			set
			{
				descriptionField = value;
			}
		}

		/// <summary>
		/// Buildings sit in an unqualified buildings wrapper, with each building item in tp,
		/// matching how Building nests its rooms. An absent wrapper leaves the list null.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "buildings", Namespace = "")]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "building", Namespace = "tp")]
		public List<Building> Buildings
		{
			get
			{
				return buildingsField;
			}
			set
			{
				buildingsField = value;
			}
		}

		/// <summary>
		/// The text form is the description alone.
		/// </summary>
		public override string ToString()
		{
			return Description;
		}
	}
}
