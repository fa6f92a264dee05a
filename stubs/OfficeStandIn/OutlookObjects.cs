// Stand-in for Outlook itself: the in-memory objects behind the interop interfaces of Outlook.cs
// (application, session, folders, items, recipients, address book, time zones), filled from the
// mailbox data file (Mailbox.cs). Recipient(s), TimeZone(s) and Attachment are handed out as fresh
// COM-like wrappers, so the add-in can release each once with Marshal.(Final)ReleaseComObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Exception = System.Exception;
using TimeZone = Microsoft.Office.Interop.Outlook.TimeZone;

namespace OfficeStandIn
{
	/// <summary>
	/// Mono treats a class deriving from a [ComImport] class as a COM object, so Marshal.ReleaseComObject
	/// accepts it; each such class registers the creation callback in its own static constructor.
	/// </summary>
	[ComImport, Guid("6C2F4E7A-31B8-4D0E-9A55-2E1B7C9D8F40")]
	internal class ComObject
	{
	}

	/// <summary>The one class that calls ComObject's constructor, so Mono warns about it only once.</summary>
	internal abstract class ReleasableObject : ComObject
	{
	}

	/// <summary>
	/// Keeps an in-memory Outlook session: OutlookApplication owns the mailbox, the namespace with
	/// its Calendar, Deleted Items and Contacts folders, the open inspectors and the explorer, and
	/// raises the application events the add-in hooks. An appointment keeps its editable state in
	/// an AppointmentState, and Save stores a copy that Close(olDiscard) restores. Every setter
	/// raises PropertyChange only when the value really changes. Recipient wrappers share the
	/// item's RecipientEntry objects, so a change made through any wrapper reaches the item.
	/// </summary>
	internal class OutlookApplication : Microsoft.Office.Interop.Outlook.Application, LanguageSettings, LanguageSettingsLanguageID
	{
		internal readonly Mailbox Mailbox;
		internal readonly OutlookNameSpace NameSpace;
		internal readonly OutlookInspectors InspectorList = new OutlookInspectors();
		internal readonly OutlookExplorer Explorer = new OutlookExplorer();
		internal readonly List<OutlookAddInBase> AddIns = new List<OutlookAddInBase>();
		internal OutlookInspector Active;

		internal OutlookApplication(Mailbox mailbox)
		{
			Mailbox = mailbox;
			NameSpace = new OutlookNameSpace(this);
			foreach (var contact in mailbox.Contacts)
				NameSpace.Contacts.Items.Add(contact);
		}

		public event ApplicationEvents_11_ItemSendEventHandler ItemSend;
		public event ApplicationEvents_11_ItemLoadEventHandler ItemLoad;
		public event ApplicationEvents_11_OptionsPagesAddEventHandler OptionsPagesAdd;

		public Microsoft.Office.Interop.Outlook.Application Application => this;
		public NameSpace Session => NameSpace;
		/// <summary>
		/// This is a fixed version string, unlike Outlook, which reports the version that is
		/// installed.
		/// </summary>
		public string Version => "16.0.0.0";
		public TimeZones TimeZones => new OutlookTimeZones();
		public LanguageSettings LanguageSettings => this;
		public Inspectors Inspectors => InspectorList;
		public Inspector ActiveInspector() => Active;
		public Explorer ActiveExplorer() => Explorer;

		public NameSpace GetNamespace(string type)
		{
			if (type != "MAPI") throw new COMException("Only the MAPI namespace exists.");
			return NameSpace;
		}

		/// <summary>
		/// The item type is ignored, so every call yields an appointment item, whereas Outlook
		/// creates the kind of item requested.
		/// </summary>
		public dynamic CreateItem(OlItemType itemType)
		{
			var item = new OutlookAppointmentItem(this);
			RaiseItemLoad(item);
			return item;
		}

