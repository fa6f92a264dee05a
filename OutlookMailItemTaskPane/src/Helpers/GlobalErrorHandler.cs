/*
 * Sends unhandled exceptions from the Windows Forms UI thread and from the whole AppDomain to the
 * error dialog, and defines a class that pairs field definitions with a visit type.
 */
using OutlookMailItemTaskPane.Models;
using System;
using System.Threading;
using System.Windows.Forms;
using OutlookMailItemTaskPane.Fields;

//<https://stackoverflow.com/questions/8670542/how-to-catch-all-exceptions-for-winforms-in-one-place
namespace OutlookMailItemTaskPane.Helpers
{
    static class GlobalErrorHandler
    {
        /// <summary>
        /// Each call subscribes both handlers again, so repeated calls show the same error more
        /// than once.
        /// </summary>
        public static void Ensure()
        {
            Application.ThreadException += OnApplicationUnhandledException;
            System.AppDomain.CurrentDomain.UnhandledException += OnDomainUnhandledException;
        }
        private static void OnApplicationUnhandledException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }
        private static void OnDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject);
        }
        private static void HandleException(Exception ex)
        {
            DialogHandler.ShowPrileVelErrorMessage(ex);
        }
    }

    public class FieldDefinitionType
    {
        public FieldDefinitions FieldDefinitions { get; set; }
        public VisitType Type { get; set; }
    }
}
