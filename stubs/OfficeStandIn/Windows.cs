// Stand-in for Outlook's windows and the VSTO custom task panes: the meeting window (inspector) of
// one appointment with its task panes docked on it, the main window (New meeting, Options, Exit,
// the folders and their items), and the Options dialog showing the pages added in OptionsPagesAdd.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Exception = System.Exception;

namespace OfficeStandIn
{
	/// <summary>The window of one appointment. Its public members act as the user does in it.</summary>
	public class InspectorWindow : Form
	{
		private readonly OutlookInspector _inspector;
		private readonly TextBox _to = new TextBox(), _subject = new TextBox(), _location = new TextBox();
		private readonly DateTimePicker _start = NewPicker(), _end = NewPicker();
		private readonly Panel _taskPanes = new Panel { Dock = DockStyle.Right, AutoSize = true };
		private bool _closing, _updating;

		internal InspectorWindow(OutlookInspector inspector)
		{
			_inspector = inspector;
			Text = "Meeting";
			Size = new Size(900, 420);
			var fields = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
			fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
			buttons.Controls.Add(NewButton("Send", (s, e) => SendOrTell()));
			buttons.Controls.Add(NewButton("Delete", (s, e) => Delete()));
			buttons.Controls.Add(NewButton("Cancel meeting", (s, e) => CancelMeeting()));
			fields.Controls.Add(buttons, 0, 0);
			fields.SetColumnSpan(buttons, 2);
			AddField(fields, "To", _to);
			AddField(fields, "Subject", _subject);
			AddField(fields, "Location", _location);
			AddField(fields, "Start", _start);
			AddField(fields, "End", _end);
			Controls.Add(fields);
			Controls.Add(_taskPanes);
			ShowItem(null);
			_to.Validated += (s, e) => CommitTo();
			_to.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CommitTo(); };
			_subject.TextChanged += (s, e) => { if (!_updating) Item.Subject = _subject.Text; };
			_location.TextChanged += (s, e) => { if (!_updating) Item.Location = _location.Text; };
			_start.ValueChanged += (s, e) => { if (!_updating) Item.Start = _start.Value; };
			_end.ValueChanged += (s, e) => { if (!_updating) Item.End = _end.Value; };
			Activated += (s, e) => { if (_inspector.IsOpen && !_inspector.IsActive) _inspector.RaiseActivate(); };
			FormClosing += (s, e) => { if (!_closing) { _closing = true; _inspector.Close(OlInspectorClose.olDiscard); } };
			_inspector.Item.RecipientsChanged += ShowRecipients;
			_inspector.Item.PropertyChange += ShowItem;
			FormClosed += (s, e) => { _inspector.Item.RecipientsChanged -= ShowRecipients; _inspector.Item.PropertyChange -= ShowItem; };
		}

		public Inspector Inspector => _inspector;

		public AppointmentItem Item => _inspector.Item;

		/// <summary>The attendees as typed, separated by ';'. Setting it commits them as leaving the field does.</summary>
		public string To
		{
			get => _to.Text;
			set
			{
				_to.Text = value;
				CommitTo();
			}
		}

		public string Subject { get => _subject.Text; set => _subject.Text = value; }
		public string MeetingLocation { get => _location.Text; set => _location.Text = value; }
		public DateTime Start { get => _start.Value; set => _start.Value = value; }
		public DateTime End { get => _end.Value; set => _end.Value = value; }

		/// <summary>The task pane controls docked on this window.</summary>
		public IEnumerable<UserControl> TaskPaneControls => _taskPanes.Controls.OfType<Panel>().Where(f => f.Visible).Select(f => f.Controls.OfType<UserControl>().First());

		/// <summary>Sends the meeting; throws a COMException when an attendee does not resolve.</summary>
		public void Send()
		{
			CommitTo();
			Item.Send();
		}

		public void Delete() => _inspector.Item.Delete();

		public void CancelMeeting() => Item.MeetingStatus = OlMeetingStatus.olMeetingCanceled;

		private void SendOrTell()
		{
			try
			{
				Send();
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				MessageBox.Show(this, ex.Message, "Outlook");
			}
		}

		internal void DockTaskPane(OutlookCustomTaskPane pane)
		{
			_taskPanes.Controls.Add(pane.Frame);
		}

