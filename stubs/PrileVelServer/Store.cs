// Stands in for the company's prileVel visitor-management server: its in-memory store, seeded
// from seed.xml, with the server's lookups, id assignment and validation.
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Fields.Definitions;
using OutlookMailItemTaskPane.Models;

namespace PrileVelServer
{
	internal class Store
	{
		public Seed Seed { get; }

		/// <summary>
		/// The last ids given out; a deleted record's id is not given out again.
		/// </summary>
		private int lastVisitorId, lastCompanyId, lastVisitId;

		public Store(string seedFile)
		{
			Seed = Seed.Load(seedFile);
			lastVisitorId = Seed.Visitors.VisitorList.Max(v => v.Id ?? 0);
			lastCompanyId = Seed.Companies.CompanyList.Max(c => c.Id ?? 0);
			lastVisitId = Seed.Visits.Max(s => s.Visit.Id ?? 0);

			DateTimeOffset today = new DateTimeOffset(DateTime.Today);
			foreach (StoredVisit stored in Seed.Visits)
			{
				Complete(stored.Visit, null);
				if (stored.TodayFrom == null || stored.TodayUntil == null) continue;
				stored.Visit.StartDateTime = new EditableDateTimeType { DateTimeOffset = today + TimeSpan.Parse(stored.TodayFrom) };
				stored.Visit.EndDateTime = new EditableDateTimeType { DateTimeOffset = today + TimeSpan.Parse(stored.TodayUntil) };
			}
		}

		public Host Host(string email)
		{
			return Seed.Hosts.FirstOrDefault(h => SameText(h.Email, email));
		}

		public Visitor Visitor(string id)
		{
			return Seed.Visitors.VisitorList.FirstOrDefault(v => v.Id.HasValue && v.Id.ToString() == id);
		}

		public List<Visitor> VisitorsByEmail(string email)
		{
			return Seed.Visitors.VisitorList.Where(v => SameText(v.Email, email)).ToList();
		}

		/// <summary>
		/// Visitors with the same first and last name, or with the same e-mail when one is given.
		/// </summary>
		public List<Visitor> ResemblingVisitors(string firstName, string lastName, string email)
		{
			return Seed.Visitors.VisitorList.Where(v => (SameText(v.FirstName, firstName) && SameText(v.LastName, lastName))
				|| (!string.IsNullOrEmpty(email) && SameText(v.Email, email))).ToList();
		}

		public Visitor AddVisitor(Visitor visitor)
		{
			visitor.Id = ++lastVisitorId;
			Seed.Visitors.VisitorList.Add(visitor);
			return visitor;
		}

		public Visitor ReplaceVisitor(string id, Visitor visitor)
		{
			Visitor stored = Visitor(id);
			if (stored == null) return null;
			visitor.Id = stored.Id;
			Seed.Visitors.VisitorList[Seed.Visitors.VisitorList.IndexOf(stored)] = visitor;
			return visitor;
		}

		/// <summary>
		/// A failure per mandatory fixed visitor field left empty.
		/// </summary>
		public List<ValidationFailure> ValidateVisitor(Visitor visitor)
		{
			var values = new Dictionary<string, string>
			{
				{ "FIRST_NAME", visitor.FirstName }, { "LAST_NAME", visitor.LastName }, { "SECOND_LAST_NAME", visitor.SecondLastName },
				{ "EMAIL", visitor.Email }, { "PHONE", visitor.Phone }, { "COMMENTS", visitor.Comments }
			};
			return Seed.VisitorFieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions
				.Where(d => d.Mandatory && (!values.TryGetValue(d.FieldName, out string value) || string.IsNullOrWhiteSpace(value)))
				.Select(d => Missing(d)).ToList();
		}

		public VisitTypeDefinitions VisitType(string id)
		{
			return Seed.VisitTypeDefinitions.FirstOrDefault(t => t.VisitTypeId.ToString() == id);
		}

		public Company Company(string id)
		{
			return Seed.Companies.CompanyList.FirstOrDefault(c => c.Id.HasValue && c.Id.ToString() == id);
		}

