/*
 * Describes one custom time field for XmlSerializer, with root element customTimeFieldDefinition.
 * Its tagged properties map to lowercase, unqualified child elements, and a DisplaySize with no
 * value is written as nil. It has no settings beyond those common to every definition.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customTimeFieldDefinition") ]
    public class CustomTimeFieldDefinition : IFieldDefinition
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
        /// Without XML attributes, both properties still serialize, under their own names.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
