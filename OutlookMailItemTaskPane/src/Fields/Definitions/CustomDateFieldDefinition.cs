/*
 * Describes one custom date field for XmlSerializer, with root element customDateFieldDefinition
 * and unqualified child elements. Equals and GetHashCode both go by FieldName alone, so hash-based
 * collections and Distinct treat two definitions with the same name as one, even when their ids
 * differ.
 */
using System;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="customDateFieldDefinition") ]
    public class CustomDateFieldDefinition : IFieldDefinition
    {
        [XmlElement(Namespace="", ElementName = "id")]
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
        /// Uses string ==, which is ordinal and case-sensitive, so "Due" and "due" are unequal; any
        /// argument that is not a CustomDateFieldDefinition, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var entity = obj as CustomDateFieldDefinition;

            if (entity == null)
                return false;

            return (this.FieldName == entity.FieldName);
        }
        public override int GetHashCode()
        {
            return this.FieldName.GetHashCode();
        }

        /// <summary>
        /// FieldGroupId and IsValid carry no XML attributes, so they are serialized under their own
        /// property names.
        /// </summary>
        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