		public List<Company> CompaniesByName(string name)
		{
			return Seed.Companies.CompanyList.Where(c => name == null || (c.Name != null && c.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
		}

		public Company AddCompany(Company company)
		{
			company.Id = ++lastCompanyId;
			Seed.Companies.CompanyList.Add(company);
			return company;
		}

		public Company ReplaceCompany(string id, Company company)
		{
			Company stored = Company(id);
			if (stored == null) return null;
			company.Id = stored.Id;
			Seed.Companies.CompanyList[Seed.Companies.CompanyList.IndexOf(stored)] = company;
			return company;
		}

		public StoredVisit StoredVisit(string id)
		{
			return Seed.Visits.FirstOrDefault(s => s.Visit.Id.HasValue && s.Visit.Id.ToString() == id);
		}

		public Visit Visit(string id)
		{
			StoredVisit stored = StoredVisit(id);
			return stored == null ? null : Shown(stored.Visit);
		}

		/// <summary>
		/// Visits with this search string whose interval overlaps [start, end].
		/// </summary>
		public List<Visit> VisitsBySearchString(string searchString, DateTimeOffset start, DateTimeOffset end)
		{
			return Seed.Visits.Where(s => s.SearchString == searchString && s.Visit.StartDateTime != null && s.Visit.EndDateTime != null
				&& s.Visit.StartDateTime.DateTimeOffset <= end && s.Visit.EndDateTime.DateTimeOffset >= start)
				.Select(s => Shown(s.Visit)).ToList();
		}

		public Visit AddVisit(Visit visit)
		{
			visit.Id = ++lastVisitId;
			Complete(visit, null);
			Seed.Visits.Add(new StoredVisit { Visit = visit });
			return Shown(visit);
		}

		public Visit ReplaceVisit(string id, Visit visit)
		{
			StoredVisit stored = StoredVisit(id);
			if (stored == null) return null;
			visit.Id = stored.Visit.Id;
			Complete(visit, stored.Visit);
			stored.Visit = visit;
			return Shown(visit);
		}

		public bool DeleteVisit(string id)
		{
			return Seed.Visits.Remove(StoredVisit(id));
		}

		/// <summary>
		/// A failure per mandatory fixed or custom field of the visit's type left empty, then one per
		/// rule of the type's rule set that the visit breaks.
		/// </summary>
		public List<ValidationFailure> ValidateVisit(Visit visit)
		{
			VisitTypeDefinitions type = VisitType(visit.TypeId?.Value.ToString());
			if (type == null)
			{
				return new List<ValidationFailure> { Failure("VISIT_TYPE", "Visit type not found in database", true, ValidationFailure.FailureTypeEnum.Validation, false) };
			}

			var failures = type.FieldDefinitions.FixedFieldGroup.FixedTextFieldDefinitions
				.Where(d => d.Mandatory && string.IsNullOrWhiteSpace(FixedValue(visit, d.FieldName))).Select(d => Missing(d)).ToList();
			foreach (CustomFieldGroup group in type.FieldDefinitions.CustomFieldGroups)
			{
				CheckCustom(group.CustomTextFieldDefinitions, visit.CustomTextValues, v => v.Value, failures);
				CheckCustom(group.CustomNumericFieldDefinitions, visit.CustomNumericValues, v => v.ValueString, failures);
				CheckCustom(group.CustomBooleanFieldDefinitions, visit.CustomBooleanValues, v => v.Value.ToString(), failures);
				CheckCustom(group.CustomDateFieldDefinitions, visit.CustomDateValues, v => v.ValueString, failures);
				CheckCustom(group.CustomDateTimeFieldDefinitions, visit.CustomDateTimeValues, v => v.Value?.ToString("o"), failures);
				CheckCustom(group.CustomListFieldDefinitions, visit.CustomListValues, v => v.Value == -1 ? null : v.Value?.ToString(), failures);
				// The form's time box reads "  :" when nothing was typed.
				CheckCustom(group.CustomTimeFieldDefinitions, visit.CustomTimeValues, v => v.Value?.Trim(' ', ':'), failures);
			}
			foreach (VisitRule rule in type.Rules.Where(r => string.IsNullOrWhiteSpace(FixedValue(visit, r.FieldName))))
			{
				failures.Add(Failure(rule.FieldName, rule.Message, false, ValidationFailure.FailureTypeEnum.Ruleset, rule.OverruleAllowed));
			}
			return failures;
		}

		private static void CheckCustom<TDefinition, TValue>(List<TDefinition> definitions, List<TValue> values, Func<TValue, string> text, List<ValidationFailure> failures)
			where TDefinition : IFieldDefinition where TValue : CustomValue
		{
			foreach (TDefinition definition in definitions.Where(d => d.Mandatory))
			{
				TValue value = values?.FirstOrDefault(v => v.FieldDefinitionId == definition.Id);
				if (value == null || string.IsNullOrWhiteSpace(text(value))) failures.Add(Missing(definition));
			}
		}

		private static string FixedValue(Visit visit, string fieldName)
		{
			switch (fieldName)
			{
				case "VISIT_DESCRIPTION": return visit.Description?.Value;
				case "COMMENTS": return visit.Comments?.Value;
				case "SITE": return visit.SiteId?.Value.ToString();
				case "BUILDING": return visit.BuildingId?.Value.ToString();
				case "ROOM": return visit.RoomId?.Value.ToString();
				default: return null;
			}
		}

		/// <summary>
		/// Fills in what the server always holds for a stored visit (texts, lists); a visitor sent without a status
		/// keeps the one stored before, or is expected.
		/// </summary>
		private static void Complete(Visit visit, Visit before)
		{
			visit.Description = visit.Description ?? new EditableStringType();
			visit.Comments = visit.Comments ?? new EditableStringType();
			visit.Hosts = visit.Hosts ?? new VisitHosts { HostList = new List<int>() };
			visit.Visitors = visit.Visitors ?? new VisitVisitors();
			visit.Visitors.VisitorList = visit.Visitors.VisitorList ?? new List<VisitVisitor>();
			visit.CustomBooleanValues = visit.CustomBooleanValues ?? new List<CustomBooleanValue>();
			visit.CustomDateValues = visit.CustomDateValues ?? new List<CustomDateValue>();
			visit.CustomDateTimeValues = visit.CustomDateTimeValues ?? new List<CustomDateTimeValue>();
			visit.CustomListValues = visit.CustomListValues ?? new List<CustomListValue>();
			visit.CustomNumericValues = visit.CustomNumericValues ?? new List<CustomNumericValue>();
			visit.CustomTextValues = visit.CustomTextValues ?? new List<CustomTextValue>();
			visit.CustomTimeValues = visit.CustomTimeValues ?? new List<CustomTimeValue>();
			foreach (VisitVisitor visitor in visit.Visitors.VisitorList.Where(v => v.Status == null))
			{
				visitor.Status = before?.Visitors.VisitorList.FirstOrDefault(v => v.Id == visitor.Id)?.Status ?? VisitorStatus.EXPECTED;
			}
		}

		/// <summary>
		/// Sets the editable flags the server decides: a passed visit can't be changed; of a visit in
		/// progress, the start, time zone, type and description can't be changed.
		/// </summary>
		private static Visit Shown(Visit visit)
		{
			bool open = visit.EndDateTime == null || visit.EndDateTime.DateTimeOffset >= DateTimeOffset.Now;
			bool notStarted = open && visit.Status != VisitStatus.IN_PROGRESS;
			visit.Editable = open;
			visit.Description.Editable = notStarted;
			visit.Comments.Editable = open;
			if (visit.StartDateTime != null) visit.StartDateTime.Editable = notStarted;
			if (visit.EndDateTime != null) visit.EndDateTime.Editable = open;
			if (visit.Timezone != null) visit.Timezone.Editable = notStarted;
			visit.TypeId = Flagged(visit.TypeId, notStarted);
			visit.SiteId = Flagged(visit.SiteId, open);
			visit.BuildingId = Flagged(visit.BuildingId, open);
			visit.RoomId = Flagged(visit.RoomId, open);
			return visit;
		}

		private static EditableIntegerType? Flagged(EditableIntegerType? value, bool editable)
		{
			return value.HasValue ? new EditableIntegerType { Value = value.Value.Value, Editable = editable } : value;
		}

		private static ValidationFailure Missing(IFieldDefinition definition)
		{
			return Failure(definition.FieldName, definition.Description + " is mandatory", true, ValidationFailure.FailureTypeEnum.Validation, false);
		}

		public static ValidationFailure Failure(string fieldName, string message, bool missingMandatoryField, ValidationFailure.FailureTypeEnum type, bool overruleAllowed)
		{
			return new ValidationFailure { FieldName = fieldName, Message = message, MissingMandatoryField = missingMandatoryField, FailureTypeValue = (int)type, OverRuleAllowed = overruleAllowed };
		}

		private static bool SameText(string a, string b)
		{
			return a != null && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
