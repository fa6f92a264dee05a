/*
 * Drives the add-in's visitor forms end to end. Each test gets a fresh appointment and opens
 * PrileVelForm or VisitorForm. It answers their modal dialogs through WhenShown handlers
 * registered before the action that raises them, then checks both the controls and the visitor
 * data the REST client reads back from the server. The cases are one matching contact, a choice
 * between two contacts, a conflicting contact, the resemblance dialog and editing a visitor that
 * already exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OfficeStandIn;
using OutlookMailItemTaskPane.API_Calls;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using static OutlookMailItemTaskPane.Tests.FormDriver;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The visitor form job against the server stand-in and the Outlook stand-in's mailbox
	/// (one contact for lena.hartmann@partner.example, two for anja.roth@quellmatt.example). Modal
	/// dialogs are driven by a timer that acts on the dialog once it is shown.
	/// </summary>
	[TestClass]
	public class VisitorFormTests
	{
		private AppointmentItem _appointment;

		[TestInitialize]
		public void StartOutlook()
		{
			// The add-in object as the VSTO runtime creates it, without its start-up steps.
			new ThisAddIn(null) { Application = OutlookStandIn.Start() };
			_appointment = Globals.ThisAddIn.Application.CreateItem(OlItemType.olAppointmentItem);
		}

		[TestMethod]
		public void UnknownParticipantWithOneContact_SavedVisitorShowsInTheList()
		{
			const string Lena = "lena.hartmann@partner.example";
			var host = PrileVelRestClient.Instance.GetHost("harold.quist@company.example");
			var known = PrileVelRestClient.Instance.GetVisitors("oskar.lindqvist@winterberg-logistik.example").VisitorList.First();
			_appointment.Subject = "Visitor form test";
			// The list is keyed by the appointment's GlobalAppointmentID. Index 0 holds an already
			// known visitor and index 1 only Lena's address, so only the second should need the
			// form.
			Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID] = new List<Visitor> { known, new Visitor(Lena) };
			using (var prileVelForm = new PrileVelForm(ref _appointment, host))
			{
				prileVelForm.Show();
				var types = Get<ComboBox>(prileVelForm, "comboBoxVisitTypes");
				types.SelectedIndex = types.FindStringExact("Business meeting");
				string prefilled = null;
				var failure = WhenShown(f => f is VisitorForm visitorForm && visitorForm._visitor.Email == Lena, f =>
				{
					prefilled = Get<TextBox>(f, "textBoxFirstName").Text + " " + Get<TextBox>(f, "textBoxLastName").Text;
					Click(f, "buttonSave");
				});
				bool otherOpened = false;
				// Catches any visitor form opened for someone other than Lena while the main form
				// is alive, which would mean the known visitor at index 0 was opened as well.
				WhenShown(f => f is VisitorForm visitorForm && visitorForm._visitor.Email != Lena && !prileVelForm.IsDisposed, f =>
				{
					otherOpened = true;
					f.Close();
				});
				var participants = Get<ListBox>(prileVelForm, "listBoxParticipants");
				// Clearing first makes setting index 1 a fresh selection of Lena's entry.
				participants.ClearSelected();
				participants.SelectedIndex = 1;

				Assert.IsNull(failure());
				Assert.IsFalse(otherOpened);
				Assert.AreEqual("Lena Hartmann", prefilled);
				Assert.IsTrue(Get<Button>(prileVelForm, "buttonApply").Enabled);
				var shown = (Visitor)participants.Items[1];
				Assert.IsTrue(shown.Id.HasValue);
				Assert.AreEqual("Partner Example GmbH", shown.Company.Name);
				// The saved visitor replaces the bare address object as the same instance in both
				// the list box and the appointment's visitor list.
				Assert.AreSame(shown, Globals.ThisAddIn.AppointmentVisitorsList[_appointment.GlobalAppointmentID][1]);
				var stored = PrileVelRestClient.Instance.GetVisitor(shown.Id.ToString());
				Assert.AreEqual("Hartmann", stored.LastName);
				Assert.AreEqual("Bern", PrileVelRestClient.Instance.GetCompany(stored.CompanyId.ToString()).City);
			}
		}

		[TestMethod]
		public void AddressWithTwoContacts_UserPicksOne()
		{
			using (var visitorForm = new VisitorForm(new Visitor("anja.roth@quellmatt.example"), ref _appointment))
			{
				var failure = WhenShown(f => f is ContactListPopUp, f =>
				{
					var contacts = Get<ListBox>(f, "contactsListBox");
					Assert.AreEqual(2, contacts.Items.Count);
					// The entry is picked by last name, so the test does not depend on the order
					// of the two contacts.
					contacts.SelectedIndex = contacts.Items.Cast<LocalContact>().ToList().FindIndex(c => c.LastName == "Roth-Keller");
					Click(f, "okButton");
				});
				visitorForm.Show();

				Assert.IsNull(failure());
				Assert.AreEqual("Roth-Keller", Get<TextBox>(visitorForm, "textBoxLastName").Text);
				Assert.AreEqual("Quellmatt Engineering AG", Get<ComboBox>(visitorForm, "comboBoxCompany").Text);
			}
		}

		[TestMethod]
		public void ContactInConflict_IsReportedAndNotUsed()
		{
			using (var visitorForm = new VisitorForm(new Visitor("felix.brandt@northbay-systems.example"), ref _appointment))
			{
				var warned = false;
				// The warning box is recognised by its caption, the warning text that
				// DetermineTranslations may take from the server.
				var failure = WhenShown(f => f.Text == Settings.Default.warning, f =>
				{
					warned = true;
					f.Close();
				});
				visitorForm.Show();

				Assert.IsNull(failure());
				Assert.IsTrue(warned);
				Assert.AreEqual("", Get<TextBox>(visitorForm, "textBoxLastName").Text);
			}
		}

		[TestMethod]
		public void ResemblingVisitor_UseExistingOrContinue()
		{
			var ids = new List<int?>();
			foreach (var button in new[] { "buttonUseExisting", "buttonContinue" })
			{
				// Each run uses an address built from the button name, so the run that clicks
				// Continue can be found again by its email below.
				using (var visitorForm = new VisitorForm(new Visitor($"{button}@elsewhere.example"), ref _appointment))
				{
					visitorForm.Show();
					Get<TextBox>(visitorForm, "textBoxFirstName").Text = "Jonas";
					Get<TextBox>(visitorForm, "textBoxLastName").Text = "Brehm";
					// Registered after the names are filled in and before the save that raises the
					// resemblance dialog.
					var failure = WhenShown(f => f.Name == "resemblanceDialog", f => Click(f, button));
					Click(visitorForm, "buttonSave");

					Assert.IsNull(failure());
					ids.Add(visitorForm._visitor.Id);
				}
			}

			// Jonas Brehm is visitor 2 in the seed data.
			Assert.AreEqual(2, ids[0]);
			Assert.AreNotEqual(2, ids[1]);
			Assert.AreEqual("buttonContinue@elsewhere.example", PrileVelRestClient.Instance.GetVisitor(ids[1].ToString()).Email);
		}

		[TestMethod]
		public void ExistingParticipant_EditUpdatesServer_EmptyMandatoryFieldBlocksSave()
		{
			var visitor = (Visitor)PrileVelRestClient.Instance.PostVisitorWithoutResemblanceCheck(
				new Visitor("edda.quirin@elsewhere.example") { FirstName = "Edda", LastName = "Quirin", CompanyId = 1 }, true).Item2;
			using (var visitorForm = new VisitorForm(visitor, ref _appointment))
			{
				visitorForm.Show();
				var lastName = Get<TextBox>(visitorForm, "textBoxLastName");
				Get<TextBox>(visitorForm, "textBoxPhone").Text = "+41 44 555 0199";
				// With the mandatory last name empty, the save must not reach the server, so the
				// phone stays null there.
				lastName.Text = "";
				Click(visitorForm, "buttonSave");
				Assert.IsNull(PrileVelRestClient.Instance.GetVisitor(visitor.Id.ToString()).Phone);

				lastName.Text = "Quirin";
				Click(visitorForm, "buttonSave");
				var stored = PrileVelRestClient.Instance.GetVisitor(visitor.Id.ToString());
				Assert.AreEqual("+41 44 555 0199", stored.Phone);
				// The company set when the visitor was created survives the edit.
				Assert.AreEqual(1, stored.CompanyId);
				Assert.AreEqual(stored.Id, visitorForm._visitor.Id);
			}
		}
	}
}
