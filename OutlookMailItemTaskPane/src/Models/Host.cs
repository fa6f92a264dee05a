/*
 * Maps a host element in the tp namespace to personal and contact data, a department id, an
 * optional picture, comments and seven lists of custom values, one list per value kind. Each
 * property is a plain pass-through to a private field, so all defaults and parsing come from
 * XmlSerializer. Scalar children are unqualified. Each custom list has its own unqualified wrapper
 * and item elements, unlike Building and Site, whose items are in tp.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using OutlookMailItemTaskPane.Fields;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "host")]
	public class Host
	{


		private uint idField;

		private string firstNameField;

		private string lastNameField;

		private string secondLastNameField;

		private string phoneField;

		private string cellPhoneField;

		private string emailField;

		private int departmentIdField;

		private byte[] pictureField;

		private string commentsField;

		/// <summary>
		/// The backing fields for the custom lists start null, and nothing in this class fills
		/// them.
		/// </summary>
		private List<CustomBooleanValue> customBooleanValuesField;

		private List<CustomDateValue> customDateValuesField;

		private List<CustomDateTimeValue> customDateTimeValuesField;

		private List<CustomListValue> customListValuesField;

		private List<CustomNumericValue> customNumericValuesField;

		private List<CustomTextValue> customTextValuesField;

		private List<CustomTimeValue> customTimeValuesField;

		/// <summary>
		/// Unsigned, so a negative number in the id element makes deserialization fail rather than
		/// wrap around.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "id")]
		public uint Id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		/// <summary>
		/// The name and contact strings have no IsNullable setting. A null value therefore leaves
		/// the element out of the XML, and a missing element leaves the property null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "firstName")]
		public string FirstName
		{
			get
			{
				return this.firstNameField;
			}
			set
			{
				this.firstNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "lastName")]
		public string LastName
		{
			get
			{
				return this.lastNameField;
			}
			set
			{
				this.lastNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "secondLastName")]
		public string SecondLastName
		{
			get
			{
				return this.secondLastNameField;
			}
			set
			{
				this.secondLastNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "phone")]
		public string Phone
		{
			get
			{
				return this.phoneField;
			}
			set
			{
				this.phoneField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "cellPhone")]
		public string CellPhone
		{
			get
			{
				return this.cellPhoneField;
			}
			set
			{
				this.cellPhoneField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "email")]
		public string Email
		{
			get
			{
				return this.emailField;
			}
			set
			{
				this.emailField = value;
			}
		}

		/// <summary>
		/// Not nullable, so a missing departmentId element leaves 0, which cannot be told apart
		/// from an explicit 0.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "departmentId")]
		public int DepartmentId
		{
			get
			{
				return this.departmentIdField;
			}
			set
			{
				this.departmentIdField = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes the bytes as base64 text and decodes them on read; a null array
		/// omits the element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "picture")]
		public byte[] Picture
		{
			get
			{
				return this.pictureField;
			}
			set
			{
				this.pictureField = value;
			}
		}

		/// <summary>
		/// Unlike the other strings, a null comment is written as an empty element with xsi:nil, so
		/// a reader sees the element even when it has no value.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", IsNullable = true, ElementName = "comments")]
		public string Comments
		{
			get
			{
				return this.commentsField;
			}
			set
			{
				this.commentsField = value;
			}
		}

		/// <summary>
		/// The seven custom lists share one pattern: a wrapper element named after the list, with
		/// one item element per entry. No list is created up front. A list is null when its wrapper
		/// is absent and empty when the wrapper has no items, and a null list is written with no
		/// wrapper at all.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customBooleanValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customBooleanValue", Namespace = "", IsNullable = false)]
		public List<CustomBooleanValue> CustomBooleanValues
		{
			get
			{
				return this.customBooleanValuesField;
			}
			set
			{
				this.customBooleanValuesField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customDateValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customDateValue", Namespace = "", IsNullable = false)]
		public List<CustomDateValue> CustomDateValues
		{
			get
			{
				return this.customDateValuesField;
			}
			set
			{
				this.customDateValuesField = value;
			}
		}

		/// <summary>
		/// Date-time values are kept in their own list, apart from date-only and time-only values,
		/// so each kind maps to a distinct wrapper element name.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customDateTimeValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customDateTimeValue", Namespace = "", IsNullable = false)]
		public List<CustomDateTimeValue> CustomDateTimeValues
		{
			get
			{
				return this.customDateTimeValuesField;
			}
			set
			{
				this.customDateTimeValuesField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customListValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customListValue", Namespace = "", IsNullable = false)]
		public List<CustomListValue> CustomListValues
		{
			get
			{
				return this.customListValuesField;
			}
			set
			{
				this.customListValuesField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customNumericValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customNumericValue", Namespace = "", IsNullable = false)]
		public List<CustomNumericValue> CustomNumericValues
		{
			get
			{
				return this.customNumericValuesField;
			}
			set
			{
				this.customNumericValuesField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customTextValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customTextValue", Namespace = "", IsNullable = false)]
		public List<CustomTextValue> CustomTextValues
		{
			get
			{
				return this.customTextValuesField;
			}
			set
			{
				this.customTextValuesField = value;
			}
		}

		[System.Xml.Serialization.XmlArrayAttribute(ElementName = "customTimeValues", Namespace = "", IsNullable = false)]
		[System.Xml.Serialization.XmlArrayItemAttribute(ElementName = "customTimeValue", Namespace = "", IsNullable = false)]
		public List<CustomTimeValue> CustomTimeValues
		{
			get
			{
				return this.customTimeValuesField;
			}
			set
			{
				this.customTimeValuesField = value;
			}
		}
	}
}
