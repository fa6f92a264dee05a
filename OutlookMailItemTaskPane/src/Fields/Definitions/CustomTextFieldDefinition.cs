/*
 * Describes one custom free-text field for XmlSerializer, with root element
 * customTextFieldDefinition. Besides the common elements, it carries optional minimum and maximum
 * lengths as shorts. The shown code does not check that the minimum is at most the maximum.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customTextFieldDefinition") ]
    public class CustomTextFieldDefinition : IFieldDefinition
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

        [XmlElement(Namespace="", IsNullable=true, ElementName="minimumLength") ]
        public Nullable<short> MinimumLength { get; set; }

        /// <summary>
        /// Unlike minimumLength, this element does not set IsNullable, so XmlSerializer leaves it
        /// out when MaximumLength is null instead of writing a nil element.
        /// </summary>
        [XmlElement(Namespace="", ElementName="maximumLength") ]
        public Nullable<short> MaximumLength { get; set; }

        /// <summary>
        /// Untagged, so serialized as FieldGroupId and IsValid elements.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }
    }
}
