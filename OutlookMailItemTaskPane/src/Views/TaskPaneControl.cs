/*
 * Shows one button in an Outlook task pane tied to a single appointment and host. The button's
 * colour and text depend on whether a connection is available. A click either reloads the add-in
 * or opens a modal form for the appointment. On Load, the button is styled by ButtonInitializer
 * and then passed to UpdateButton. Each click checks the connection again, so going offline only
 * restyles the button.
 */
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Helpers;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Timer = System.Windows.Forms.Timer;

namespace OutlookMailItemTaskPane.Views
{
    public partial class TaskPaneControl : UserControl
    {
        private AppointmentItem _appointment;
        private Host _host;

        public TaskPaneControl()
        {
            InitializeComponent();
        }

        public void UpdateButton()
        {
            // Going offline sets the add-in's RequiresReload flag, so a later click made while
            // connected calls LoadPlugin instead of opening the form.
            if (ApplicationSettings.Settings.ConnectionAvailable)
            {
                buttonShowPrileVelForm.Theme = ButtonInitializer.CreatePrileVelGreenTheme();
                buttonShowPrileVelForm.Text = Settings.Default.buttonShowWindow;
            }
            else
            {
                // Set flag to reload the whole plugin when offline mode changes.
                Globals.ThisAddIn.RequiresReload = true;

                buttonShowPrileVelForm.Theme = ButtonInitializer.CreatePrileVelYellowTheme();
                buttonShowPrileVelForm.Text = Settings.Default.reloadDisabledPlugin;
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before Load is
        /// hooked.
        /// </summary>
        public TaskPaneControl(AppointmentItem appointment, Host host) : this()
        {
            _appointment = appointment;
            _host = host;
            Load += TaskPane_Load;
        }

        private void TaskPane_Load(object sender, EventArgs e)
        {
            buttonShowPrileVelForm.Text = Settings.Default.buttonShowWindow;
            ButtonInitializer.Initialize(buttonShowPrileVelForm, false);
            buttonShowPrileVelForm.Dock = DockStyle.Fill;
            // Runs after Initialize, so the theme and text chosen here replace the defaults set
            // above.
            UpdateButton();
        }

        private void ButtonShowWindow_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ApplicationSettings.Settings.ConnectionAvailable)
            {
                if (Globals.ThisAddIn.RequiresReload)
                {
                    Globals.ThisAddIn.LoadPlugin();
                }
                else
                {
                    // The field is passed by ref, so the form can replace the appointment this
                    // pane holds.
                    using (PrileVelForm prileVelForm = new PrileVelForm(ref _appointment, _host))
                    {
                        prileVelForm.TopLevel = true;
                        prileVelForm.ShowDialog();
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            else
            {
                UpdateButton();
            }
        }

        private void TaskPaneControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the button as wide as the pane when the pane is resized.
            buttonShowPrileVelForm.Width = Width;
        }
    }
}
