/*
 * Maps a building element in the tp namespace to an id, a description and the rooms it holds. This
 * places Building between Site and Room in the site, building, room tree.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "building")]

	public class Building
	{

		private int idField;

		private string descriptionField;

		private List<Room> roomsField;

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
		/// Rooms sit inside an unqualified rooms wrapper, while each room item is in the tp
		/// namespace; the list stays null when the wrapper is absent.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "rooms", Namespace = "")]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "room", Namespace = "tp")]
		public List<Room> Rooms
		{
			get
			{
				return roomsField;
			}
			set
			{
				roomsField = value;
			}
		}

		/// <summary>
		/// The text form is the description alone, so it is null when none is set.
		/// </summary>
		public override string ToString()
		{
			return Description;
		}
	}
}
