/*
 * Describes one custom date-and-time field for XmlSerializer, with root element
 * customDateTimeFieldDefinition. Tagged properties map to lowercase, unqualified child elements; a
 * DisplaySize with no value is written as a nil element rather than omitted. Unlike the date
 * definition, it keeps the default reference equality.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customDateTimeFieldDefinition") ]
    public class CustomDateTimeFieldDefinition : IFieldDefinition
    {
        [XmlElement(Namespace="", ElementName="id") ]
        public int Id { get; set; }

        [XmlElement(Namespace="", ElementName="fieldName") ]
        public string FieldName { get; set; }

        [XmlElement(Namespace="", ElementName="description") ]
        public string Description { get; set; }

        [XmlElement(Namespace="", ElementName="mandatory") ]
        public bool Mandatory { get; set; }

        [XmlElement(Namespace="", IsNullable=true, ElementName="displaySize") ]
        public Nullable<short> DisplaySize { get; set; }

        [XmlElement(Namespace="", ElementName="sortOrder") ]
        public int SortOrder { get; set; }

        /// <summary>
        /// Untagged, so XmlSerializer uses the property names FieldGroupId and IsValid as element
        /// names.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
