using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeStandIn;
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Views;

namespace OutlookMailItemTaskPane.Tests
{
	/// <summary>
	/// What the form tests share: private fields, clicks, modal forms and message boxes driven by
	/// timers, and keeping the settings file.
	/// </summary>
	internal static class FormDriver
	{
		internal static string SettingsFile => Path.Combine(ApplicationSettings.Settings.LocalSettingsPath, ApplicationSettings.Settings.AppSettingsFileName);

		/// <summary>The settings file's bytes, or null when there is none.</summary>
		internal static byte[] SettingsBytes() => File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;

		/// <summary>Puts the settings file back as SettingsBytes found it.</summary>
		internal static void PutSettingsBack(byte[] saved)
		{
			if (saved != null) File.WriteAllBytes(SettingsFile, saved);
			else if (File.Exists(SettingsFile)) File.Delete(SettingsFile);
		}

		internal static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>Clicks the button; focus focuses it first, as a mouse click does.</summary>
		internal static void Click(Form form, string button, bool focus = false)
		{
			var control = (Button)form.Controls.Find(button, true).Single();
			if (focus) control.Focus();
			control.PerformClick();
		}

		/// <summary>
		/// Acts once on the first open form that matches, after it has become visible. A failure is
		/// kept and returned, for the test to throw, never thrown inside the modal loop.
		/// </summary>
		internal static Func<Exception> WhenShown(Func<Form, bool> match, Action<Form> action)
		{
			Exception failure = null;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Opacity == 1 && match(f));
				if (form == null)
					return;
				timer.Dispose();
				try
				{
					action(form);
				}
				catch (Exception ex)
				{
					failure = ex;
					form.Close();
				}
			};
			timer.Start();
			return () => failure;
		}

		/// <summary>
		/// Runs the action and then the message loop for 1.5 s (the add-in's timers) while a timer clicks
		/// on each message box the button of the next answer (then "No" or "OK") and closes the visit
		/// form. Returns the texts of the boxes, and "PrileVelForm" for the form.
		/// </summary>
		internal static List<string> Answer(Action action, params string[] answers)
		{
			var shown = new List<string>();
			var handled = new HashSet<Form>();
			var next = new Queue<string>(answers);
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(handled.Add).ToList())
					{
						if (form is PrileVelForm)
						{
							shown.Add(nameof(PrileVelForm));
							form.Close();
						}
						else if (form.GetType().Name == "MessageBoxForm")
						{
							shown.Add(Get<string>(form, "msgbox_text"));
							var buttons = form.Controls.OfType<Button>().ToList();
							string answer = next.Count > 0 && buttons.Any(b => b.Text == next.Peek()) ? next.Dequeue() : buttons.Any(b => b.Text == "No") ? "No" : "OK";
							buttons.First(b => b.Text == answer).PerformClick();
						}
						else handled.Remove(form);
					}
				};
				timer.Start();
				action();
				OutlookStandIn.DoEvents(1500);
			}
			return shown;
		}
	}
}
