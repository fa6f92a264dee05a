using System.ComponentModel;
using System.Xml.Serialization;

namespace OutlookMailItemTaskPane.Fields
{
    /// <summary>
    /// Common part of the custom field values of a visit or host: the definition the value belongs
    /// to, and change notification for the form's data bindings once ShouldPropertyChangeTrigger is set.
    /// Values are equal when they are of the same kind and belong to the same definition, so that
    /// List.Contains finds the value of a definition.
    /// </summary>
    public abstract class CustomValue : INotifyPropertyChanged
    {
        [XmlElement(Namespace = "", ElementName = "fieldDefinitionId")]
        public int FieldDefinitionId { get; set; }

        [XmlIgnore]
        public bool ShouldPropertyChangeTrigger { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (ShouldPropertyChangeTrigger)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && ((CustomValue)obj).FieldDefinitionId == FieldDefinitionId;
        }

        public override int GetHashCode()
        {
            return FieldDefinitionId;
        }
    }
}
