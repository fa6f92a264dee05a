using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OfficeStandIn;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using static OutlookMailItemTaskPane.Tests.FormDriver;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The add-in in the Outlook stand-in against the server stand-in: start-up, task pane, options
	/// page, the guards on a registered visit and the registration on send.
	/// Message boxes are answered by a timer; each test puts the settings file back.
	/// </summary>
	[TestClass]
	public class AddInTests
	{
		private const string Oskar = "oskar.lindqvist@winterberg-logistik.example";
		private const string Nadia = "nadia.ferreira@harbourline.example";
		private static DateTime InProgress => DateTime.Today.AddMinutes((int)DateTime.Now.TimeOfDay.TotalMinutes - 30);
		private byte[] _savedSettings;
		private Outlook.Application _outlook;

		[TestInitialize]
		public void KeepSettings()
		{
			_savedSettings = SettingsBytes();
			Connect(8080);
		}

		[TestCleanup]
		public void RestoreSettings()
		{
			if (_outlook != null) Answer(() => OutlookStandIn.Quit(_outlook));
			PutSettingsBack(_savedSettings);
			Settings.Default.Reload();
			Connect(8080);
		}

		[TestMethod]
		public void StartUp_FindsHostTextsRuleSetsAndFollowsTheUpdateToMsiexec_UnknownUserIsNoHost()
		{
			string setup = Path.Combine(Path.GetTempPath(), Settings.Default.setup64Filename);
			File.Delete(setup);
			List<string> boxes = Start(null, "Yes");

			Assert.AreEqual("Quist", Get<Host>(Globals.ThisAddIn, "_host").LastName);
			Assert.AreEqual("An external participant is invited. Click here to enter the visit details.", Settings.Default.buttonShowWindow);
			Assert.AreEqual(1, Get<List<RuleSet>>(RecipientInspector.Instance, "_ruleSets").Count);
			Assert.AreEqual(Settings.Default.updateQuestionMessage, boxes[0]);
			Assert.AreEqual("placeholder installer (x64)", File.ReadAllText(setup));
			// msiexec does not exist here: starting it fails, and that failure is reported, not the
			// missing log.
			StringAssert.Contains(boxes[1], Settings.Default.loadingFailed);
			StringAssert.StartsWith(System.Windows.Forms.Clipboard.GetText(), typeof(System.ComponentModel.Win32Exception).FullName);

			Answer(() => OutlookStandIn.Quit(_outlook));
			string mailbox = Path.Combine(Path.GetTempPath(), "carla-mailbox.xml");
			File.WriteAllText(mailbox, File.ReadAllText(OutlookStandIn.DefaultMailboxFile).Replace("currentUser=\"harold.quist@", "currentUser=\"carla.weidmann@"));
			boxes = Start(mailbox);
			CollectionAssert.AreEqual(new[] { Settings.Default.notValidHost + "\n" + Settings.Default.pleaseContact }, boxes);
			Assert.IsFalse(Settings.Default.ContinueLoading);
		}

		[TestMethod]
		public void TaskPane_ShownForOutsideAttendeeOnly_HiddenWhenRemoved()
		{
			Start();
			InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
			Answer(() => window.To = "ines.falkner@company.example; lena.hartmann@partner.example");
			Assert.AreEqual(0, window.TaskPaneControls.Count());

			Answer(() => window.To = "ines.falkner@company.example; " + Oskar);
			var pane = (TaskPaneControl)window.TaskPaneControls.Single();
			Assert.AreEqual(Settings.Default.buttonShowWindow, pane.buttonShowPrileVelForm.Text);

			Answer(() => window.To = "ines.falkner@company.example");
			Assert.AreEqual(0, window.TaskPaneControls.Count());
		}

		[TestMethod]
		public void TaskPane_ServerStopped_OfflineButton_ServerBack_ReloadThenForm()
		{
			Process server = StartServer(8081);
			try
			{
				Connect(8081);
				Start();
				InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
				Answer(() => window.To = Oskar);
				server.Kill();
				server.WaitForExit();

				var button = ((TaskPaneControl)window.TaskPaneControls.Single()).buttonShowPrileVelForm;
				Answer(button.PerformClick);
				Assert.AreEqual(Settings.Default.reloadDisabledPlugin, button.Text);
				Assert.IsTrue(Globals.ThisAddIn.RequiresReload);

				server = StartServer(8081);
				Assert.AreEqual(0, Answer(button.PerformClick).Count);
				Assert.IsFalse(Globals.ThisAddIn.RequiresReload);
				InspectorWindow reloaded = OutlookStandIn.WindowOf(_outlook.ActiveInspector());
				Assert.AreNotSame(window, reloaded);
				var form = Answer(((TaskPaneControl)reloaded.TaskPaneControls.Single()).buttonShowPrileVelForm.PerformClick);
				CollectionAssert.AreEqual(new[] { nameof(PrileVelForm) }, form);
			}
			finally
			{
				if (!server.HasExited) server.Kill();
			}
		}

		[TestMethod]
		public void StartedWithServerDown_OfflineButton_ServerBack_ReloadLoadsHostTextsRuleSets_ThenForm()
		{
			Connect(8082);
			Assert.AreEqual(0, Start().Count);
			InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
			Assert.AreEqual(0, Answer(() => window.To = Nadia).Count);
			var button = ((TaskPaneControl)window.TaskPaneControls.Single()).buttonShowPrileVelForm;
			Assert.AreEqual(Settings.Default.reloadDisabledPlugin, button.Text);

			Settings.Default.buttonShowWindow = "";
			typeof(RecipientInspector).GetField("_ruleSets", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RecipientInspector.Instance, new List<RuleSet>());
			Process server = StartServer(8082);
			try
			{
				Assert.AreEqual(0, Answer(button.PerformClick).Count);
				Assert.AreEqual("Quist", Get<Host>(Globals.ThisAddIn, "_host").LastName);
				Assert.AreEqual("An external participant is invited. Click here to enter the visit details.", Settings.Default.buttonShowWindow);
				Assert.AreEqual(1, Get<List<RuleSet>>(RecipientInspector.Instance, "_ruleSets").Count);
				InspectorWindow reloaded = OutlookStandIn.WindowOf(_outlook.ActiveInspector());
				var form = Answer(((TaskPaneControl)reloaded.TaskPaneControls.Single()).buttonShowPrileVelForm.PerformClick);
				CollectionAssert.AreEqual(new[] { nameof(PrileVelForm) }, form);
			}
			finally
			{
				server.Kill();
			}
		}

		[TestMethod]
		public void OptionsPagesAdd_AddsTheOptionsPage()
		{
			Start();
			var page = OutlookStandIn.AddOptionsPages(_outlook).Single();
			Assert.IsInstanceOfType(page.Key, typeof(OptionsPane));
			Assert.AreEqual("Options", page.Value);
		}

		[TestMethod]
		public void VisitInProgress_StartChangeAndLockedSubjectChangeAreUndone()
		{
			Start();
			DateTime start = InProgress;
			InspectorWindow window = OpenRegisteredMeeting(VisitStatus.IN_PROGRESS, start, VisitorStatus.ARRIVED, Oskar);

			// Twice: an error on the first restore would leave the start guard off.
			for (int i = 1; i <= 2; i++)
			{
				List<string> startBoxes = Answer(() => window.Start = start.AddHours(i));
				CollectionAssert.AreEqual(new[] { Settings.Default.changeStartTimeOfVisitInProgress + "\n" + Settings.Default.pleaseContact }, startBoxes);
				Assert.AreEqual(start, window.Item.StartInStartTimeZone);
				Assert.AreEqual(TimeZoneInfo.Local.Id, window.Item.StartTimeZone.ID);
			}

			List<string> boxes = Answer(() => window.Subject = "Renamed");
			CollectionAssert.Contains(boxes, Settings.Default.changeSubjectNotAllowed + "\n" + Settings.Default.pleaseContact);
			Assert.AreEqual("Guard test", window.Item.Subject);
		}

		[TestMethod]
		public void AttendeeChanges_PassedVisitPutsVisitorsBack_ArrivedVisitorOfVisitInProgressAddedBack()
		{
			Start();
			InspectorWindow window = OpenRegisteredMeeting(VisitStatus.EXPECTED, DateTime.Today.AddDays(-2), VisitorStatus.EXPECTED, Oskar);
			List<string> boxes = Answer(() => window.To = Nadia);
			CollectionAssert.Contains(boxes, Settings.Default.changesToPassedVisit + "\n" + Settings.Default.pleaseContact);
			CollectionAssert.AreEquivalent(new[] { "harold.quist@company.example", Oskar }, Attendees(window));

			window = OpenRegisteredMeeting(VisitStatus.IN_PROGRESS, InProgress, VisitorStatus.ARRIVED, Oskar, Nadia);
			boxes = Answer(() => window.To = Nadia);
			CollectionAssert.Contains(boxes, Settings.Default.removeVisitorNotAllowed + "\n" + Settings.Default.pleaseContact);
			CollectionAssert.Contains(Attendees(window), Oskar);
		}

		[TestMethod]
		public void DeletingMeeting_DeletesExpectedVisitOnly()
		{
			Start();
			InspectorWindow window = OpenRegisteredMeeting(VisitStatus.EXPECTED, DateTime.Today.AddDays(1), VisitorStatus.EXPECTED, Oskar);
			Outlook.AppointmentItem item = window.Item;
			int id = VisitOf(item).Id.Value;
			Answer(window.Delete);
			Assert.IsNull(item.UserProperties[ApplicationSettings.VISIT]);
			Assert.AreEqual("Visit not found in database", Assert.ThrowsException<Exception>(() => PrileVelRestClient.Instance.GetVisit(id.ToString())).Message);

			window = OpenRegisteredMeeting(VisitStatus.IN_PROGRESS, InProgress, VisitorStatus.ARRIVED, Oskar);
			id = VisitOf(window.Item).Id.Value;
			Answer(window.Delete);
			Assert.AreEqual(VisitStatus.IN_PROGRESS, PrileVelRestClient.Instance.GetVisit(id.ToString()).Status);
		}

		[TestMethod]
		public void CancellingMeeting_DeletesExpectedVisit()
		{
			Start();
			InspectorWindow window = OpenRegisteredMeeting(VisitStatus.EXPECTED, DateTime.Today.AddDays(1), VisitorStatus.EXPECTED, Oskar);
			int id = VisitOf(window.Item).Id.Value;
			Answer(window.CancelMeeting);
			Assert.IsNull(window.Item.UserProperties[ApplicationSettings.VISIT]);
			Assert.ThrowsException<Exception>(() => PrileVelRestClient.Instance.GetVisit(id.ToString()));
		}

		[TestMethod]
		public void Send_RegistersTheVisitWithTheMeetingsIntervalHostsAndVisitors()
		{
			Start();
			InspectorWindow window = OutlookStandIn.NewMeeting(_outlook);
			Answer(() => window.To = Oskar);
			Outlook.AppointmentItem item = window.Item;
			// What PrileVelForm's Save stores on the meeting.
			var visit = new Visit
			{
				TypeId = new EditableIntegerType { Value = 1 }, Description = new EditableStringType { Value = "Send test" },
				Hosts = new VisitHosts { HostList = new List<int> { 1 } },
				Visitors = new VisitVisitors { VisitorList = new List<VisitVisitor> { new VisitVisitor { Id = 5 } } }
			};
			item.UserProperties.Add(ApplicationSettings.VISIT, Outlook.OlUserPropertyType.olText).Value = XmlHelper.Serialize(visit);
			item.UserProperties.Add(ApplicationSettings.SENDING, Outlook.OlUserPropertyType.olYesNo).Value = true;

			// A culture with another calendar sends the same times.
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("th-TH");
			try
			{
				Assert.AreEqual(0, Answer(window.Send).Count);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
			Visit stored = PrileVelRestClient.Instance.GetVisit(VisitOf(item).Id.ToString());
			Assert.AreEqual(item.Start.ToUniversalTime(), stored.StartDateTime.DateTimeOffset.UtcDateTime);
			Assert.AreEqual(item.End.ToUniversalTime(), stored.EndDateTime.DateTimeOffset.UtcDateTime);
			CollectionAssert.AreEqual(new[] { 1 }, stored.Hosts.HostList);
			Assert.AreEqual(5, stored.Visitors.VisitorList.Single().Id);
			Assert.IsFalse(item.UserProperties[ApplicationSettings.SENDING].Value);
		}

		/// <summary>
		/// Starts Outlook on the mailbox file with the add-in; the update offer is declined unless
		/// answers say otherwise. Returns the texts of the message boxes shown.
		/// </summary>
		private List<string> Start(string mailboxFile = null, params string[] answers)
		{
			_outlook = OutlookStandIn.Start(mailboxFile);
			return Answer(() => OutlookStandIn.LoadAddIn(_outlook, typeof(ThisAddIn).Assembly), answers);
		}

		/// <summary>
		/// A saved meeting of the current user, 2 h from start (local time), carrying the copy of its visit
		/// that Send stored (expected, tomorrow), opened in its window with its task pane; on the server the
		/// visit has since got the given start, status and visitor status.
		/// </summary>
		private InspectorWindow OpenRegisteredMeeting(VisitStatus status, DateTime start, VisitorStatus visitorStatus, params string[] attendees)
		{
			var visit = new Visit
			{
				TypeId = new EditableIntegerType { Value = 1 }, Description = new EditableStringType { Value = "Guard test" },
				Hosts = new VisitHosts { HostList = new List<int> { 1 } },
				Visitors = new VisitVisitors { VisitorList = attendees.Select(a => new VisitVisitor { Id = PrileVelRestClient.Instance.GetVisitors(a).VisitorList.First().Id.Value }).ToList() },
				StartDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(DateTime.Today.AddDays(1)) },
				EndDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(DateTime.Today.AddDays(1).AddHours(2)) },
				Timezone = new EditableTimeZoneType { WindowsTzId = TimeZoneInfo.Local.Id }
			};
			visit = PrileVelRestClient.Instance.GetVisit(PrileVelRestClient.Instance.PostVisit(visit).Item1.ToString());
			string sentCopy = XmlHelper.Serialize(visit);
			visit.Status = status;
			visit.Visitors.VisitorList.ForEach(v => v.Status = visitorStatus);
			visit.StartDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(start) };
			visit.EndDateTime = new EditableDateTimeType { DateTimeOffset = new DateTimeOffset(start.AddHours(2)) };
			PrileVelRestClient.Instance.UpdateVisit(visit);

			Outlook.AppointmentItem item = _outlook.CreateItem(Outlook.OlItemType.olAppointmentItem);
			item.MeetingStatus = Outlook.OlMeetingStatus.olMeeting;
			item.Subject = "Guard test";
			item.Start = start;
			item.End = start.AddHours(2);
			foreach (string attendee in attendees) item.Recipients.Add(attendee).Resolve();
			item.UserProperties.Add(ApplicationSettings.VISIT, Outlook.OlUserPropertyType.olText).Value = sentCopy;
			item.Save();
			Answer(() => item.Display());
			Assert.AreEqual(1, OutlookStandIn.WindowOf(_outlook.ActiveInspector()).TaskPaneControls.Count());
			return OutlookStandIn.WindowOf(_outlook.ActiveInspector());
		}

		private static Visit VisitOf(Outlook.AppointmentItem item)
		{
			return XmlHelper.Deserialize<Visit>(item.UserProperties[ApplicationSettings.VISIT].Value);
		}

		private static List<string> Attendees(InspectorWindow window)
		{
			return window.Item.Recipients.Cast<Outlook.Recipient>().Select(OutlookHelper.GetRecipientEmail).ToList();
		}

		private static void Connect(int port)
		{
			Settings.Default.Hostname = "localhost";
			Settings.Default.TCP = port.ToString();
			Settings.Default.Username = "outlook";
			Settings.Default.Password = "prileVel";
			Settings.Default.passwordEncrypted = false;
			PrileVelRestClient.Instance.ResetRestClientConnections();
		}

		/// <summary>
		/// A second server stand-in, which a test may stop.
		/// </summary>
		private static Process StartServer(int port)
		{
			string exe = typeof(TestServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PrileVelServer").Value;
			var server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe) });
			while (!server.StandardOutput.ReadLine().StartsWith("listening"))
			{
			}
			return server;
		}
	}
}
