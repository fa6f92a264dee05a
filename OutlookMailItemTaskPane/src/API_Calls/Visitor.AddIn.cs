using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using OutlookMailItemTaskPane.API_Calls;

namespace OutlookMailItemTaskPane.Models
{
	/// <summary>
	/// The add-in's part of the visitor (the model part is Models/Visitor.cs): the avatar and the company
	/// lookup need the add-in's resources and REST client.
	/// </summary>
	public partial class Visitor
	{
		private Image image;

		/// <summary>
		/// The visitor's picture, or Outlook's avatar if prileVel has none.
		/// </summary>
		[XmlIgnore]
		public Image Image
		{
			get
			{
				// GDI+ needs the stream for the image's lifetime, so it is left open.
				return image ?? (image = Picture != null && Picture.Length > 0 ? Image.FromStream(new MemoryStream(Picture)) : Properties.Resources.OutlookAvatar);
			}
		}

		/// <summary>
		/// Fill Company from CompanyId; it stays as it is if prileVel knows no such company.
		/// </summary>
		public void GetCompany()
		{
			PrileVelRestClient.Instance.RequestCompanyData(this);
		}
	}
}