		internal void CloseWindow()
		{
			if (_closing) return;
			_closing = true;
			Close();
		}

		/// <summary>Resolves the typed attendees against the address book and makes them the meeting's
		/// attendees beside the organizer; raises PropertyChange("RequiredAttendees") when they changed.</summary>
		private void CommitTo()
		{
			var item = _inspector.Item;
			var before = item.RequiredAttendees;
			var list = item.RecipientList;
			var others = list.Where(r => r.Entry != item.Organizer).ToList();
			var kept = list.Where(r => r.Entry == item.Organizer).ToList();
			foreach (var text in _to.Text.Split(';', ',').Select(t => t.Trim()).Where(t => t.Length > 0))
			{
				var entry = others.FirstOrDefault(r => r.Text == text || r.DisplayName == text);
				if (entry != null) others.Remove(entry);
				else entry = new RecipientEntry(text, item.Mailbox);
				entry.Resolve();
				kept.Add(entry);
			}
			list.Clear();
			list.AddRange(kept);
			ShowRecipients();
			if (item.RequiredAttendees != before) item.RaisePropertyChange("RequiredAttendees");
		}

		/// <summary>Shows the item's values (after a change of the given property).</summary>
		private void ShowItem(string changedProperty)
		{
			_updating = true;
			Text = string.IsNullOrEmpty(Item.Subject) ? "Meeting" : Item.Subject + " - Meeting";
			if (_subject.Text != Item.Subject) _subject.Text = Item.Subject;
			if (_location.Text != Item.Location) _location.Text = Item.Location;
			_start.Value = Item.Start;
			_end.Value = Item.End;
			_updating = false;
			ShowRecipients();
		}

		private void ShowRecipients()
		{
			if (_to.Focused) return;
			var item = _inspector.Item;
			_to.Text = string.Join("; ", item.RecipientList.Where(r => r.Entry != item.Organizer).Select(r => r.DisplayName));
		}

		private static void AddField(TableLayoutPanel fields, string label, Control field)
		{
			field.Dock = DockStyle.Fill;
			fields.Controls.Add(new Label { Text = label, TextAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Fill });
			fields.Controls.Add(field);
		}

