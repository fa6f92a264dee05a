/*
 * Describes one custom numeric field for XmlSerializer, with root element
 * customNumericFieldDefinition. Besides the common elements, it carries an optional value range
 * and an optional count of decimal places. Every nullable element has IsNullable set, so a missing
 * value is written as a nil element rather than left out.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customNumericFieldDefinition") ]
    public class CustomNumericFieldDefinition : IFieldDefinition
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
        /// A null bound means no limit on that side; the shown code does not check that
        /// MinimumValue is at most MaximumValue.
        /// </summary>
        [XmlElement(Namespace="", IsNullable=true, ElementName="minimumValue") ]
        public Nullable<decimal> MinimumValue { get; set; }

        [XmlElement(Namespace="", IsNullable=true, ElementName="maximumValue") ]
        public Nullable<decimal> MaximumValue { get; set; }

        /// <summary>
        /// Held as a short; null leaves the number of decimal places unset.
        /// </summary>
        [XmlElement(Namespace="", IsNullable=true, ElementName="decimalPlaces") ]
        public Nullable<short> DecimalPlaces { get; set; }

        /// <summary>
        /// No XML attributes, so these two serialize under their own property names.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
