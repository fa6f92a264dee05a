/*
 * Holds the two lists from a local contact lookup: contacts wrapped as LocalContact and Outlook
 * ContactItem objects flagged as in conflict. The constructor stores both list references as
 * given.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;

namespace OutlookMailItemTaskPane.Models
{
  public class LocalContactsResult
  {
    public LocalContactsResult(List<LocalContact> localContacts, List<ContactItem> localContactsInConflict)
    {
      LocalContacts = localContacts;
      LocalContactsInConflict = localContactsInConflict;
    }

    public List<LocalContact> LocalContacts { get; set; }
    public List<ContactItem> LocalContactsInConflict { get; set; }
  }
}