		/// <summary>
		/// The indexer below ignores which MsoAppLanguageID it is asked for and always gives the UI
		/// language, whereas Outlook keeps separate install, UI, help and other language settings.
		/// </summary>
		LanguageSettingsLanguageID LanguageSettings.LanguageID => this;

		/// <summary>Outlook's UI language is this system's UI culture (English when it has none).</summary>
		int LanguageSettingsLanguageID.this[MsoAppLanguageID id] =>
			CultureInfo.CurrentUICulture.Equals(CultureInfo.InvariantCulture) ? 1033 : CultureInfo.CurrentUICulture.LCID;

		internal void RaiseItemLoad(object item) => ItemLoad?.Invoke(item);

		internal bool RaiseItemSend(object item)
		{
			bool cancel = false;
			ItemSend?.Invoke(item, ref cancel);
			return cancel;
		}

		internal OutlookPropertyPages RaiseOptionsPagesAdd()
		{
			var pages = new OutlookPropertyPages();
			OptionsPagesAdd?.Invoke(pages);
			return pages;
		}
	}

	internal class OutlookNameSpace : NameSpace
	{
		private readonly OutlookApplication _application;
		internal readonly OutlookFolder Calendar, DeletedItems, Contacts;

		internal OutlookNameSpace(OutlookApplication application)
		{
			_application = application;
			string store = @"\\" + application.Mailbox.CurrentUser.Smtp + @"\";
			Calendar = new OutlookFolder(store + "Calendar", "");
			DeletedItems = new OutlookFolder(store + "Deleted Items", "");
			Contacts = new OutlookFolder(store + "Contacts", "Contacts");
		}

		public Recipient CurrentUser => new OutlookRecipient(new RecipientEntry(_application.Mailbox.CurrentUser));

		public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
		{
			switch (folderType)
			{
				case OlDefaultFolders.olFolderCalendar: return Calendar;
				case OlDefaultFolders.olFolderDeletedItems: return DeletedItems;
				case OlDefaultFolders.olFolderContacts: return Contacts;
				// Only these three default folders exist here; any other folder type throws, where
				// Outlook would return that folder.
				default: throw new COMException("No such default folder.");
			}
		}

		public Recipient CreateRecipient(string recipientName) => new OutlookRecipient(new RecipientEntry(recipientName, _application.Mailbox));

		/// <summary>The organisation's Exchange users.</summary>
		public AddressList GetGlobalAddressList() => new GlobalAddressList(_application.Mailbox);

		internal IEnumerable<OutlookFolder> Folders => new[] { Calendar, DeletedItems, Contacts };
	}

	internal class GlobalAddressList : AddressList, AddressEntries
	{
		private readonly Mailbox _mailbox;

		internal GlobalAddressList(Mailbox mailbox)
		{
			_mailbox = mailbox;
		}

		public AddressEntries AddressEntries => this;
		public int Count => _mailbox.ExchangeUsers.Count;
		public IEnumerator GetEnumerator() => _mailbox.ExchangeUsers.Select(u => new OutlookAddressEntry(u)).GetEnumerator();
	}

	internal class OutlookFolder : Folder
	{
		internal readonly List<object> Items = new List<object>();

		internal OutlookFolder(string path, string addressBookName)
		{
			FolderPath = path;
			AddressBookName = addressBookName;
			EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
		}

		public event MAPIFolderEvents_12_BeforeItemMoveEventHandler BeforeItemMove;

		public string EntryID { get; }
		public string FolderPath { get; }
		public string FullFolderPath => FolderPath;
		public string AddressBookName { get; }
		Items MAPIFolder.Items => new OutlookItems(Items.ToList());
		internal string Name => FolderPath.Substring(FolderPath.LastIndexOf('\\') + 1);

		/// <summary>Moves an item of this folder to another one, unless a BeforeItemMove handler cancels.</summary>
		internal bool MoveItem(object item, OutlookFolder moveTo)
		{
			bool cancel = false;
			BeforeItemMove?.Invoke(item, moveTo, ref cancel);
			if (cancel) return false;
			Items.Remove(item);
			moveTo.Items.Add(item);
			return true;
		}

