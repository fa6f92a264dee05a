/*
 * Maps a company element in the tp namespace to a name and postal address fields for
 * XmlSerializer; the class is also marked Serializable. Id and CountryId are nullable ints, and
 * the linked Country object is kept out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "company")]

	public class Company
	{

		private int? idField;

		private string nameField;

		private string streetField;

		private string postalCodeField;

		private string cityField;

		private int? countryIdField;

		/// <summary>
		/// IsNullable true makes a null Id serialize as an empty element with xsi:nil rather than
		/// be left out. The same holds for street, postal code, city and country id, while a null
		/// Name is omitted.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "id")]
		public int? Id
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

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "name")]
		public string Name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "street")]
		public string Street
		{
			get
			{
				return streetField;
			}
			set
			{
				streetField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "postalCode")]
		public string PostalCode
		{
			get
			{
				return postalCodeField;
			}
			set
			{
				postalCodeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "city")]
		public string City
		{
			get
			{
				return cityField;
			}
			set
			{
				cityField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "countryId")]
		public int? CountryId
		{
			get
			{
				return countryIdField;
			}
			set
			{
				countryIdField = value;
			}
		}


		/// <summary>
		/// Not read from or written to the XML, so after deserialization it stays null until other
		/// code assigns it; only CountryId travels in the document.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Country Country { get; set; }

		/// <summary>
		/// Null parts concatenate as empty text: Name "North" with no City gives "North ()".
		/// </summary>
		public override string ToString()
		{
			return Name + " (" + City + ")";
		}
	}
}
