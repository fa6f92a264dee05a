/*
 * Describes one fixed free-text field for XmlSerializer, with root element
 * fixedTextFieldDefinition, read as an item of FixedFieldGroup.FixedTextFieldDefinitions. Its
 * optional minimum and maximum lengths are shorts and are written as nil elements when empty.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedTextFieldDefinition") ]
    public class FixedTextFieldDefinition : IFieldDefinition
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

        [XmlElement(Namespace="", IsNullable=true, ElementName="minimumLength") ]
        public Nullable<short> MinimumLength { get; set; }

        /// <summary>
        /// Sets IsNullable, unlike maximumLength on the custom text definition, so a null here is
        /// written as a nil element rather than omitted.
        /// </summary>
        [XmlElement(Namespace="", IsNullable=true, ElementName="maximumLength") ]
        public Nullable<short> MaximumLength { get; set; }

        /// <summary>
        /// Untagged, so these three serialize as SortOrder, FieldGroupId and IsValid elements.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }
    }
}
