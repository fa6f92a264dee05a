/*
 * Holds one custom yes/no field's settings as read and written by XmlSerializer. Each tagged
 * property maps to a lowercase child element with no namespace, and a DisplaySize without a value
 * is written as a nil displaySize element. Unlike the other definitions shown, the class has no
 * XmlType or XmlRoot attribute.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    public class CustomBooleanFieldDefinition : IFieldDefinition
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
        /// FieldGroupId and IsValid have no XmlElement or XmlIgnore attribute, so XmlSerializer
        /// still reads and writes them, under elements named exactly as the properties.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
