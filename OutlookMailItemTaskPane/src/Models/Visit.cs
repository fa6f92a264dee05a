/*
 * Maps a visit to and from XML through XmlSerializer, with its visitors, hosts, type, times, time
 * zone, location ids, comments and typed custom values, rooted at a visit element in the tp
 * namespace. Inside a visit, VisitVisitors and VisitHosts carry only ids, plus a status per
 * visitor. Visitors, by contrast, holds full Visitor records in the tp namespace. VisitorComparer
 * and VisitVisitor's Equals decide when two visitor entries count as the same, and the comparer
 * can be passed to LINQ calls such as Distinct or Except. VisitType is a separate id, description
 * and icon record.
 */
using OutlookMailItemTaskPane.Fields;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Models
{
    /// <summary>
    /// The root element is in the tp namespace, but every child element is declared in the empty
    /// namespace, so in the XML the children must be unqualified.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "tp")]
    [XmlRoot(Namespace = "tp", IsNullable = false, ElementName = "visit")]
    public class Visit
    {
        /// <summary>
        /// IsNullable true writes a null Id as an empty element marked xsi:nil rather than omitting
        /// it.
        /// </summary>
        [XmlElement(Namespace = "", ElementName = "id", IsNullable = true)]
        public int? Id { get; set; }

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "visitTypeId")]
        public EditableIntegerType? TypeId { get; set; }

        [XmlElement(Namespace = "", ElementName = "status")]
        public VisitStatus Status { get; set; }

        /// <summary>
        /// Holds only visitor ids and statuses, not full Visitor records.
        /// </summary>
        [XmlElement(Namespace = "", ElementName = "visitors")]
        public VisitVisitors Visitors { get; set; }

        [XmlElement(Namespace = "", ElementName = "hosts")]
        public VisitHosts Hosts { get; set; }

        [XmlElement(Namespace = "", ElementName = "description")]
        public EditableStringType Description { get; set; }

        [XmlElement(Namespace = "", ElementName = "startDateTime")]
        public EditableDateTimeType StartDateTime { get; set; }

        [XmlElement(Namespace = "", ElementName = "endDateTime")]
        public EditableDateTimeType EndDateTime { get; set; }

        [XmlElement(Namespace = "", ElementName = "timeZone")]
        public EditableTimeZoneType Timezone { get; set; }

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "siteId")]
        public EditableIntegerType? SiteId { get; set; }

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "buildingId")]
        public EditableIntegerType? BuildingId { get; set; }

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "roomId")]
        public EditableIntegerType? RoomId { get; set; }

        [XmlElement(Namespace = "", IsNullable = true, ElementName = "comments")]
        public EditableStringType Comments { get; set; }

        [XmlArray(ElementName = "customBooleanValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customBooleanValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomBooleanValue> CustomBooleanValues { get; set; }

        [XmlArray(ElementName = "customDateValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customDateValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomDateValue> CustomDateValues { get; set; }

        [XmlArray(ElementName = "customDateTimeValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customDateTimeValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomDateTimeValue> CustomDateTimeValues { get; set; }

        [XmlArray(ElementName = "customListValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customListValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomListValue> CustomListValues { get; set; }

        [XmlArray(ElementName = "customNumericValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customNumericValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomNumericValue> CustomNumericValues { get; set; }

        [XmlArray(ElementName = "customTextValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customTextValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomTextValue> CustomTextValues { get; set; }

        [XmlArray(ElementName = "customTimeValues", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customTimeValue", Namespace = "", IsNullable = false)]
        public List<Fields.CustomTimeValue> CustomTimeValues { get; set; }

        /// <summary>
        /// Written as an editable attribute on the visit element rather than as a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "editable")]
        public bool Editable { get; set; }

        /// <summary>
        /// Builds a one-line summary such as "Lunch - status: &lt;status&gt; #visitors: 2 - #hosts:
        /// 1 - ", with a trailing separator, and counts entries through ToArray().Length.
        /// Description, Visitors, Hosts and both inner lists must be set, because each is
        /// dereferenced.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Description.Value + " - ");
            sb.Append("status: " + Status.ToString() + " ");
            sb.Append("#visitors: " + this.Visitors.VisitorList.ToArray().Length.ToString() + " - ");
            sb.Append("#hosts: " + this.Hosts.HostList.ToArray().Length.ToString() + " - ");

            return sb.ToString();
        }


    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", ElementName = "hosts")]
    public class VisitHosts
    {
        /// <summary>
        /// With XmlElement on the list and no XmlArray, each id becomes a repeated host element
        /// directly inside hosts, with no extra wrapper.
        /// </summary>
        [XmlElement("host", Namespace = "", ElementName = "host")]
        public List<int> HostList { get; set; }
    }

    /// <summary>
    /// Treats two Visitor objects as equal when Id, FirstName and LastName all match, and compares
    /// the names ordinally and case-sensitively. The hash XORs only the Id and FirstName hashes,
    /// which stays consistent because equal visitors share both values. Visitors that differ only
    /// in LastName get the same hash, and Equals then separates them.
    /// </summary>
    public class VisitorComparer : IEqualityComparer<Visitor>
    {
        public bool Equals(Visitor x, Visitor y)
        {
            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (x is null || y is null)
                return false;

            //Check whether the Visitor' properties are equal. 
            return x.Id == y.Id && string.Equals(x.FirstName, y.FirstName) && string.Equals(x.LastName, y.LastName);
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(Visitor visitor)
        {
            //Check whether the object is null
            if (visitor is null) return 0;

            //Get hash code for the Id field if it is not null.
            int hashID = visitor.Id == null ? 0 : visitor.Id.GetHashCode();

            //Get hash code for the FirstName field if it is not null.
            int hashFirstName = visitor.FirstName == null ? 0 : visitor.FirstName.GetHashCode();

            //Calculate the hash code for the visitor.
            return hashID ^ hashFirstName;
        }
    }

    /// <summary>
    /// Maps to the same visitors element name as VisitVisitors, but holds full Visitor records
    /// whose elements are in the tp namespace.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "visitors")]
    public class Visitors
    {
        [XmlElement(Namespace = "tp", ElementName = "visitor")]
        public List<Visitor> VisitorList { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", ElementName = "visitType")]
    public class VisitType
    {
        [XmlElement(Namespace = "", ElementName = "id", IsNullable = true)]
        public int? Id { get; set; }

        [XmlElement(Namespace = "", ElementName = "description", IsNullable = true)]
        public string Description { get; set; }

        [XmlElement(Namespace = "", ElementName = "icon", IsNullable = true)]
        public string Icon { get; set; }

        /// <summary>
        /// A VisitType displays as its description, and a null Description makes ToString return
        /// null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Equality is by Id alone, so two entries for the same visitor with different statuses compare
    /// equal through IEquatable, which List.Contains and IndexOf use.
    /// </summary>
    public class VisitVisitor : IEquatable<VisitVisitor>
    {
        [XmlElement("id", Namespace = "", ElementName = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so an entry may have no status, and a null status is left out of the output.
        /// </summary>
        [XmlElement("status", Namespace = "", ElementName = "status")]
        public VisitorStatus? Status { get; set; }

        public bool Equals(VisitVisitor other)
        {
            if (other is null)
                return false;

            return Id == other.Id;
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "visitors")]
    public class VisitVisitors
    {
        /// <summary>
        /// Each entry is a repeated visitor element in the empty namespace, directly inside
        /// visitors.
        /// </summary>
        [XmlElement("visitor", Namespace = "", ElementName = "visitor")]
        public List<VisitVisitor> VisitorList { get; set; }
    }
}
