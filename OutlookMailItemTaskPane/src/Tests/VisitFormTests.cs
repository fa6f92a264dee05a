using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OfficeStandIn;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Fields;
using OutlookMailItemTaskPane.Fields.Definitions;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using static OutlookMailItemTaskPane.Tests.FormDriver;
using Application = System.Windows.Forms.Application;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The visit form job: the add-in started in the Outlook stand-in, the form opened with the
	/// task pane's button against the server stand-in. The modal form is driven by a timer, one step per
	/// tick, so that its closing (or the cancelling of it) happens between steps; the visitor form and
	/// message boxes are handled by timers of their own. Each test puts the settings file back.
	/// </summary>
	[TestClass]
	public class VisitFormTests
	{
		private const string Oskar = "oskar.lindqvist@winterberg-logistik.example";
		private byte[] _savedSettings;
		private Microsoft.Office.Interop.Outlook.Application _outlook;

		[TestInitialize]
		public void StartOutlook()
		{
			_savedSettings = SettingsBytes();
			_outlook = OutlookStandIn.Start();
			Answer(() => OutlookStandIn.LoadAddIn(_outlook, typeof(ThisAddIn).Assembly));
		}

		[TestCleanup]
		public void QuitOutlook()
		{
			Answer(() => OutlookStandIn.Quit(_outlook));
			PutSettingsBack(_savedSettings);
		}

		[TestMethod]
		public void NewMeeting_FormListsServerData_TypeBuildsMandatoryFields_SaveStoresVisit()
		{
			InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
			Answer(() => { window.Subject = "Boiler service"; window.To = "pia.unruh@elsewhere.example; " + Oskar; });
			bool saveEnabledBeforeLastField = true;
			int? addedId = null;

			Drive(window, form =>
			{
				CollectionAssert.AreEqual(new[] { "Business meeting", "Contractor work", "Delivery" }, Get<ComboBox>(form, "comboBoxVisitTypes").Items.Cast<VisitType>().Select(t => t.Description).ToList());
				CollectionAssert.AreEqual(new[] { "Harbour plant", "Head office" }, Get<ComboBox>(form, "comboBoxSite").Items.Cast<Site>().Select(s => s.Description).ToList());
				var participants = Get<ListBox>(form, "listBoxParticipants");
				var visitors = participants.Items.Cast<Visitor>().ToList();
				Assert.AreEqual("Oskar Lindqvist - Winterberg Logistik GmbH", form.GetType().GetMethod("CreateVisitorName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { visitors[1] }));
				// No Id: drawn with "click to add", and Save is blocked.
				Assert.IsFalse(visitors[0].Id.HasValue);
				Assert.AreEqual(Settings.Default.pleaseMakeSure, Get<ErrorProvider>(form, "errorProvider").GetError(Get<Label>(form, "labelParticipants")));

				var added = WhenShown(f => f is VisitorForm, f =>
				{
					Get<TextBox>(f, "textBoxFirstName").Text = "Pia";
					Get<TextBox>(f, "textBoxLastName").Text = "Unruh";
					Click(f, "buttonSave", true);
				});
				participants.ClearSelected();
				participants.SelectedIndex = 0;
				Assert.IsNull(added());
				addedId = visitors[0].Id;

				Pick(Get<ComboBox>(form, "comboBoxVisitTypes"), "Contractor work");
				var tabs = Get<TabControl>(form, "tabControlDetails");
				Assert.AreEqual("Work permit", tabs.TabPages.Cast<TabPage>().Single().Text);
				// At its full designer height, not squeezed into its row.
				Assert.IsTrue(tabs.Height >= 369);
				// Picking the first time of the drop-down beside the time box fills it, and the form
				// still closes.
				var workStart = Input<MaskedTextBox>(form, "WORK_START");
				var times = workStart.Parent.Controls.OfType<ComboBox>().Single();
				times.Focus();
				times.SelectedIndex = 0;
				Assert.AreEqual("00:00", workStart.Text);
				Pick(Get<ComboBox>(form, "comboBoxSite"), "Head office");
				Pick(Get<ComboBox>(form, "comboBoxBuilding"), "Main building");
				Pick(Get<ComboBox>(form, "comboBoxRoom"), "Board room");
				Input<TextBox>(form, "WORK_ORDER").Text = "WO-4711";
				Input<ComboBox>(form, "SAFETY_BRIEFING").SelectedValue = 3;
				Input<NullableDateTimePicker>(form, "PERMIT_VALID_UNTIL").NullableValue = new DateTime(2031, 5, 20);
				Input<NumericUpDown>(form, "WORKERS").Value = 4;
				Input<MaskedTextBox>(form, "WORK_START").Text = "07:30";
				saveEnabledBeforeLastField = Get<Button>(form, "buttonApply").Enabled;
				Input<NullableDateTimePicker>(form, "KEY_HANDOVER").NullableValue = new DateTime(2031, 5, 19, 16, 45, 0);
				Click(form, "buttonApply", true);
			});

			Assert.IsFalse(saveEnabledBeforeLastField);
			Visit visit = XmlHelper.Deserialize<Visit>(window.Item.UserProperties[ApplicationSettings.VISIT].Value);
			Assert.AreEqual(2, visit.TypeId.Value.Value);
			Assert.AreEqual("Boiler service", visit.Description.Value);
			Assert.AreEqual(2, visit.RoomId.Value.Value);
			CollectionAssert.AreEquivalent(new[] { addedId.Value, 5 }, visit.Visitors.VisitorList.Select(v => v.Id).ToList());
			Assert.AreEqual("WO-4711", visit.CustomTextValues.Single(v => v.FieldDefinitionId == 201).Value);
			Assert.AreEqual(3, visit.CustomListValues.Single(v => v.FieldDefinitionId == 202).Value);
			Assert.AreEqual(new DateTime(2031, 5, 20), visit.CustomDateValues.Single(v => v.FieldDefinitionId == 203).Value);
			Assert.AreEqual("4", visit.CustomNumericValues.Single(v => v.FieldDefinitionId == 204).ValueString);
			Assert.AreEqual("07:30", visit.CustomTimeValues.Single(v => v.FieldDefinitionId == 205).Value);
			Assert.AreEqual(new DateTime(2031, 5, 19, 16, 45, 0), visit.CustomDateTimeValues.Single(v => v.FieldDefinitionId == 207).Value);
			Assert.IsTrue(window.Item.UserProperties[ApplicationSettings.SENDING].Value);
		}

		[TestMethod]
		public void ServerRefusal_FieldFailureMarksTheField_RuleSetFailureShowsItsMessage_FormStaysOpen()
		{
			InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
			Answer(() => { window.Subject = "Pallet delivery"; window.To = Oskar; });
			string ruleSetMessage = null;

			// Each step runs only if the form is still open after the Save of the step before.
			Drive(window, form =>
			{
				Pick(Get<ComboBox>(form, "comboBoxVisitTypes"), "Delivery");
				// Blank to the server, not empty to the form.
				Get<TextBox>(form, "textBoxSubject").Text = " ";
				Click(form, "buttonApply", true);
			}, form =>
			{
				var subject = Get<TextBox>(form, "textBoxSubject");
				Assert.AreEqual("Subject is mandatory", Get<ErrorProvider>(form, "errorProvider").GetError(subject));
				subject.Text = "Pallet delivery";
				var box = WhenShown(f => f.Text == "Visit rule exception", f =>
				{
					ruleSetMessage = Get<string>(f, "msgbox_text");
					f.Controls.OfType<Button>().Single().PerformClick();
				});
				Click(form, "buttonApply", true);
				Assert.IsNull(box());
			}, form => { });

			StringAssert.Contains(ruleSetMessage, " - A delivery needs the receiving building.");
			Assert.IsNull(window.Item.UserProperties[ApplicationSettings.VISIT]);
		}

		[TestMethod]
		public void SentMeeting_FormShowsTheServersCopy()
		{
			DateTime start = DateTime.Today.AddDays(1).AddHours(10);
			var visit = new Visit
			{
				TypeId = new EditableIntegerType { Value = 1 }, Description = new EditableStringType { Value = "Supplier visit" },
				Comments = new EditableStringType { Value = "Server copy" },
				Hosts = new VisitHosts { HostList = new List<int> { 1 } },
				Visitors = new VisitVisitors { VisitorList = new List<VisitVisitor> { new VisitVisitor { Id = 5 } } },
				SiteId = new EditableIntegerType { Value = 1 }, BuildingId = new EditableIntegerType { Value = 1 }, RoomId = new EditableIntegerType { Value = 2 },
				StartDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(start) },
				EndDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(start.AddHours(1)) },
				Timezone = new EditableTimeZoneType { WindowsTzId = TimeZoneInfo.Local.Id },
				CustomTextValues = new List<CustomTextValue> { new CustomTextValue { FieldDefinitionId = 101, Value = "Budget 2032" } }
			};
			visit.Id = PrileVelRestClient.Instance.PostVisit(visit).Item1;
			// The sent meeting carries an older copy of the registered visit.
			visit.Comments.Value = "Old copy";
			visit.CustomTextValues[0].Value = "Budget 2031";
			AppointmentItem item = _outlook.CreateItem(OlItemType.olAppointmentItem);
			item.MeetingStatus = OlMeetingStatus.olMeeting;
			item.Subject = "Supplier visit";
			item.Start = start;
			item.End = start.AddHours(1);
			item.Recipients.Add(Oskar).Resolve();
			item.UserProperties.Add(ApplicationSettings.VISIT, OlUserPropertyType.olText).Value = XmlHelper.Serialize(visit);
			item.Save();
			Answer(() => item.Display());

			Drive(OutlookStandIn.WindowOf(_outlook.ActiveInspector()), form =>
			{
				Assert.AreEqual("Business meeting", Get<ComboBox>(form, "comboBoxVisitTypes").Text);
				Assert.IsFalse(Get<ComboBox>(form, "comboBoxVisitTypes").Enabled);
				Assert.AreEqual("Server copy", Get<TextBox>(form, "textBoxNotes").Text);
				Assert.AreEqual("Board room", Get<ComboBox>(form, "comboBoxRoom").Text);
				Assert.AreEqual("Budget 2032", Input<TextBox>(form, "TOPIC").Text);
			});
		}

		/// <summary>
		/// Shows the visit form with the task pane's button; a timer then runs the steps on it, one per
		/// tick, and closes it when they are done. Throws the first failure of a step, and fails when the
		/// form closed before its last step. After a minute every open dialog is closed, so that an
		/// unexpected one fails the test instead of holding it up.
		/// </summary>
		private static void Drive(InspectorWindow window, params Action<PrileVelForm>[] steps)
		{
			ExceptionDispatchInfo failure = null;
			var next = new Queue<Action<PrileVelForm>>(steps);
			bool busy = false;
			using (var timer = new Timer { Interval = 200 })
			using (var watchdog = new Timer { Interval = 60000 })
			{
				timer.Tick += (s, e) =>
				{
					var form = Application.OpenForms.OfType<PrileVelForm>().SingleOrDefault(f => f.Visible);
					if (form == null || busy)
						return;
					busy = true;
					try
					{
						if (next.Count == 0 || failure != null)
							form.Close();
						else
							next.Dequeue()(form);
					}
					catch (System.Exception ex)
					{
						failure = ExceptionDispatchInfo.Capture(ex);
					}
					busy = false;
				};
				watchdog.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is InspectorWindow)).ToList())
						form.Close();
				};
				timer.Start();
				watchdog.Start();
				((TaskPaneControl)window.TaskPaneControls.Single()).buttonShowPrileVelForm.PerformClick();
			}
			failure?.Throw();
			Assert.AreEqual(0, next.Count, "The visit form closed before its last step.");
		}

		/// <summary>
		/// The custom field control whose definition has the given field name, focused as the user does
		/// before typing: moving the focus on validates the field, which writes its bound value.
		/// </summary>
		private static T Input<T>(Form form, string fieldName) where T : Control
		{
			var control = (T)AllControls.GetAllControls(form).Single(c => (c.Tag as IFieldDefinition)?.FieldName == fieldName && c is T);
			control.Focus();
			return control;
		}

		private static void Pick(ComboBox comboBox, string text)
		{
			comboBox.SelectedIndex = comboBox.FindStringExact(text);
		}
	}
}
