/*
 * Describes one fixed date field for XmlSerializer, with root element fixedDateFieldDefinition,
 * read as an item of FixedFieldGroup.FixedDateFieldDefinitions. Tagged properties map to
 * unqualified lowercase elements, and DisplaySize is written as nil when empty.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedDateFieldDefinition") ]
    public class FixedDateFieldDefinition : IFieldDefinition
    {
        [XmlElement(Namespace="", ElementName="id") ]
        public int Id { get; set; }

        [XmlElement(Namespace="", ElementName="fieldName") ]
        public string FieldName { get; set; }

        [XmlElement(Namespace="", ElementName="description") ]
        public string Description { get; set; }

        [XmlElement(Namespace="", ElementName="mandatory") ]
        public bool Mandatory { get; set; }

        [XmlElement(Namespace="", ElementName="displaySize", IsNullable=true) ]
        public Nullable<short> DisplaySize { get; set; }

        /// <summary>
        /// With no XmlElement attribute, this maps to a capitalized SortOrder element.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }
    }
}
