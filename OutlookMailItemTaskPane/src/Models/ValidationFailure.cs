/*
 * Describes one validation failure read from a validationFailure element in the tp namespace: the
 * field involved, a message, a mandatory-field flag, a numeric failure type and whether the
 * failure may be overruled. The failure type is kept as its XML integer and exposed as a nested
 * enum through a read-only cast.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "validationFailure")]

	public class ValidationFailure
	{

		private string fieldNameField;

		private string messageField;

		private bool missingMandatoryFieldField;

		private int failureTypeField;
		
		private bool overRuleAllowedField;

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "fieldName")]
		public string FieldName
		{
			get
			{
				return fieldNameField;
			}
			set
			{
				fieldNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "message")]
		public string Message
		{
			get
			{
				return messageField;
			}
			set
			{
				messageField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "missingMandatoryField")]
		public bool MissingMandatoryField
		{
			get
			{
				return missingMandatoryFieldField;
			}
			set
			{
				missingMandatoryFieldField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "failureType")]
		public int FailureTypeValue
		{
			get
			{
				return failureTypeField;
			}
			set
			{
				failureTypeField = value;
			}
		}

		/// <summary>
		/// Casts without a range check: 2 gives Ruleset, and an unlisted number such as 5 gives an
		/// enum value with no name. Being get-only, it is not written to the XML.
		/// </summary>
		public FailureTypeEnum FailureType
		{
			get
			{
				return (FailureTypeEnum)FailureTypeValue;
			}
		}

		/// <summary>
		/// The XML element name is overruleAllowed, with a lower-case r.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "overruleAllowed")]
		public bool OverRuleAllowed
		{
			get
			{
				return overRuleAllowedField;
			}
			set
			{
				overRuleAllowedField = value;
			}
		}
	
		/// <summary>
		/// Only the field name, message and mandatory flag appear, each followed by " - ".
		/// </summary>
		public override String ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("fieldName: " + FieldName + " - ");
			stringBuilder.Append("message: " + Message + " - ");
			stringBuilder.Append("missingMandatoryField: " + MissingMandatoryField.ToString() + " - ");
			return stringBuilder.ToString();
		}

		public enum FailureTypeEnum
		{
			Unknown = 0,
			Validation = 1,
			Ruleset = 2
		}
	}
}
