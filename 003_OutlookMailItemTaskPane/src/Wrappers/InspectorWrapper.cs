using System.Threading;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Tools;

namespace OutlookMailItemTaskPane.Wrappers
{
    public class InspectorWrapper
    {
        private Outlook.Inspector _inspector;
        private Office.CustomTaskPane _taskPane;

        /// <summary>
        /// Shows the pane again whenever it becomes hidden. The setter runs on a separate thread,
        /// and any exception it throws is discarded.
        /// </summary>
        private void taskPane_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!_taskPane.Visible)
            {
                new Thread(() =>
                {
                    try
                    {
                        _taskPane.Visible = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }).Start();
            }
        }

        public Office.CustomTaskPane CustomTaskPane
        {
            get { return _taskPane; }
        }
    }
}
