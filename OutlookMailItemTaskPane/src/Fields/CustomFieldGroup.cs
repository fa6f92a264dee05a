/*
 * Describes one group of custom field definitions in the form XmlSerializer reads and writes, as a
 * customFieldGroup element whose children are all in the empty namespace. Besides an integer id
 * and a description, the group holds one list per field kind: boolean, date, date-time, list,
 * numeric, text and time. Each list sits inside its own plural container element.
 */
using OutlookMailItemTaskPane.Fields.Definitions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// The anonymous type keeps the class from appearing as a named type in a generated schema. The
    /// root attribute applies only when a group is serialized as the document root.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "")]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "customFieldGroup")]
    public class CustomFieldGroup
    {
        /// <summary>
        /// Non-nullable, so a missing id element leaves the property at its default of 0.
        /// </summary>
        [XmlElement(Namespace = "", ElementName = "id")]
        public int Id { get; set; }

        [XmlElement(Namespace = "", ElementName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Each list serializes as a wrapper element with one child element per definition. Because
        /// IsNullable is false, a null list is left out of the output rather than written as an
        /// xsi:nil element.
        /// </summary>
        [XmlArray(ElementName = "customBooleanFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customBooleanFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomBooleanFieldDefinition> CustomBooleanFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customDateFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customDateFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomDateFieldDefinition> CustomDateFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customDateTimeFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customDateTimeFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomDateTimeFieldDefinition> CustomDateTimeFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customListFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customListFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomListFieldDefinition> CustomListFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customNumericFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customNumericFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomNumericFieldDefinition> CustomNumericFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customTextFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customTextFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomTextFieldDefinition> CustomTextFieldDefinitions { get; set; }

        [XmlArray(ElementName = "customTimeFieldDefinitions", Namespace = "", IsNullable = false)]
        [XmlArrayItem(ElementName = "customTimeFieldDefinition", Namespace = "", IsNullable = false)]
        public List<CustomTimeFieldDefinition> CustomTimeFieldDefinitions { get; set; }


    }
}
