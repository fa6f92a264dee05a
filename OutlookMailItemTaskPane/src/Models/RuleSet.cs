/*
 * Models validation rule sets read from XML. RuleSets holds RuleSet entries, each with a type, a
 * validity flag, an active flag and two rule groups, and TextRule describes one rule as a target,
 * a comparison and a value. Type codes are stored as the raw strings from the XML and turned into
 * enums by read-only properties. XmlSerializer skips those get-only properties, so only the
 * strings are written back, and unrecognised or missing codes become Unknown instead of throwing.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;

namespace OutlookMailItemTaskPane.Models
{
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(Namespace = "", ElementName = "textRule")]

	public class TextRule
	{

		/// <summary>
		/// The raw code as it appears in the ruleValidationType element; read RuleValidationType
		/// for the enum.
		/// </summary>
		[XmlElement(Namespace = "", ElementName = "ruleValidationType")]
		public string RuleValidationTypeValue
		{
			get;
			set;
		}

		/// <summary>
		/// Compares upper-cased text, so case does not matter: "outlook_email_domain" becomes
		/// "OUTLOOK_EMAIL_DOMAIN" and maps to EmailDomain. Null, "UNKNOWN" and any other text all
		/// give Unknown.
		/// </summary>
		public RuleValidationTypeEnum RuleValidationType
		{
			get
			{
				if (RuleValidationTypeValue == null || RuleValidationTypeValue.ToUpper().Equals("UNKNOWN"))
				{
					return RuleValidationTypeEnum.Unknown;
				}
				else if (RuleValidationTypeValue.ToUpper().Equals("OUTLOOK_COMPANY"))
				{
					return RuleValidationTypeEnum.Company;
				}
				else if (RuleValidationTypeValue.ToUpper().Equals("OUTLOOK_EMAIL_DOMAIN"))
				{
					return RuleValidationTypeEnum.EmailDomain;
				}
				else if (RuleValidationTypeValue.ToUpper().Equals("OUTLOOK_OFFICE"))
				{
					return RuleValidationTypeEnum.Office;
				}
				else if (RuleValidationTypeValue.ToUpper().Equals("OUTLOOK_EMAIL_ADDRESS"))
				{
					return RuleValidationTypeEnum.EmailAddress;
				}
				else
				{
					return RuleValidationTypeEnum.Unknown;
				}
			}
		}

		[XmlElement(Namespace = "", ElementName = "fieldValidationType")]
		public string FieldValidationTypeValue
		{
			get;
			set;
		}

		/// <summary>
		/// Uses the same case-insensitive mapping for the comparison kind. The accepted text for
		/// StartsWith is START_WITH, and for MoreThan it is MORE_THAN. Null or unrecognised text
		/// gives Unknown.
		/// </summary>
		public FieldValidationTypeEnum FieldValidationType
		{
			get
			{
				if (FieldValidationTypeValue == null || FieldValidationTypeValue.ToUpper().Equals("UNKNOWN"))
				{
					return FieldValidationTypeEnum.Unknown;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("EQUALS"))
				{
					return FieldValidationTypeEnum.Equals;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("EQUALS_NOT"))
				{
					return FieldValidationTypeEnum.EqualsNot;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("START_WITH"))
				{
					return FieldValidationTypeEnum.StartsWith;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("CONTAINS"))
				{
					return FieldValidationTypeEnum.Contains;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("CONTAINS_NOT"))
				{
					return FieldValidationTypeEnum.ContainsNot;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("LESS_THAN"))
				{
					return FieldValidationTypeEnum.LessThan;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("MORE_THAN"))
				{
					return FieldValidationTypeEnum.MoreThan;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("DATE_YOUNGER"))
				{
					return FieldValidationTypeEnum.DateYounger;
				}
                else if (FieldValidationTypeValue.ToUpper().Equals("DATE_OLDER"))
                {
                    return FieldValidationTypeEnum.DateOlder;
                }
				else if (FieldValidationTypeValue.ToUpper().Equals("EMPTY"))
				{
					return FieldValidationTypeEnum.Empty;
				}
				else if (FieldValidationTypeValue.ToUpper().Equals("NOT_EMPTY"))
				{
					return FieldValidationTypeEnum.NotEmpty;
				}
				else
				{
					return FieldValidationTypeEnum.Unknown;
				}
			}
		}

		[XmlElement(Namespace = "", ElementName = "value")]
		public string Value
		{
			get;
			set;
		}

        /// <summary>
        /// Renders the enum names and the quoted value. For example, a Contains rule on EmailDomain
        /// with value abc gives "EmailDomain Contains 'abc'", and a null Value gives empty quotes.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(RuleValidationType).Append(" ").Append(FieldValidationType).Append(" '").Append(Value).Append("'");
            return sb.ToString();
        }
	}

	[XmlType(AnonymousType = true, Namespace = "tp")]
	[XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "ruleSet")]

	public class RuleSet
	{

		[XmlElement(Namespace = "", ElementName = "ruleSetType")]
		public string RuleSetTypeValue
		{
			get;
			set;
		}

		/// <summary>
		/// Only "OUTLOOK", in any case, maps to Outlook; every other value, and null, is Unknown.
		/// </summary>
		public RuleSetTypeEnum RuleSetType
		{
			get
			{
				if (RuleSetTypeValue == null || RuleSetTypeValue.ToUpper().Equals("UNKNOWN"))
				{
					return RuleSetTypeEnum.Unknown;
				}
				else if (RuleSetTypeValue.ToUpper().Equals("OUTLOOK"))
				{
					return RuleSetTypeEnum.Outlook;
				}
				else
				{
					return RuleSetTypeEnum.Unknown;
				}
			}
		}

		[XmlElement(Namespace = "", ElementName = "validWhenNoRulesViolated")]
		public bool ValidWhenNoRulesViolated
		{
			get;
			set;
		}


		/// <summary>
		/// Both rule groups use the same Rules type. ToString walks TextRules in each group, so it
		/// expects both groups to be present.
		/// </summary>
		[XmlElement(Namespace = "", ElementName = "rules")]
		public Rules RulesList
		{
			get;
			set;
		}

		[XmlElement(Namespace = "", ElementName = "exclusionRules")]
		public Rules ExclusionRulesList
		{
			get;
			set;
		}

		[XmlElement(Namespace = "", ElementName = "active")]
		public bool Active
		{
			get;
			set;
		}

		/// <summary>
		/// Lists the rules and the exclusion rules, each group inside an outer [ ] and each rule as
		/// " [text] ".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("RuleSetType: ").Append(RuleSetType);
			sb.Append(" - ").Append("ValidWhenNoRulesViolated: ").Append(ValidWhenNoRulesViolated);
			sb.Append(" - ").Append("Rules: [");
			foreach (TextRule rule in RulesList.TextRules)
			{
				sb.Append(" [").Append(rule.ToString()).Append("] ");
			}
			sb.Append("]");
			sb.Append(" - ").Append("ExclusionRules: [");
			foreach (TextRule exclusionRule in ExclusionRulesList.TextRules)
			{
				sb.Append(" [").Append(exclusionRule.ToString()).Append("] ");
			}
			sb.Append("]");
			sb.Append(" - ").Append("Active: ").Append(Active);
			return sb.ToString();
		}
	}

	[XmlTypeAttribute(AnonymousType = true)]
	[XmlRootAttribute(Namespace = "", IsNullable = false, ElementName = "ruleSets")]
	public class RuleSets
	{

		private List<RuleSet> ruleSetList;

		/// <summary>
		/// With no XmlArray wrapper, every ruleSet element in the tp namespace sits directly under
		/// ruleSets and becomes one list entry.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ruleSet", Namespace = "tp")]
		public List<RuleSet> RuleSetList
		{
			get
			{
				return ruleSetList;
			}
			set
			{
				ruleSetList = value;
			}
		}

		/// <summary>
		/// Starts each entry with a line break, so the text begins with a newline; an empty list
		/// gives an empty string.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (RuleSet ruleSet in RuleSetList)
			{
				stringBuilder.AppendLine();
				stringBuilder.Append("RuleSetList: ").Append(ruleSet.ToString());
			}

			return stringBuilder.ToString();
		}
	}
}
