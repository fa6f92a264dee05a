namespace OutlookMailItemTaskPane.Fields.Definitions
{
    /// <summary>
    /// Describes one field through read-write properties for identity, labels, requirement, layout
    /// order, group and validity; display size may be null.
    /// </summary>
    internal interface IFieldDefinition
    {
        int Id { get; set; }
        string FieldName { get; set; }
        string Description { get; set; }
        bool Mandatory { get; set; }
        short? DisplaySize { get; set; }
        int SortOrder { get; set; }
        int FieldGroupId { get; set; }
        bool IsValid { get; set; }
    }
}