		private static DateTimePicker NewPicker()
		{
			var format = CultureInfo.CurrentCulture.DateTimeFormat;
			return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format.ShortDatePattern + " " + format.ShortTimePattern };
		}

		private static Button NewButton(string text, EventHandler click)
		{
			var button = new Button { Text = text, AutoSize = true };
			button.Click += click;
			return button;
		}
	}

	internal class OutlookCustomTaskPane : CustomTaskPane
	{
		internal readonly Panel Frame = new Panel { Dock = DockStyle.Right, Visible = false };
		private bool _visible;

		internal OutlookCustomTaskPane(UserControl control, string title, object window)
		{
			Control = control;
			Window = window;
			Frame.Width = 280;
			control.Dock = DockStyle.Fill;
			Frame.Controls.Add(control);
			Frame.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, BackColor = SystemColors.ControlDark });
		}

		public event EventHandler VisibleChanged;

		public UserControl Control { get; }
		public object Window { get; }

		/// <summary>Calls from other threads are carried out on the window's thread, as COM does for Office.</summary>
		public bool Visible
		{
			get => _visible;
			set
			{
				if (Frame.InvokeRequired)
				{
					Frame.Invoke(new Action(() => Visible = value));
					return;
				}
				if (_visible == value) return;
				_visible = value;
				Frame.Visible = value;
				VisibleChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	internal class OutlookCustomTaskPaneCollection : CustomTaskPaneCollection
	{
		private readonly List<CustomTaskPane> _panes = new List<CustomTaskPane>();

		/// <summary>Creates a (hidden) task pane on an inspector window.</summary>
		public CustomTaskPane Add(UserControl control, string title, object window)
		{
			// This stub accepts only inspector windows and throws ArgumentException for any other
			// window, unlike VSTO in Outlook, which also docks task panes on explorer windows.
			if (!(window is OutlookInspector inspector)) throw new ArgumentException("Task panes go on inspector windows.", nameof(window));
			var pane = new OutlookCustomTaskPane(control, title, window);
			inspector.Window.DockTaskPane(pane);
			_panes.Add(pane);
			return pane;
		}

		public bool Remove(CustomTaskPane customTaskPane)
		{
			if (!_panes.Remove(customTaskPane)) return false;
			var frame = ((OutlookCustomTaskPane)customTaskPane).Frame;
			frame.Parent?.Controls.Remove(frame);
			frame.Dispose();
			return true;
		}

		public IEnumerator<CustomTaskPane> GetEnumerator() => _panes.ToList().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>Outlook's main window: the folders and their items, New meeting, Options and Exit.</summary>
	public class MainWindow : Form
	{
		private readonly OutlookApplication _application;
		private readonly ComboBox _folders = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
		private readonly ListBox _items = new ListBox { Dock = DockStyle.Fill };

		internal MainWindow(OutlookApplication application)
		{
			_application = application;
			Text = "Outlook - " + application.Mailbox.CurrentUser.Smtp;
			Size = new Size(640, 420);
			var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			bar.Controls.Add(NewButton("New meeting", (s, e) => OutlookStandIn.NewMeeting(_application)));
			bar.Controls.Add(NewButton("Options", (s, e) => ShowOptions()));
			bar.Controls.Add(NewButton("Exit", (s, e) => Close()));
			bar.Controls.Add(_folders);
			Controls.Add(_items);
			Controls.Add(bar);
			_folders.Items.AddRange(application.NameSpace.Folders.Cast<object>().ToArray());
			_folders.SelectedItem = _application.Explorer.CurrentFolder = application.NameSpace.Calendar;
			_folders.SelectionChangeCommitted += (s, e) => SwitchFolder();
			_items.DoubleClick += (s, e) => (_items.SelectedItem as AppointmentItem)?.Display();
			Activated += (s, e) => ShowItems();
			var refresh = new Timer { Interval = 1000, Enabled = true };
			refresh.Tick += (s, e) => ShowItems();
			FormClosed += (s, e) => { refresh.Dispose(); OutlookStandIn.Quit(_application); };
		}

		private void SwitchFolder()
		{
			if (!_application.Explorer.SwitchTo((OutlookFolder)_folders.SelectedItem))
				_folders.SelectedItem = _application.Explorer.CurrentFolder;
			ShowItems();
		}

		private void ShowItems()
		{
			var items = _application.Explorer.CurrentFolder.Items;
			if (items.SequenceEqual(_items.Items.Cast<object>())) return;
			_items.Items.Clear();
			_items.Items.AddRange(items.ToArray());
		}

		/// <summary>Raises OptionsPagesAdd and shows the pages it got; OK applies each page.</summary>
		private void ShowOptions()
		{
			var pages = _application.RaiseOptionsPagesAdd().Pages;
			using (var dialog = new Form { Text = "Options", Size = new Size(900, 700), StartPosition = FormStartPosition.CenterScreen })
			{
				var tabs = new TabControl { Dock = DockStyle.Fill };
				foreach (var page in pages)
				{
					var tab = new TabPage(page.Value ?? "Add-in");
					try
					{
						var control = (Control)page.Key;
						control.Dock = DockStyle.Fill;
						tab.Controls.Add(control);
					}
					catch (Exception ex)
					{
						tab.Controls.Add(new Label { Text = "This page could not be shown: " + ex.Message, Dock = DockStyle.Fill });
					}
					tabs.TabPages.Add(tab);
				}
				var ok = NewButton("OK", (s, e) => dialog.DialogResult = DialogResult.OK);
				var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
				bar.Controls.Add(NewButton("Cancel", (s, e) => dialog.DialogResult = DialogResult.Cancel));
				bar.Controls.Add(ok);
				dialog.Controls.Add(tabs);
				dialog.Controls.Add(bar);
				dialog.AcceptButton = ok;
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				// When OK is pressed, this stub calls Apply on every page that is a PropertyPage,
				// whatever its Dirty value. Outlook applies only the pages that report Dirty.
				foreach (var page in pages.Select(p => p.Key).OfType<PropertyPage>())
				{
					try
					{
						page.Apply();
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, "Options");
					}
				}
			}
		}

		private static Button NewButton(string text, EventHandler click)
		{
			var button = new Button { Text = text, AutoSize = true };
			button.Click += click;
			return button;
		}
	}
}
