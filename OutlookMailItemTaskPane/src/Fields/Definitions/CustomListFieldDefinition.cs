/*
 * Describes one custom pick-list field and its options for XmlSerializer. The definition
 * serializes its options as a listOptions element holding one listOption child per entry.
 * ListOption gives each entry value semantics by Id and shows its Description as its text. Callers
 * can therefore find an option in the list by Id alone, using a ListOption that has only Id set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customListFieldDefinition") ]
    public class CustomListFieldDefinition : IFieldDefinition
    {
        [XmlElement(Namespace="", ElementName="id") ]
        public int Id { get; set; }

        [XmlElement(Namespace="", ElementName="description") ]
        public string Description { get; set; }

        [XmlElement(Namespace="", ElementName="fieldName") ]
        public string FieldName { get; set; }

        [XmlElement(Namespace="", ElementName="mandatory") ]
        public bool Mandatory { get; set; }

        [XmlElement(Namespace="", IsNullable=true, ElementName="displaySize") ]
        public Nullable<short> DisplaySize { get; set; }

        [XmlElement(Namespace="", ElementName="sortOrder") ]
        public int SortOrder { get; set; }

        /// <summary>
        /// Null entries are not allowed among the listOption children; a null ListOptions list is
        /// written as no listOptions element at all.
        /// </summary>
        [XmlArray(Namespace = "", ElementName = "listOptions")]
        [XmlArrayItem("listOption", Namespace = "", IsNullable = false)]
        public List<ListOption> ListOptions { get; set; }

        /// <summary>
        /// Untagged, so these two serialize under the elements FieldGroupId and IsValid.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }

    /// <summary>
    /// One selectable entry of a list field, identified by Id; Description is its display text and
    /// IsDefault marks the entry to preselect.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="listOption") ]
    public class ListOption
    {
        /// <summary>
        /// Lets a control that shows objects by ToString display the option's description directly.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }
        /// <summary>
        /// Only Id is compared: options 3 "Open" and 3 "Closed" are equal, while a null or
        /// non-ListOption argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var entity = obj as ListOption;

            if (entity == null)
                return false;

            return (this.Id == entity.Id);
        }
        /// <summary>
        /// Hashes the Id, as Equals compares it, so equal options get equal hash codes whatever
        /// their descriptions.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        [XmlElement(Namespace="", ElementName="id") ]
        public int Id { get; set; }

        [XmlElement(Namespace="", ElementName="description") ]
        public string Description { get; set; }

        [XmlElement(Namespace="", ElementName="isDefault") ]
        public bool IsDefault { get; set; }

    }
}