		public override string ToString() => Name;
	}

	internal class OutlookItems : Items
	{
		private readonly List<object> _items;

		internal OutlookItems(List<object> items)
		{
			_items = items;
		}

		public int Count => _items.Count;

		/// <summary>Applies a filter of the form [Property]='value' joined by AND / OR (AND binds first).</summary>
		public Items Restrict(string filter)
		{
			// Parentheses, comparisons other than '=' and date or number handling are not
			// supported; every property is compared as invariant-culture text, which Outlook's
			// Restrict does not limit itself to.
			var alternatives = ItemFilter.Parse(filter);
			return new OutlookItems(_items.Where(item => alternatives.Any(terms => terms.All(term => term.Matches(item)))).ToList());
		}

		public IEnumerator GetEnumerator() => _items.GetEnumerator();
	}

	/// <summary>One [Property]='value' comparison of a Restrict filter; equality ignores case as in Outlook.</summary>
	internal class ItemFilter
	{
		private string _property, _value;

		internal bool Matches(object item)
		{
			var property = item.GetType().GetInterfaces().Select(i => i.GetProperty(_property)).FirstOrDefault(p => p != null)
				?? throw new COMException($"Unknown property '{_property}' in filter.");
			return string.Equals(Convert.ToString(property.GetValue(item), CultureInfo.InvariantCulture), _value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Returns the OR alternatives, each a list of AND terms.</summary>
		internal static List<List<ItemFilter>> Parse(string filter)
		{
			var alternatives = new List<List<ItemFilter>> { new List<ItemFilter>() };
			int i = 0;
			while (true)
			{
				SkipBlanks(filter, ref i);
				if (i >= filter.Length || filter[i] != '[') throw new COMException($"Cannot parse filter '{filter}'.");
				int close = filter.IndexOf(']', i);
				var term = new ItemFilter { _property = filter.Substring(i + 1, close - i - 1) };
				i = close + 1;
				SkipBlanks(filter, ref i);
				if (i >= filter.Length || filter[i] != '=') throw new COMException($"Only '=' is supported in filter '{filter}'.");
				i++;
				SkipBlanks(filter, ref i);
				if (i >= filter.Length || (filter[i] != '\'' && filter[i] != '"')) throw new COMException($"Cannot parse filter '{filter}'.");
				char quote = filter[i++];
				var value = new System.Text.StringBuilder();
				while (true)
				{
					if (i >= filter.Length) throw new COMException($"Unterminated value in filter '{filter}'.");
					if (filter[i] == quote)
					{
						if (i + 1 < filter.Length && filter[i + 1] == quote) { value.Append(quote); i += 2; continue; }
						i++;
						break;
					}
					value.Append(filter[i++]);
				}
				term._value = value.ToString();
				alternatives.Last().Add(term);
				SkipBlanks(filter, ref i);
				if (i >= filter.Length) return alternatives;
				if (string.Compare(filter, i, "OR", 0, 2, StringComparison.OrdinalIgnoreCase) == 0) { alternatives.Add(new List<ItemFilter>()); i += 2; }
				else if (string.Compare(filter, i, "AND", 0, 3, StringComparison.OrdinalIgnoreCase) == 0) i += 3;
				else throw new COMException($"Cannot parse filter '{filter}'.");
			}
		}

		private static void SkipBlanks(string s, ref int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		}
	}

	internal class OutlookExplorer : Explorer
	{
		public event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;

		internal OutlookFolder CurrentFolder;

		/// <summary>Shows another folder, unless a BeforeFolderSwitch handler cancels.</summary>
		internal bool SwitchTo(OutlookFolder folder)
		{
			bool cancel = false;
			BeforeFolderSwitch?.Invoke(folder, ref cancel);
			if (!cancel) CurrentFolder = folder;
			return !cancel;
		}
	}

	internal class OutlookInspectors : Inspectors
	{
		internal readonly List<OutlookInspector> Open = new List<OutlookInspector>();

		public event InspectorsEvents_NewInspectorEventHandler NewInspector;

		internal void Add(OutlookInspector inspector)
		{
			Open.Add(inspector);
			NewInspector?.Invoke(inspector);
		}
	}

	internal class OutlookInspector : Inspector
	{
		private InspectorEvents_10_CloseEventHandler _close;
		private readonly OutlookApplication _application;
		internal readonly OutlookAppointmentItem Item;
		internal InspectorWindow Window;

		internal OutlookInspector(OutlookApplication application, OutlookAppointmentItem item)
		{
			_application = application;
			Item = item;
		}

		public event InspectorEvents_10_ActivateEventHandler Activate;

		event InspectorEvents_10_CloseEventHandler InspectorEvents_10_Event.Close
		{
			add { _close += value; }
			remove { _close -= value; }
		}

		public dynamic CurrentItem => Item;

		internal bool IsOpen => _application.InspectorList.Open.Contains(this);

		internal bool IsActive => _application.Active == this;

		public void Close(OlInspectorClose saveMode)
		{
			if (!IsOpen) return;
			if (saveMode == OlInspectorClose.olSave) Item.Save();
			else Item.Discard();
			_application.InspectorList.Open.Remove(this);
			if (_application.Active == this) _application.Active = _application.InspectorList.Open.LastOrDefault();
			_close?.Invoke();
			Window.CloseWindow();
		}

		internal void RaiseActivate()
		{
			_application.Active = this;
			Activate?.Invoke();
		}
	}

	/// <summary>The saved state of an appointment, to which Close(olDiscard) returns it.</summary>
	internal class AppointmentState
	{
		internal string Subject = "", Location = "", Body = "";
		internal DateTime StartUtc, EndUtc;
		internal TimeZoneInfo StartZone = TimeZoneInfo.Local, EndZone = TimeZoneInfo.Local;
		internal bool AllDayEvent;
		internal OlMeetingStatus MeetingStatus = OlMeetingStatus.olNonMeeting;
		internal List<RecipientEntry> Recipients = new List<RecipientEntry>();
		internal List<OutlookUserProperty> UserProperties = new List<OutlookUserProperty>();

		internal AppointmentState Copy()
		{
			var copy = (AppointmentState)MemberwiseClone();
			copy.Recipients = Recipients.Select(r => r.Copy()).ToList();
			copy.UserProperties = new List<OutlookUserProperty>();
			copy.UserProperties.AddRange(UserProperties.Select(p => p.CopyTo(copy.UserProperties)));
			return copy;
		}
	}

	internal class OutlookAppointmentItem : AppointmentItem
	{
		private readonly OutlookApplication _application;
		internal readonly AddressBookEntry Organizer;
		private AppointmentState _state = new AppointmentState();
		private AppointmentState _saved;

		internal OutlookAppointmentItem(OutlookApplication application)
		{
			_application = application;
			Organizer = application.Mailbox.CurrentUser;
			GlobalAppointmentID = "040000008200E00074C5B7101A82E00800000000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
			var now = DateTime.UtcNow;
			_state.StartUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Utc).AddHours(1);
			_state.EndUtc = _state.StartUtc.AddMinutes(30);
		}

		public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
		public event ItemEvents_10_WriteEventHandler Write;

		/// <summary>Raised when the recipients change, so an open window can show them.</summary>
		internal event Action RecipientsChanged;

		public string GlobalAppointmentID { get; }
		public string Subject { get => _state.Subject; set => Set(ref _state.Subject, value ?? "", "Subject"); }
		public string Location { get => _state.Location; set => Set(ref _state.Location, value ?? "", "Location"); }
		public string Body { get => _state.Body; set => Set(ref _state.Body, value ?? "", "Body"); }
		public bool AllDayEvent { get => _state.AllDayEvent; set => Set(ref _state.AllDayEvent, value, "AllDayEvent"); }

		public OlMeetingStatus MeetingStatus
		{
			get => _state.MeetingStatus;
			set
			{
				// A meeting has its organizer as first attendee.
				if (value != OlMeetingStatus.olNonMeeting && !_state.Recipients.Any())
					_state.Recipients.Add(new RecipientEntry(Organizer) { Type = (int)OlMeetingRecipientType.olRequired });
				Set(ref _state.MeetingStatus, value, "MeetingStatus");
			}
		}

		public DateTime Start { get => ToLocal(_state.StartUtc); set => SetStart(ToUtc(value, TimeZoneInfo.Local)); }
		public DateTime End { get => ToLocal(_state.EndUtc); set => Set(ref _state.EndUtc, ToUtc(value, TimeZoneInfo.Local), "End", "EndInEndTimeZone"); }

		public DateTime StartInStartTimeZone
		{
			get => TimeZoneInfo.ConvertTimeFromUtc(_state.StartUtc, _state.StartZone);
			set => SetStart(ToUtc(value, _state.StartZone));
		}

		public DateTime EndInEndTimeZone
		{
			get => TimeZoneInfo.ConvertTimeFromUtc(_state.EndUtc, _state.EndZone);
			set => Set(ref _state.EndUtc, ToUtc(value, _state.EndZone), "End", "EndInEndTimeZone");
		}

		/// <summary>
		/// Setting a zone keeps the wall-clock time, as Outlook's time zone field does. The zone is found by
		/// its ID: Mono's proxy for the COM-releasable OutlookTimeZone can't read the object's fields.
		/// </summary>
		public TimeZone StartTimeZone
		{
			get => new OutlookTimeZone(_state.StartZone);
			set
			{
				var wallClock = StartInStartTimeZone;
				Set(ref _state.StartZone, TimeZoneInfo.FindSystemTimeZoneById(value.ID), "StartTimeZone");
				StartInStartTimeZone = wallClock;
			}
		}

		public TimeZone EndTimeZone
		{
			get => new OutlookTimeZone(_state.EndZone);
			set
			{
				var wallClock = EndInEndTimeZone;
				Set(ref _state.EndZone, TimeZoneInfo.FindSystemTimeZoneById(value.ID), "EndTimeZone");
				EndInEndTimeZone = wallClock;
			}
		}

		public string RequiredAttendees => string.Join("; ", _state.Recipients.Where(r => r.Type == (int)OlMeetingRecipientType.olRequired).Select(r => r.DisplayName));

		public Recipients Recipients => new OutlookRecipients(this);

		public UserProperties UserProperties => new OutlookUserProperties(_state.UserProperties);

		public AddressEntry GetOrganizer() => new OutlookAddressEntry(Organizer);

		internal List<RecipientEntry> RecipientList => _state.Recipients;

		internal Mailbox Mailbox => _application.Mailbox;

		internal OutlookFolder Folder => _application.NameSpace.Folders.FirstOrDefault(f => f.Items.Contains(this));

		internal OutlookInspector Inspector => _application.InspectorList.Open.FirstOrDefault(i => i.Item == this);

		/// <summary>
		/// The modal argument is ignored, so Display never blocks, unlike Outlook's Display(true).
		/// </summary>
		public void Display(object modal)
		{
			var inspector = Inspector;
			if (inspector == null)
			{
				if (_saved != null) _application.RaiseItemLoad(this);
				inspector = new OutlookInspector(_application, this);
				inspector.Window = new InspectorWindow(inspector);
				_application.InspectorList.Add(inspector);
				inspector.Window.Show();
			}
			if (!inspector.IsActive) inspector.RaiseActivate();
			inspector.Window.Activate();
		}

		/// <summary>Saves the item into the calendar, unless a Write handler cancels.</summary>
		public void Save()
		{
			bool cancel = false;
			Write?.Invoke(ref cancel);
			if (cancel) return;
			_saved = _state.Copy();
			if (Folder == null) _application.NameSpace.Calendar.Items.Add(this);
		}

		/// <summary>Raises ItemSend; when nobody cancels, the meeting is saved and its window closes.</summary>
		public void Send()
		{
			if (_state.Recipients.Any(r => !r.Resolve()))
				throw new COMException("Outlook does not recognize one or more names.");
			if (_application.RaiseItemSend(this)) return;
			Save();
			Inspector?.Close(OlInspectorClose.olDiscard);
		}

		/// <summary>Moves a saved item to Deleted Items (an unsaved one is only dropped) and closes its window.</summary>
		internal void Delete()
		{
			var folder = Folder;
			if (folder != null && folder != _application.NameSpace.DeletedItems && !folder.MoveItem(this, _application.NameSpace.DeletedItems))
				return;
			Inspector?.Close(OlInspectorClose.olDiscard);
		}

		internal void Discard()
		{
			if (_saved != null) _state = _saved.Copy();
		}

		internal void RaisePropertyChange(string name) => PropertyChange?.Invoke(name);

		/// <summary>A new start keeps the duration, so the end moves with it.</summary>
		private void SetStart(DateTime startUtc)
		{
			var duration = _state.EndUtc - _state.StartUtc;
			_state.EndUtc = startUtc + duration;
			Set(ref _state.StartUtc, startUtc, "Start", "StartInStartTimeZone", "End", "EndInEndTimeZone");
		}

		/// <summary>Changes a property and raises PropertyChange for it, as Outlook does for the window and the object model.</summary>
		private void Set<T>(ref T field, T value, params string[] names)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return;
			field = value;
			foreach (var name in names) PropertyChange?.Invoke(name);
		}

