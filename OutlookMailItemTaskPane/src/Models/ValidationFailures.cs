/*
 * Collects validationFailure elements, each in the tp namespace, directly under a
 * validationFailures root with no wrapper element.
 */
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "validationFailures")]

	public class ValidationFailures
	{

		private ValidationFailure[] validationFailureField;

		[System.Xml.Serialization.XmlElementAttribute("validationFailure", Namespace = "tp", ElementName = "validationFailure")]
		public ValidationFailure[] ValidationFailure
		{
			get
			{
				return validationFailureField;
			}
			set
			{
				validationFailureField = value;
			}
		}

		/// <summary>
		/// Takes the flag from the first failure only; a null or empty array gives false. Being
		/// get-only, it is not serialized.
		/// </summary>
		public bool OverRuleAllowed
		{
			get
			{
				if (ValidationFailure != null && ValidationFailure.Length != 0)
					return ValidationFailure[0].OverRuleAllowed;
				else
					return false;
			}
		}

	}
}
