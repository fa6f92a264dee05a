// Stand-in for the Outlook mailbox and Exchange address book: reads the made-up current user,
// address book (Exchange users with company and office) and contacts from the mailbox data file,
// and resolves typed attendees against them as Outlook's name check does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Office.Interop.Outlook;

namespace OfficeStandIn
{
	internal class Mailbox
	{
		internal AddressBookEntry CurrentUser;
		internal readonly List<AddressBookEntry> ExchangeUsers = new List<AddressBookEntry>();
		internal readonly List<ContactEntry> Contacts = new List<ContactEntry>();

		internal static Mailbox Load(string path)
		{
			var root = XDocument.Load(path).Root;
			var mailbox = new Mailbox();
			string organisation = (string)root.Element("addressBook").Attribute("organisation");
			foreach (var user in root.Element("addressBook").Elements("exchangeUser"))
			{
				string smtp = (string)user.Attribute("smtp");
				mailbox.ExchangeUsers.Add(new AddressBookEntry((string)user.Attribute("name"), smtp)
				{
					IsExchange = true,
					Address = $"/o={organisation}/ou=Exchange Administrative Group/cn=Recipients/cn={smtp.Substring(0, smtp.IndexOf('@'))}",
					CompanyName = (string)user.Attribute("company"),
					OfficeLocation = (string)user.Attribute("office")
				});
			}
			mailbox.CurrentUser = mailbox.ExchangeUsers.First(u => u.Smtp == (string)root.Attribute("currentUser"));
			foreach (var contact in root.Element("contacts").Elements("contact"))
			{
				mailbox.Contacts.Add(new ContactEntry
				{
					FirstName = (string)contact.Attribute("firstName"),
					LastName = (string)contact.Attribute("lastName"),
					CompanyName = (string)contact.Attribute("company"),
					BusinessAddressStreet = (string)contact.Attribute("street"),
					BusinessAddressPostalCode = (string)contact.Attribute("postalCode"),
					BusinessAddressCity = (string)contact.Attribute("city"),
					BusinessAddressCountry = (string)contact.Attribute("country"),
					Email1Address = (string)contact.Attribute("email1"),
					Email2Address = (string)contact.Attribute("email2"),
					Email3Address = (string)contact.Attribute("email3"),
					BusinessTelephoneNumber = (string)contact.Attribute("businessPhone"),
					MobileTelephoneNumber = (string)contact.Attribute("mobilePhone"),
					IsConflict = (bool?)contact.Attribute("conflict") ?? false,
					Picture = contact.Element("picture") == null ? null : Convert.FromBase64String(contact.Element("picture").Value)
				});
			}
			return mailbox;
		}

		/// <summary>
		/// Resolves a typed attendee ("name", "address" or "name &lt;address&gt;"): an Exchange user by
		/// address or name, else a contact by e-mail or full name, else any well-formed SMTP address.
		/// </summary>
		internal AddressBookEntry Resolve(string text)
		{
			var match = Regex.Match(text, @"<([^>]+)>\s*$");
			string address = match.Success ? match.Groups[1].Value.Trim() : text;
			var user = ExchangeUsers.FirstOrDefault(u => Same(u.Smtp, address) || Same(u.Name, text));
			if (user != null) return user;
			foreach (var contact in Contacts)
			{
				var email = contact.Emails.FirstOrDefault(e => Same(e, address)) ?? (Same(contact.FullName, text) ? contact.Emails.FirstOrDefault() : null);
				if (email != null) return new AddressBookEntry(contact.FullName, email);
			}
			return Regex.IsMatch(address, @"^[^@\s;<>]+@[^@\s;<>]+\.[^@\s;<>]+$") ? new AddressBookEntry(address, address) : null;
		}

		private static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>An address book entry: an Exchange user of the organisation, or an SMTP address.</summary>
	internal class AddressBookEntry : ExchangeUser
	{
		internal AddressBookEntry(string name, string smtp)
		{
			Name = name;
			Smtp = smtp;
			Address = smtp;
		}

		internal readonly string Name, Smtp;
		internal bool IsExchange;

		/// <summary>The Exchange address (legacy DN) of an Exchange user, else the SMTP address.</summary>
		internal string Address;

		public string PrimarySmtpAddress => Smtp;
		public string CompanyName { get; internal set; }
		public string OfficeLocation { get; internal set; }
	}

	internal class ContactEntry : ContactItem
	{
		internal byte[] Picture;

		public bool IsConflict { get; internal set; }
		public string FirstName { get; internal set; }
		public string LastName { get; internal set; }
		public string BusinessAddressStreet { get; internal set; }
		public string BusinessAddressPostalCode { get; internal set; }
		public string BusinessAddressCity { get; internal set; }
		public string BusinessAddressCountry { get; internal set; }
		public string CompanyName { get; internal set; }
		public string Email1Address { get; internal set; }
		public string Email2Address { get; internal set; }
		public string Email3Address { get; internal set; }
		public string BusinessTelephoneNumber { get; internal set; }
		public string MobileTelephoneNumber { get; internal set; }
		public bool HasPicture => Picture != null;
		public Attachments Attachments => new OutlookAttachments(this);

		internal string FullName => $"{FirstName} {LastName}".Trim();

		internal IEnumerable<string> Emails => new[] { Email1Address, Email2Address, Email3Address }.Where(e => !string.IsNullOrEmpty(e));
	}
}
