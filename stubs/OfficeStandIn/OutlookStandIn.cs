// Stand-in for starting Outlook and its VSTO add-in loader: creates the Outlook application from a
// mailbox data file, loads an add-in as the VSTO runtime does, and offers the user's actions (new
// meeting, options, exit) to the host program and to tests, without modal loops.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace OfficeStandIn
{
	public static class OutlookStandIn
	{
		/// <summary>mailbox.xml beside this assembly.</summary>
		public static string DefaultMailboxFile => Path.Combine(Path.GetDirectoryName(typeof(OutlookStandIn).Assembly.Location), "mailbox.xml");

		/// <summary>Starts Outlook on the given mailbox data file (default: DefaultMailboxFile).</summary>
		public static Application Start(string mailboxFile = null) => new OutlookApplication(Mailbox.Load(mailboxFile ?? DefaultMailboxFile));

		/// <summary>
		/// Loads the add-in of an assembly as the VSTO runtime does: creates its [StartupObject] class
		/// with the host's services (Application, CustomTaskPaneCollection), then calls Initialize,
		/// FinishInitialization (InternalStartup) and raises Startup.
		/// </summary>
		public static OutlookAddInBase LoadAddIn(Application application, Assembly addInAssembly)
		{
			var type = addInAssembly.GetTypes().Single(t => t.IsDefined(typeof(StartupObjectAttribute), false));
			var addIn = (OutlookAddInBase)Activator.CreateInstance(type, new HostServices(application));
			addIn.Initialize();
			addIn.FinishInitialization();
			((OutlookApplication)application).AddIns.Add(addIn);
			addIn.OnStartup();
			return addIn;
		}

		/// <summary>The main window's "New meeting": a new appointment made a meeting, displayed in its window.</summary>
		public static InspectorWindow NewMeeting(Application application)
		{
			AppointmentItem item = application.CreateItem(OlItemType.olAppointmentItem);
			item.MeetingStatus = OlMeetingStatus.olMeeting;
			item.Display();
			return WindowOf(application.ActiveInspector());
		}

		public static InspectorWindow WindowOf(Inspector inspector) => ((OutlookInspector)inspector)?.Window;

		/// <summary>The main window's "Options" without the dialog: raises OptionsPagesAdd and returns the pages (page, title).</summary>
		public static IList<KeyValuePair<object, string>> AddOptionsPages(Application application) =>
			((OutlookApplication)application).RaiseOptionsPagesAdd().Pages;

		/// <summary>The main window's "Exit": closes the open windows and raises each add-in's Shutdown.</summary>
		public static void Quit(Application application)
		{
			var outlook = (OutlookApplication)application;
			foreach (var inspector in outlook.InspectorList.Open.ToList())
				inspector.Close(OlInspectorClose.olDiscard);
			foreach (var addIn in outlook.AddIns)
				addIn.OnShutdown();
			outlook.AddIns.Clear();
		}

		public static MainWindow CreateMainWindow(Application application) => new MainWindow((OutlookApplication)application);

		/// <summary>Lets the message loop run (timers, invoked calls) for the given time.</summary>
		public static void DoEvents(int milliseconds)
		{
			var watch = Stopwatch.StartNew();
			do
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			} while (watch.ElapsedMilliseconds < milliseconds);
		}

		private class HostServices : IServiceProvider
		{
			private readonly Application _application;
			private readonly CustomTaskPaneCollection _taskPanes = new OutlookCustomTaskPaneCollection();

			internal HostServices(Application application)
			{
				_application = application;
			}

			public object GetService(Type serviceType) =>
				serviceType == typeof(Application) ? _application : serviceType == typeof(CustomTaskPaneCollection) ? (object)_taskPanes : null;
		}
	}
}
