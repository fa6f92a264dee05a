// Stand-in for the Outlook primary interop assembly (Microsoft.Office.Interop.Outlook) as the add-in
// sees it with embedded interop types: the interfaces, events and enums the add-in calls, in the
// interop's shapes (VARIANT members are dynamic). Outlook's side of them is in OutlookObjects.cs.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// Declares only the Outlook interop enums, event delegates and COM interfaces the add-in
	/// touches, with the interop's names, member shapes and enum values. Each coclass interface,
	/// such as Application, Inspector or AppointmentItem, joins its underscore interface with its
	/// events interface, as the interop does. Any member not declared here is absent from this
	/// stub, although the real interop has it.
	/// </summary>
	public enum OlDefaultFolders
	{
		olFolderDeletedItems = 3,
		olFolderCalendar = 9,
		olFolderContacts = 10
	}

	public enum OlInspectorClose
	{
		olSave = 0,
		olDiscard = 1
	}

	public enum OlItemType
	{
		olAppointmentItem = 1
	}

	public enum OlMeetingStatus
	{
		olNonMeeting = 0,
		olMeeting = 1,
		olMeetingCanceled = 5
	}

	public enum OlMeetingRecipientType
	{
		olRequired = 1,
		olOptional = 2
	}

	public enum OlUserPropertyType
	{
		olText = 1,
		olYesNo = 6,
		olInteger = 20
	}

	public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);
	public delegate void ApplicationEvents_11_ItemLoadEventHandler(object Item);
	public delegate void ApplicationEvents_11_OptionsPagesAddEventHandler(PropertyPages Pages);
	public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
	public delegate void InspectorEvents_10_ActivateEventHandler();
	public delegate void InspectorEvents_10_CloseEventHandler();
	public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
	public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
	public delegate void MAPIFolderEvents_12_BeforeItemMoveEventHandler(object Item, MAPIFolder MoveTo, ref bool Cancel);
	public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);

	public interface _Application
	{
		Application Application { get; }
		NameSpace Session { get; }
		string Version { get; }
		TimeZones TimeZones { get; }
		Microsoft.Office.Core.LanguageSettings LanguageSettings { get; }
		Inspectors Inspectors { get; }
		Inspector ActiveInspector();
		Explorer ActiveExplorer();
		dynamic CreateItem(OlItemType ItemType);
		NameSpace GetNamespace(string Type);
	}

	public interface ApplicationEvents_11_Event
	{
		event ApplicationEvents_11_ItemSendEventHandler ItemSend;
		event ApplicationEvents_11_ItemLoadEventHandler ItemLoad;
		event ApplicationEvents_11_OptionsPagesAddEventHandler OptionsPagesAdd;
	}

	public interface Application : _Application, ApplicationEvents_11_Event
	{
	}

	public interface NameSpace
	{
		Recipient CurrentUser { get; }
		MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
		Recipient CreateRecipient(string RecipientName);
		AddressList GetGlobalAddressList();
	}

	public interface AddressList
	{
		AddressEntries AddressEntries { get; }
	}

	public interface AddressEntries : IEnumerable
	{
		int Count { get; }
	}

	public interface MAPIFolder
	{
		string EntryID { get; }
		string FullFolderPath { get; }
		string FolderPath { get; }
		string AddressBookName { get; }
		Items Items { get; }
	}

	public interface MAPIFolderEvents_12_Event
	{
		event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;
	}

	public interface Folder : MAPIFolder, MAPIFolderEvents_12_Event
	{
	}

	public interface Items : IEnumerable
	{
		int Count { get; }
		Items Restrict(string Filter);
	}

	public interface _Explorer
	{
	}

	public interface ExplorerEvents_10_Event
	{
		event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;
	}

	public interface Explorer : _Explorer, ExplorerEvents_10_Event
	{
	}

	public interface _Inspectors
	{
	}

	public interface InspectorsEvents_Event
	{
		event InspectorsEvents_NewInspectorEventHandler NewInspector;
	}

	public interface Inspectors : _Inspectors, InspectorsEvents_Event
	{
	}

	public interface _Inspector
	{
		dynamic CurrentItem { get; }
		void Close(OlInspectorClose SaveMode);
	}

	public interface InspectorEvents_10_Event
	{
		event InspectorEvents_10_ActivateEventHandler Activate;
		event InspectorEvents_10_CloseEventHandler Close;
	}

	public interface Inspector : _Inspector, InspectorEvents_10_Event
	{
	}

	public interface _AppointmentItem
	{
		string Subject { get; set; }
		string Location { get; set; }
		string Body { get; set; }
		System.DateTime Start { get; set; }
		System.DateTime End { get; set; }
		bool AllDayEvent { get; set; }
		OlMeetingStatus MeetingStatus { get; set; }
		TimeZone StartTimeZone { get; set; }
		TimeZone EndTimeZone { get; set; }
		System.DateTime StartInStartTimeZone { get; set; }
		System.DateTime EndInEndTimeZone { get; set; }
		string GlobalAppointmentID { get; }
		string RequiredAttendees { get; }
		Recipients Recipients { get; }
		UserProperties UserProperties { get; }
		AddressEntry GetOrganizer();
		void Display([Optional] object Modal);
		void Save();
		void Send();
	}

	public interface ItemEvents_10_Event
	{
		event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
		event ItemEvents_10_WriteEventHandler Write;
	}

	public interface AppointmentItem : _AppointmentItem, ItemEvents_10_Event
	{
	}

	public interface Recipients : IEnumerable
	{
		int Count { get; }
		Recipient this[object Index] { get; }
		Recipient Add(string Name);
		void Remove(int Index);
		bool ResolveAll();
	}

	public interface Recipient
	{
		string Address { get; }
		int Type { get; set; }
		bool Resolved { get; }
		bool Resolve();
		PropertyAccessor PropertyAccessor { get; }
		AddressEntry AddressEntry { get; }
	}

	public interface AddressEntry
	{
		string Address { get; }
		PropertyAccessor PropertyAccessor { get; }
		ExchangeUser GetExchangeUser();
	}

	public interface ExchangeUser
	{
		string PrimarySmtpAddress { get; }
		string CompanyName { get; }
		string OfficeLocation { get; }
	}

	public interface PropertyAccessor
	{
		dynamic GetProperty(string SchemaName);
	}

	public interface UserProperties
	{
		UserProperty this[object Index] { get; }
		UserProperty Find(string Name, [Optional] object Custom);
		UserProperty Add(string Name, OlUserPropertyType Type, [Optional] object AddToFolderFields, [Optional] object DisplayFormat);
	}

	public interface UserProperty
	{
		dynamic Value { get; set; }
		void Delete();
	}

	public interface TimeZone
	{
		string ID { get; }
	}

	public interface TimeZones
	{
		TimeZone this[object Index] { get; }
	}

	public interface ContactItem
	{
		bool IsConflict { get; }
		string FirstName { get; }
		string LastName { get; }
		string BusinessAddressStreet { get; }
		string BusinessAddressPostalCode { get; }
		string BusinessAddressCity { get; }
		string BusinessAddressCountry { get; }
		string CompanyName { get; }
		string Email1Address { get; }
		string Email2Address { get; }
		string Email3Address { get; }
		string BusinessTelephoneNumber { get; }
		string MobileTelephoneNumber { get; }
		bool HasPicture { get; }
		Attachments Attachments { get; }
	}

	public interface Attachments
	{
		Attachment this[object Index] { get; }
	}

	public interface Attachment
	{
		PropertyAccessor PropertyAccessor { get; }
	}

	public interface PropertyPage
	{
		bool Dirty { get; }
		void Apply();
		void GetPageInfo(ref string HelpFile, ref int HelpContext);
	}

	public interface PropertyPageSite
	{
		void OnStatusChange();
	}

	public interface PropertyPages
	{
		void Add(object Page, [Optional] string Title);
	}
}
