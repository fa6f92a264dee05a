// Stands in for the company's prileVel visitor-management server: its data file (seed.xml), which
// holds the stored documents in the add-in's own XML shapes plus what only the server knows
// (credentials, setup files, search strings, visit rules).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;

namespace PrileVelServer
{
	public class Seed
	{
		private static readonly XNamespace Tp = "tp";

		public string Username { get; private set; }
		public string Password { get; private set; }

		/// <summary>
		/// The one line of the setup-version file, e.g. "Version: 1.6.14-1.0".
		/// </summary>
		public string SetupVersion { get; private set; }

		/// <summary>
		/// The downloads under /downloads by name; each file's text is served as its bytes.
		/// </summary>
		public Dictionary<string, string> SetupFiles { get; private set; }

		public ApplicationInfo ApplicationInfo { get; private set; }
		public Texts Texts { get; private set; }
		public RuleSets RuleSets { get; private set; }
		public List<Host> Hosts { get; private set; }
		public Visitors Visitors { get; private set; }
		public FieldDefinitions VisitorFieldDefinitions { get; private set; }
		public VisitTypes VisitTypes { get; private set; }
		public List<VisitTypeDefinitions> VisitTypeDefinitions { get; private set; }
		public Sites Sites { get; private set; }
		public Countries Countries { get; private set; }
		public Companies Companies { get; private set; }
		public List<StoredVisit> Visits { get; private set; }

		/// <summary>
		/// Each document is read on its own, by its model's serializer: one serializer for all of
		/// them refuses the models' same-named elements of different types (e.g. "id").
		/// </summary>
		public static Seed Load(string file)
		{
			XElement root = XDocument.Load(file).Root;
			return new Seed
			{
				Username = (string)root.Element("credentials").Attribute("username"),
				Password = (string)root.Element("credentials").Attribute("password"),
				SetupVersion = (string)root.Element("setupVersion"),
				SetupFiles = root.Elements("setupFile").ToDictionary(f => (string)f.Attribute("name"), f => f.Value),
				ApplicationInfo = Read<ApplicationInfo>(root.Element(Tp + "applicationInfo")),
				Texts = Read<Texts>(root.Element("texts")),
				RuleSets = Read<RuleSets>(root.Element("ruleSets")),
				Hosts = root.Elements(Tp + "host").Select(Read<Host>).ToList(),
				Visitors = Read<Visitors>(root.Element("visitors")),
				VisitorFieldDefinitions = Read<FieldDefinitions>(root.Element(Tp + "fieldDefinitions")),
				VisitTypes = Read<VisitTypes>(root.Element("visitTypes")),
				VisitTypeDefinitions = root.Elements("visitTypeDefinitions").Select(t => new VisitTypeDefinitions
				{
					VisitTypeId = (int)t.Attribute("visitTypeId"),
					FieldDefinitions = Read<FieldDefinitions>(t.Element(Tp + "fieldDefinitions")),
					Rules = t.Elements("ruleSetRule").Select(r => new VisitRule { FieldName = (string)r.Attribute("fieldName"), OverruleAllowed = (bool)r.Attribute("overruleAllowed"), Message = r.Value }).ToList()
				}).ToList(),
				Sites = Read<Sites>(root.Element("sites")),
				Countries = Read<Countries>(root.Element("countries")),
				Companies = Read<Companies>(root.Element("companies")),
				Visits = root.Elements("storedVisit").Select(v => new StoredVisit
				{
					SearchString = (string)v.Attribute("searchString"),
					TodayFrom = (string)v.Attribute("todayFrom"),
					TodayUntil = (string)v.Attribute("todayUntil"),
					Visit = Read<Visit>(v.Element(Tp + "visit"))
				}).ToList()
			};
		}

		private static T Read<T>(XElement element) where T : class
		{
			return XmlHelper.Deserialize<T>(element.ToString());
		}
	}

	/// <summary>
	/// The field definitions of one visit type and the rules of its rule set.
	/// </summary>
	public class VisitTypeDefinitions
	{
		public int VisitTypeId { get; set; }
		public FieldDefinitions FieldDefinitions { get; set; }
		public List<VisitRule> Rules { get; set; }
	}

	/// <summary>
	/// A rule of a visit type's rule set: the fixed field it names must be filled in, else the
	/// visit fails with the rule's message.
	/// </summary>
	public class VisitRule
	{
		public string FieldName { get; set; }
		public bool OverruleAllowed { get; set; }
		public string Message { get; set; }
	}

	/// <summary>
	/// A stored visit with the search string the server keeps beside it. When todayFrom and
	/// todayUntil (local times of day) are given, the visit is moved to today at start-up.
	/// </summary>
	public class StoredVisit
	{
		public string SearchString { get; set; }
		public string TodayFrom { get; set; }
		public string TodayUntil { get; set; }
		public Visit Visit { get; set; }
	}
}
