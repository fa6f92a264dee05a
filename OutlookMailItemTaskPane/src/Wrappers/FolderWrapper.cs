/*
 * Holds one Outlook folder reference in a settable property, null until assigned.
 */
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookMailItemTaskPane.Wrappers
{
    public class FolderWrapper
    {
        public Outlook.Folder Folder { get; set; }
    }
}
