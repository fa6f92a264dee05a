/*
 * Describes one fixed yes/no field for XmlSerializer, with root element
 * fixedBooleanFieldDefinition; it is deserialized as an item of
 * FixedFieldGroup.FixedBooleanFieldDefinitions. Its tagged properties map to unqualified lowercase
 * elements, and DisplaySize is written as nil when empty.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedBooleanFieldDefinition") ]
    public class FixedBooleanFieldDefinition : IFieldDefinition
    {
        [XmlElement(Namespace="", ElementName="id") ]
        public int Id { get; set; }

        [XmlElement(Namespace="", ElementName="fieldName") ]
        public string FieldName { get; set; }

        [XmlElement(Namespace="", ElementName="description") ]
        public string Description { get; set; }

        [XmlElement(Namespace="", ElementName="mandatory") ]
        public bool Mandatory { get; set; }

        [XmlElement(Namespace="", ElementName = "displaySize", IsNullable = true) ]
        public Nullable<short> DisplaySize { get; set; }

        /// <summary>
        /// Untagged, unlike the sortOrder element of the custom definitions, so XmlSerializer maps
        /// SortOrder to an element named SortOrder.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
