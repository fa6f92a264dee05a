/*
 * Describes one fixed numeric field for XmlSerializer, with root element
 * fixedNumericFieldDefinition, read as an item of FixedFieldGroup.FixedNumericFieldDefinitions.
 * Besides the common elements, it carries optional minimum and maximum values and decimal places,
 * each written as a nil element when empty.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedNumericFieldDefinition") ]
    public class FixedNumericFieldDefinition : IFieldDefinition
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
        /// Null means no bound on that side; the shown code does not check that MinimumValue does
        /// not exceed MaximumValue.
        /// </summary>
        [XmlElement(Namespace="", IsNullable=true, ElementName="minimumValue") ]
        public Nullable<decimal> MinimumValue { get; set; }

        [XmlElement(Namespace="", IsNullable=true, ElementName="maximumValue") ]
        public Nullable<decimal> MaximumValue { get; set; }

        [XmlElement(Namespace="", IsNullable=true, ElementName="decimalPlaces") ]
        public Nullable<short> DecimalPlaces { get; set; }

        /// <summary>
        /// No XML attributes, so SortOrder, FieldGroupId and IsValid serialize under their property
        /// names.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }
    }
}
