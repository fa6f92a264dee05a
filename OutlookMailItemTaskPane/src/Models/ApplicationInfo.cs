/*
 * Carries application metadata read from or written to an applicationInfo element in the tp
 * namespace by XmlSerializer. It holds three text values and two flags, each kept in a private
 * backing field behind a plain property. The child elements are unqualified (Namespace ""), so
 * only the root element carries the tp namespace.
 */
using System;
using System.Xml.Serialization;
using OutlookMailItemTaskPane.Fields;

namespace OutlookMailItemTaskPane.Models
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "tp")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "tp", IsNullable = false, ElementName = "applicationInfo")]

	public class ApplicationInfo
	{

		private string versionField;

		private string svnRevisionField;

		/// <summary>
		/// Kept as raw text; nothing here parses or checks its format.
		/// </summary>
		private string buildTimestampField;

		/// <summary>
		/// This flag and the next default to false, so a missing element reads as false;
		/// XmlSerializer accepts true, false, 1 or 0 as the element text.
		/// </summary>
		private bool isSecondLastNameEnabledField;

		private bool isOutlookLicencedField;

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "version")]
		public string Version
		{
			get
			{
				return versionField;
			}
			set
			{
				versionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "svnRevision")]
		public string SvnRevision
		{
			get
			{
				return svnRevisionField;
			}
			set
			{
				svnRevisionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "buildTimestamp")]
		public string BuildTimestamp
		{
			get
			{
				return buildTimestampField;
			}
			set
			{
				buildTimestampField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "isSecondLastNameEnabled")]
		public bool IsSecondLastNameEnabled
		{
			get
			{
				return isSecondLastNameEnabledField;
			}
			set
			{
				isSecondLastNameEnabledField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Namespace = "", ElementName = "isOutlookLicenced")]
		public bool IsOutlookLicenced
		{
			get
			{
				return isOutlookLicencedField;
			}
			set
			{
				isOutlookLicencedField = value;
			}
		}
	}
}
