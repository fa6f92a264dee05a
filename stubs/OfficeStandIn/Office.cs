// Stand-in for office.dll (Microsoft.Office.Core) and the VSTO runtime (Microsoft.Office.Tools,
// Microsoft.Office.Tools.Outlook, Microsoft.VisualStudio.Tools.Applications.Runtime): the types the
// add-in calls, and the add-in base class that the stand-in's loader (OutlookStandIn.LoadAddIn)
// initialises as the VSTO runtime does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Core
{
	public enum MsoAppLanguageID
	{
		msoLanguageIDUI = 2
	}

	/// <summary>
	/// Office's LanguageSettings. Its COM indexed property LanguageID[id] has no C# declaration, so
	/// LanguageID returns an object with that indexer: callers write LanguageID[id] as with the interop.
	/// </summary>
	public interface LanguageSettings
	{
		LanguageSettingsLanguageID LanguageID { get; }
	}

	public interface LanguageSettingsLanguageID
	{
		int this[MsoAppLanguageID Id] { get; }
	}
}

namespace Microsoft.Office.Tools
{
	public interface CustomTaskPane
	{
		UserControl Control { get; }
		object Window { get; }
		bool Visible { get; set; }
		event EventHandler VisibleChanged;
	}

	public interface CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
	{
		CustomTaskPane Add(UserControl control, string title, object window);
		bool Remove(CustomTaskPane customTaskPane);
	}
}

namespace Microsoft.Office.Tools.Outlook
{
	public interface IFormRegion
	{
	}

	public abstract class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
	{
		protected FormRegionCollectionBase(IList<IFormRegion> list) : base(list)
		{
		}
	}

	/// <summary>
	/// Base of the add-in's ThisAddIn. The loader calls Initialize, FinishInitialization and OnStartup
	/// in this order; OnShutdown when Outlook quits.
	/// </summary>
	public abstract class OutlookAddInBase
	{
		private readonly IServiceProvider _serviceProvider;

		protected OutlookAddInBase(IServiceProvider serviceProvider)
		{
			_serviceProvider = serviceProvider;
		}

		public event EventHandler Startup;
		public event EventHandler Shutdown;

		/// <summary>Host objects the runtime offers the add-in: Application and CustomTaskPaneCollection.</summary>
		protected T GetHostItem<T>() => (T)_serviceProvider.GetService(typeof(T));

		protected internal virtual void Initialize()
		{
		}

		protected internal virtual void FinishInitialization()
		{
		}

		protected internal virtual void OnStartup()
		{
			Startup?.Invoke(this, EventArgs.Empty);
		}

		protected internal virtual void OnShutdown()
		{
			Shutdown?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Form regions of a window; the stand-in Outlook has none, so the collection is empty.</summary>
		public IList<IFormRegion> GetFormRegions(Explorer explorer, Type formRegionCollectionType) => CreateFormRegions(formRegionCollectionType);

		public IList<IFormRegion> GetFormRegions(Inspector inspector, Type formRegionCollectionType) => CreateFormRegions(formRegionCollectionType);

		private static IList<IFormRegion> CreateFormRegions(Type formRegionCollectionType)
		{
			return (IList<IFormRegion>)Activator.CreateInstance(formRegionCollectionType, new List<IFormRegion>());
		}
	}
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class StartupObjectAttribute : Attribute
	{
		public StartupObjectAttribute(int index)
		{
		}
	}
}
