/*
 * Describes one fixed date-and-time field for XmlSerializer, with root element
 * fixedDateTimeFieldDefinition, read as an item of FixedFieldGroup.FixedDateTimeFieldDefinitions.
 * Tagged properties map to unqualified lowercase elements, and DisplaySize is written as nil when
 * empty.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedDateTimeFieldDefinition") ]
    public class FixedDateTimeFieldDefinition : IFieldDefinition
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
        /// Untagged, so XmlSerializer uses the element name SortOrder, not sortOrder.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }
    }
}
