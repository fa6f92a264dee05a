using System.Linq;
using System.Threading;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Views;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Tools;

namespace OutlookMailItemTaskPane.Wrappers
{
    public class InspectorWrapper
    {
        private Outlook.Inspector _inspector;
        private Office.CustomTaskPane _taskPane;

        /// <summary>
        /// Gives the inspector its task pane with the visit button; pane and wrapper go when the
        /// inspector closes.
        /// </summary>
        public InspectorWrapper(Outlook.Inspector inspector, Outlook.AppointmentItem appointment, Host host)
        {
            _inspector = inspector;
            ((Outlook.InspectorEvents_10_Event)_inspector).Close += Inspector_Close;
            _taskPane = Globals.ThisAddIn.CustomTaskPanes.Add(new TaskPaneControl(appointment, host), Properties.Settings.Default.prileVelName, inspector);
            _taskPane.VisibleChanged += taskPane_VisibleChanged;
            _taskPane.Visible = true;
        }

        private void Inspector_Close()
        {
            ((Outlook.InspectorEvents_10_Event)_inspector).Close -= Inspector_Close;
            _taskPane.VisibleChanged -= taskPane_VisibleChanged;
            // The pane may already be gone: EventTimerOnTick removes it when the visitors are removed.
            if (Globals.ThisAddIn.CustomTaskPanes.Contains(_taskPane))
                Globals.ThisAddIn.CustomTaskPanes.Remove(_taskPane);
            Globals.ThisAddIn.InspectorWrappers.Remove(_inspector);
        }

        /// <summary>
        /// Shows the pane again whenever it becomes hidden. The setter runs on the UI thread once
        /// this event has been handled, and any exception it throws is discarded.
        /// </summary>
        private void taskPane_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!_taskPane.Visible)
            {
                _taskPane.Control.BeginInvoke((System.Action)(() =>
                {
                    try
                    {
                        _taskPane.Visible = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }));
            }
        }

        public Office.CustomTaskPane CustomTaskPane
        {
            get { return _taskPane; }
        }
    }
}
