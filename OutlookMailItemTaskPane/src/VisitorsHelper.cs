using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Models;

namespace OutlookMailItemTaskPane
{
    public static class VisitorsHelper
    {
        /// <summary>
        /// One visitor per recipient address, each of type "Person" (a type without awareness).
        /// </summary>
        public static List<Visitor> GetVisitorTypesAndInitializeVisitors(Recipients recipients)
        {
            return recipients.Cast<Recipient>()
                .Select(recipient => new Visitor(OutlookHelper.GetRecipientEmail(recipient)) { VisitorType = new VisitorType() })
                .ToList();
        }
    }
}
