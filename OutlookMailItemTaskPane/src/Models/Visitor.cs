using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// Visitor record; like Company.Country, Company is filled in locally from CompanyId (GetCompany) and
	/// is never serialized. The avatar and GetCompany are in the add-in's part, API_Calls/Visitor.AddIn.cs.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "visitor")]
	public partial class Visitor
	{
		public Visitor()
		{
		}

		/// <summary>
		/// A visitor known only by the address, not (yet) stored on the server: Id stays null.
		/// </summary>
		public Visitor(string email)
		{
			Email = email;
		}

		[XmlElement(Namespace = "", IsNullable = true, ElementName = "id")]
		public int? Id { get; set; }

		[XmlElement(Namespace = "", ElementName = "firstName")]
		public string FirstName { get; set; }

		[XmlElement(Namespace = "", ElementName = "lastName")]
		public string LastName { get; set; }

		[XmlElement(Namespace = "", ElementName = "secondLastName")]
		public string SecondLastName { get; set; }

		[XmlElement(Namespace = "", ElementName = "email")]
		public string Email { get; set; }

		[XmlElement(Namespace = "", ElementName = "phone")]
		public string Phone { get; set; }

		[XmlElement(Namespace = "", ElementName = "companyId")]
		public int CompanyId { get; set; }

		[XmlElement(Namespace = "", IsNullable = true, ElementName = "comments")]
		public string Comments { get; set; }

		/// <summary>
		/// Base64 text in the XML, as Host.Picture.
		/// </summary>
		[XmlElement(Namespace = "", ElementName = "picture")]
		public byte[] Picture { get; set; }

		/// <summary>
		/// Never null, so the participant list can show the company name of any visitor.
		/// </summary>
		[XmlIgnore]
		public Company Company { get; set; } = new Company();

		[XmlIgnore]
		public string ErpNo { get; set; }

		[XmlIgnore]
		public VisitorType VisitorType { get; set; }

		/// <summary>
		/// Gives e.g. "Mira Tolven &lt;mira.tolven@company.example&gt; (id: 3)"; the id is empty for a
		/// visitor not stored on the server.
		/// </summary>
		public override string ToString()
		{
			return $"{FirstName} {LastName} <{Email}> (id: {Id})";
		}
	}

	public class VisitorType
	{
		public bool Aware { get; set; }
	}
}
