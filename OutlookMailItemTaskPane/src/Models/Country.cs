/*
 * Maps a country element in the tp namespace and defines equality by Description alone, so Id
 * plays no part in comparisons, hashing or lookups.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "country")]

	public class Country
	{

		private int idField;

		private string descriptionField;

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

		public override string ToString()
		{
			return Description;
		}

		/// <summary>
		/// Countries with Id 1 and Id 2 but the same Description are equal. Any non-Country
		/// argument, including null, returns false.
		/// </summary>
		public override bool Equals(Object obj)
		{
			Country countryObj = obj as Country;
			if (countryObj != null)
			{
				return this.Description == countryObj.Description;
			}
			return false;
		}

		/// <summary>
		/// Hashes the same Description that Equals compares, which keeps equal countries in the
		/// same hash bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Description.GetHashCode();
		}
	}
}
