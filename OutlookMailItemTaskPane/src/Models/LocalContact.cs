/*
 * Holds one contact's name, address, company, three e-mail addresses, two phone numbers and a
 * picture as plain auto-properties with no XML mapping. It renders most of these as one labeled
 * line of text.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;

namespace OutlookMailItemTaskPane.Models
{
    public class LocalContact
    {
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Street { get; set; }
        public String PostalCode { get; set; }
        public String City { get; set; }

        public String Country { get; set; }

        public String CompanyName { get; set; }

        public String Email1 { get; set;}

        public String Email2 { get; set; }

        public String Email3 { get; set; }

        public String WorkPhone { get; set; }

        public String Mobile { get; set; }

        /// <summary>
        /// Kept as a System.Drawing.Image; this class neither creates nor disposes it.
        /// </summary>
        public Image Picture { get; set; }


        /// <summary>
        /// Joins eleven labeled values with " - ", leaving out Email3 and Picture. Null values
        /// append nothing, so FirstName "X" with no LastName starts "FirstName: X - LastName:  -
        /// Street: ".
        /// </summary>
        public override String ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("FirstName: ").Append(FirstName);
            stringBuilder.Append(" - ").Append("LastName: ").Append(LastName);
            stringBuilder.Append(" - ").Append("Street: ").Append(Street);
            stringBuilder.Append(" - ").Append("PostalCode: ").Append(PostalCode);
            stringBuilder.Append(" - ").Append("City: ").Append(City);
            stringBuilder.Append(" - ").Append("Country: ").Append(Country);
            stringBuilder.Append(" - ").Append("CompanyName: ").Append(CompanyName);
            stringBuilder.Append(" - ").Append("Email1: ").Append(Email1);
            stringBuilder.Append(" - ").Append("Email2: ").Append(Email2);
            stringBuilder.Append(" - ").Append("WorkPhone: ").Append(WorkPhone);
            stringBuilder.Append(" - ").Append("Mobile: ").Append(Mobile);
            return stringBuilder.ToString();
        }

    }
}
