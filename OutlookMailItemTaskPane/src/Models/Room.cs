/*
 * Maps a room element in the tp namespace to an id and a description; Room is the leaf of the
 * site, building, room tree.
 */
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "room")]

	public class Room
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


		/// <summary>
		/// Shows just the description, which is null when none was read.
		/// </summary>
		public override string ToString()
		{
			return Description;
		}
	}
}
