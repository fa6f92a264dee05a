/*
 * Describes one fixed pick-list field for XmlSerializer, with root element
 * fixedListFieldDefinition, read as an item of FixedFieldGroup.FixedListFieldDefinitions. Its
 * options use the same ListOption type and listOptions/listOption layout as custom list fields, so
 * option equality by Id applies here too.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields.Definitions
{
    [XmlType(AnonymousType=true, Namespace="")]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedListFieldDefinition") ]
    public class FixedListFieldDefinition : IFieldDefinition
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

        /// <summary>
        /// A null list is written as no listOptions element; null entries inside the list are not
        /// allowed.
        /// </summary>
        [XmlArray(Namespace = "", ElementName = "listOptions")]
        [XmlArrayItem("listOption", Namespace = "", IsNullable = false)]
        public List<ListOption> ListOptions { get; set; }

        /// <summary>
        /// These three properties carry no XML attributes, so they serialize as SortOrder,
        /// FieldGroupId and IsValid.
        /// </summary>
        public int SortOrder { get; set; }

        public int FieldGroupId { get; set; }

        public bool IsValid { get; set; }

    }
}