		internal void RaiseRecipientsChanged() => RecipientsChanged?.Invoke();

		private static DateTime ToLocal(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, TimeZoneInfo.Local);

		private static DateTime ToUtc(DateTime time, TimeZoneInfo zone) =>
			TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), zone);

		public override string ToString() => $"{Start:g} {Subject}";
	}

	internal class OutlookUserProperties : UserProperties
	{
		private readonly List<OutlookUserProperty> _properties;

		internal OutlookUserProperties(List<OutlookUserProperty> properties)
		{
			_properties = properties;
		}

		public UserProperty this[object index] =>
			index is int i ? _properties[i - 1] : Find((string)index);

		public UserProperty Find(string name, object custom = null) =>
			_properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// addToFolderFields and displayFormat are ignored, so no folder field is ever created,
		/// unlike Outlook when addToFolderFields is true.
		/// </summary>
		public UserProperty Add(string name, OlUserPropertyType type, object addToFolderFields = null, object displayFormat = null)
		{
			if (Find(name) != null) throw new COMException($"A property named '{name}' already exists.");
			var property = new OutlookUserProperty(_properties, name, type);
			_properties.Add(property);
			return property;
		}
	}

	internal class OutlookUserProperty : UserProperty
	{
		private List<OutlookUserProperty> _owner;
		private object _value;
		internal readonly string Name;
		private readonly OlUserPropertyType _type;

		internal OutlookUserProperty(List<OutlookUserProperty> owner, string name, OlUserPropertyType type)
		{
			_owner = owner;
			Name = name;
			_type = type;
			// Types other than olText and olYesNo start at the integer 0 and only take integers,
			// where Outlook keeps each property type's own kind of value.
			_value = type == OlUserPropertyType.olText ? "" : type == OlUserPropertyType.olYesNo ? (object)false : 0;
		}

		/// <summary>The value takes the property's type; a value that does not convert is a type mismatch.</summary>
		public dynamic Value
		{
			get => _value;
			set
			{
				try
				{
					_value = _type == OlUserPropertyType.olText ? Convert.ToString(value, CultureInfo.InvariantCulture)
						: _type == OlUserPropertyType.olYesNo ? (object)Convert.ToBoolean(value, CultureInfo.InvariantCulture)
						: Convert.ToInt32(value, CultureInfo.InvariantCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					throw new COMException($"Type mismatch: cannot set user property '{Name}' ({_type}).", ex);
				}
			}
		}

		public void Delete() => _owner.Remove(this);

		internal OutlookUserProperty CopyTo(List<OutlookUserProperty> owner)
		{
			var copy = (OutlookUserProperty)MemberwiseClone();
			copy._owner = owner;
			return copy;
		}
	}

	/// <summary>An item's attendee: what was typed, and the address book entry it resolved to.</summary>
	internal class RecipientEntry
	{
		private readonly Mailbox _mailbox;
		internal readonly string Text;
		internal AddressBookEntry Entry;
		internal int Type = (int)OlMeetingRecipientType.olRequired;

		internal RecipientEntry(string text, Mailbox mailbox)
		{
			Text = text.Trim();
			_mailbox = mailbox;
		}

		internal RecipientEntry(AddressBookEntry entry)
		{
			Text = entry.Name;
			Entry = entry;
		}

		internal string DisplayName => Entry?.Name ?? Text;

		internal bool Resolve()
		{
			if (Entry == null && _mailbox != null) Entry = _mailbox.Resolve(Text);
			return Entry != null;
		}

		internal RecipientEntry Copy() => (RecipientEntry)MemberwiseClone();
	}

	internal class OutlookRecipients : ReleasableObject, Recipients
	{
		static OutlookRecipients() => ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));

		private readonly OutlookAppointmentItem _item;

		internal OutlookRecipients(OutlookAppointmentItem item)
		{
			_item = item;
		}

		public int Count => _item.RecipientList.Count;

		/// <summary>
		/// A name that matches no recipient makes First throw InvalidOperationException here, not a
		/// COMException as Outlook gives.
		/// </summary>
		public Recipient this[object index] =>
			index is int i ? new OutlookRecipient(_item.RecipientList[i - 1])
				: new OutlookRecipient(_item.RecipientList.First(r => string.Equals(r.DisplayName, (string)index, StringComparison.OrdinalIgnoreCase)));

		public Recipient Add(string name)
		{
			var entry = new RecipientEntry(name, _item.Mailbox);
			_item.RecipientList.Add(entry);
			_item.RaiseRecipientsChanged();
			return new OutlookRecipient(entry);
		}

		public void Remove(int index)
		{
			_item.RecipientList.RemoveAt(index - 1);
			_item.RaiseRecipientsChanged();
		}

		public bool ResolveAll()
		{
			bool all = _item.RecipientList.Aggregate(true, (resolved, r) => r.Resolve() && resolved);
			_item.RaiseRecipientsChanged();
			return all;
		}

		public IEnumerator GetEnumerator() => _item.RecipientList.ToList().Select(r => new OutlookRecipient(r)).GetEnumerator();
	}

	internal class OutlookRecipient : ReleasableObject, Recipient
	{
		static OutlookRecipient() => ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));

		internal readonly RecipientEntry Entry;

		internal OutlookRecipient(RecipientEntry entry)
		{
			Entry = entry;
		}

		public string Address => Entry.Entry?.Address;
		public int Type { get => Entry.Type; set => Entry.Type = value; }
		public bool Resolved => Entry.Entry != null;
		public bool Resolve() => Entry.Resolve();
		public PropertyAccessor PropertyAccessor => new AddressPropertyAccessor(Entry.Entry);
		public AddressEntry AddressEntry => Entry.Entry == null ? null : new OutlookAddressEntry(Entry.Entry);
	}

	internal class OutlookAddressEntry : AddressEntry
	{
		private readonly AddressBookEntry _entry;

		internal OutlookAddressEntry(AddressBookEntry entry)
		{
			_entry = entry;
		}

		public string Address => _entry.Address;
		public PropertyAccessor PropertyAccessor => new AddressPropertyAccessor(_entry);
		public ExchangeUser GetExchangeUser() => _entry.IsExchange ? _entry : null;
	}

	/// <summary>Answers the MAPI address properties of a (resolved) recipient or address entry.</summary>
	internal class AddressPropertyAccessor : PropertyAccessor
	{
		private readonly AddressBookEntry _entry;

		internal AddressPropertyAccessor(AddressBookEntry entry)
		{
			_entry = entry;
		}

		public dynamic GetProperty(string schemaName)
		{
			if (_entry != null)
			{
				// Only these few property tags answer, and only for a resolved entry; any other
				// tag throws, whereas Outlook answers every MAPI property the entry holds.
				switch (PropertyTag(schemaName))
				{
					case "3002001F": return _entry.IsExchange ? "EX" : "SMTP";
					case "3003001F": return _entry.Address;
					case "3001001F": return _entry.Name;
					case "39FE001E":
					case "39FE001F":
						if (_entry.IsExchange) return _entry.Smtp;
						break;
					case "800F101F":
						if (_entry.IsExchange) return new[] { "SMTP:" + _entry.Smtp };
						break;
				}
			}
			throw new COMException($"The property \"{schemaName}\" is unknown or cannot be found.");
		}

		internal static string PropertyTag(string schemaName) =>
			schemaName.Substring(schemaName.LastIndexOf("0x", StringComparison.OrdinalIgnoreCase) + 2).ToUpperInvariant();
	}

	internal class OutlookTimeZone : ReleasableObject, TimeZone
	{
		static OutlookTimeZone() => ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));

		private readonly TimeZoneInfo Zone;

		internal OutlookTimeZone(TimeZoneInfo zone)
		{
			Zone = zone;
		}

		/// <summary>This system's zone id, which TimeZoneInfo.FindSystemTimeZoneById accepts.</summary>
		public string ID => Zone.Id;
	}

	internal class OutlookTimeZones : ReleasableObject, TimeZones
	{
		static OutlookTimeZones() => ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));

		public TimeZone this[object index]
		{
			get
			{
				try
				{
					// The (string) cast makes an integer index throw InvalidCastException, while
					// Outlook's TimeZones also accepts a 1-based position.
					return new OutlookTimeZone(TimeZoneInfo.FindSystemTimeZoneById((string)index));
				}
				catch (TimeZoneNotFoundException ex)
				{
					throw new COMException($"Time zone '{index}' not found.", ex);
				}
			}
		}
	}

	internal class OutlookAttachments : Attachments
	{
		private readonly ContactEntry _contact;

		internal OutlookAttachments(ContactEntry contact)
		{
			_contact = contact;
		}

		public Attachment this[object index]
		{
			get
			{
				// Only the contact picture can be found, and only by that name; a numeric index
				// always throws, whereas Outlook's Attachments also accept a 1-based position.
				if (_contact.Picture != null && index as string == "ContactPicture.jpg")
					return new OutlookAttachment(_contact.Picture);
				throw new COMException("Cannot find this attachment.");
			}
		}
	}

	internal class OutlookAttachment : ReleasableObject, Attachment, PropertyAccessor
	{
		static OutlookAttachment() => ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));

		private readonly byte[] _data;

		internal OutlookAttachment(byte[] data)
		{
			_data = data;
		}

		public PropertyAccessor PropertyAccessor => this;

		public dynamic GetProperty(string schemaName)
		{
			// Only one property tag answers, with a copy of the data; Outlook's accessor answers
			// every property the attachment has.
			if (AddressPropertyAccessor.PropertyTag(schemaName) == "37010102") return (byte[])_data.Clone();
			throw new COMException($"The property \"{schemaName}\" is unknown or cannot be found.");
		}
	}

	internal class OutlookPropertyPages : PropertyPages
	{
		internal readonly List<KeyValuePair<object, string>> Pages = new List<KeyValuePair<object, string>>();

		public void Add(object page, string title = null) => Pages.Add(new KeyValuePair<object, string>(page, title));
	}
}
