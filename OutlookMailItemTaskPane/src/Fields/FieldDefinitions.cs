/*
 * Defines the root of the field-definition XML and how it splits into one fixed group and a list
 * of custom groups. The root element fieldDefinitions is qualified with the namespace "tp", while
 * every child element sets Namespace to "" and so stays unqualified. XmlSerializer fills
 * FieldDefinitions from the document. FixedFieldGroup then holds the fixed definitions in one
 * typed list per field kind. Each list element wraps repeated child elements named after its item
 * type.
 */
using OutlookMailItemTaskPane.Fields.Definitions;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// The root type: deserialize with XmlSerializer for this class, and the document must start
    /// with a fieldDefinitions element in the "tp" namespace.
    /// </summary>
    [XmlType(AnonymousType=true, Namespace="tp")]
    [XmlRootAttribute(Namespace="tp", IsNullable=false, ElementName="fieldDefinitions")]
    public class FieldDefinitions {
        
        /// <summary>
        /// A single element, not a list; if fixedFieldGroup is absent, the property stays null.
        /// </summary>
        [XmlElement(Namespace="", ElementName="fixedFieldGroup")]
        public FixedFieldGroup FixedFieldGroup {get; set;}
        
        /// <summary>
        /// IsNullable=false on the array means a null list is written as no customFieldGroups
        /// element, and it disallows null customFieldGroup items.
        /// </summary>
        [XmlArray(Namespace="", IsNullable=false, ElementName="customFieldGroups")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="customFieldGroup") ]
        public List<CustomFieldGroup> CustomFieldGroups {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Groups the fixed definitions by kind in six typed lists: boolean, date, date-time, numeric,
    /// list and text. It has no list for time fields, so a fixed time definition has no place in
    /// this layout.
    /// </summary>
    [XmlType(AnonymousType=true)]
    [XmlRootAttribute(Namespace="", IsNullable=false, ElementName="fixedFieldGroup")]
    public class FixedFieldGroup {
        
        /// <summary>
        /// Each list below follows the same pattern: a wrapper element named after the list holds
        /// one element per definition, a null list is written as no wrapper, and null items are
        /// disallowed.
        /// </summary>
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedBooleanFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedBooleanFieldDefinition") ]
        public List<FixedBooleanFieldDefinition> FixedBooleanFieldDefinitions {
            get;
            set;
        }
        
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedDateFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedDateFieldDefinition") ]
        public List<FixedDateFieldDefinition> FixedDateFieldDefinitions {
            get;
            set;
        }
        
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedDateTimeFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedDateTimeFieldDefinition") ]
        public List<FixedDateTimeFieldDefinition> FixedDateTimeFieldDefinitions {
            get;
            set;
        }
        
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedNumericFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedNumericFieldDefinition") ]
        public List<FixedNumericFieldDefinition> FixedNumericFieldDefinitions {
            get;
            set;
        }
        
        /// <summary>
        /// Items here are FixedListFieldDefinition, each with its own nested listOptions element.
        /// </summary>
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedListFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedListFieldDefinition") ]
        public List<FixedListFieldDefinition> FixedListFieldDefinitions {
            get;
            set;
        }
        
        /// <summary>
        /// Last of the six lists; adding a new fixed field kind means adding another tagged list
        /// like these, or its elements will not be read.
        /// </summary>
        [XmlArray(Namespace="", IsNullable=false, ElementName="fixedTextFieldDefinitions")]
        [XmlArrayItem(Namespace="", IsNullable=false, ElementName="fixedTextFieldDefinition") ]
        public List<FixedTextFieldDefinition> FixedTextFieldDefinitions {
            get;
            set;
        }
    }
}
