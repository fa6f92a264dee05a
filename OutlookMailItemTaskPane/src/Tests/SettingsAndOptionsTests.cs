using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Properties;
using OutlookMailItemTaskPane.Views;
using static OutlookMailItemTaskPane.Tests.FormDriver;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// The options form job: the form requires the connection fields, encrypts the password and
	/// saves through PortableSettingsProvider into the settings file. Each test puts the settings
	/// file back as it found it.
	/// </summary>
	[TestClass]
	public class SettingsAndOptionsTests
	{
		/// <summary>
		/// Null when no settings file existed, so cleanup deletes any file the test created.
		/// </summary>
		private byte[] _savedFile;

		[TestInitialize]
		public void KeepSettingsFile()
		{
			_savedFile = SettingsBytes();
		}

		[TestCleanup]
		public void RestoreSettingsFile()
		{
			PutSettingsBack(_savedFile);
			Settings.Default.Reload();
			// Reload reads the restored file and replaces the in-memory server settings, so they
			// are applied again for the tests that follow.
			TestServer.PointSettingsAtServer();
		}

		private static OptionsForm ShowFilledForm(string hostname)
		{
			var form = new OptionsForm();
			form.Show();
			Get<TextBox>(form, "textBoxHostname").Text = hostname;
			Get<TextBox>(form, "textBoxTCP").Text = "8080";
			Get<TextBox>(form, "textBoxUsername").Text = "harold.quist";
			Get<TextBox>(form, "textBoxPassword").Text = "s3cret pass";
			Get<TextBox>(form, "textBoxTimeout").Text = "7";
			return form;
		}

		[TestMethod]
		public void OptionsFormSave_FreshSettingsReadBackValuesWithEncryptedPassword()
		{
			using (var form = ShowFilledForm("localhost"))
				Get<Button>(form, "vButtonSave").PerformClick();

			// A new instance loads from the provider, so the asserts see what was written rather
			// than Settings.Default's cached values.
			var reloaded = new Settings();
			Assert.AreEqual("localhost", reloaded.Hostname);
			Assert.AreEqual("8080", reloaded.TCP);
			Assert.AreEqual("harold.quist", reloaded.Username);
			Assert.AreEqual("7", reloaded.connectionCheckTimeOut);
			Assert.IsTrue(reloaded.passwordEncrypted);
			Assert.AreNotEqual("s3cret pass", reloaded.Password);
			Assert.AreEqual("s3cret pass", Encryption.Decrypt(reloaded.Password));
			Assert.IsFalse(File.ReadAllText(SettingsFile).Contains("s3cret"));
		}

		[TestMethod]
		public void OptionsForm_EmptyHost_MarkedAndSaveRefused()
		{
			using (var form = ShowFilledForm(""))
			{
				var save = Get<Button>(form, "vButtonSave");
				save.PerformClick();

				Assert.IsFalse(save.Enabled);
				Assert.AreNotEqual("", Get<ErrorProvider>(form, "errorProvider").GetError(Get<TextBox>(form, "textBoxHostname")));
				Assert.AreEqual("", Get<ErrorProvider>(form, "errorProvider").GetError(Get<TextBox>(form, "textBoxTCP")));
				Assert.IsTrue(form.Visible);
			}
			// Equal bytes show the refused save wrote nothing; when no file existed, both sides
			// are null.
			CollectionAssert.AreEqual(_savedFile, SettingsBytes());
		}
	}
}
