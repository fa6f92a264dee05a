// Stands in for Outlook as the program that hosts the add-in: it does Outlook's part and no more.
// As the VSTO runtime does, it runs the add-in in an application domain whose configuration file is
// the add-in's (WelneTix.dll.config, where log4net reads its section); there it loads the mailbox,
// loads the add-in (InternalStartup, Startup) and runs Outlook's main window.
// Usage: mono OutlookHost.exe [mailbox.xml]   (needs a display; xvfb-run -a in CI)
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OfficeStandIn;

namespace OutlookHost
{
	internal static class Program
	{
		private const string AddInAssembly = "WelneTix.dll";

		[STAThread]
		private static int Main(string[] args)
		{
			if (AppDomain.CurrentDomain.IsDefaultAppDomain())
			{
				var setup = new AppDomainSetup
				{
					ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
					ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AddInAssembly + ".config")
				};
				var addInDomain = AppDomain.CreateDomain(AddInAssembly, null, setup);
				return addInDomain.ExecuteAssembly(Assembly.GetExecutingAssembly().Location, args);
			}
			Application.EnableVisualStyles();
			var outlook = OutlookStandIn.Start(args.Length > 0 ? Path.GetFullPath(args[0]) : null);
			OutlookStandIn.LoadAddIn(outlook, Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AddInAssembly)));
			Application.Run(OutlookStandIn.CreateMainWindow(outlook));
			return 0;
		}
	}
}
