/*
 * Shows Windows Forms message boxes and writes matching log4net entries. Each method takes a
 * message for the log and a localized message for the box, so the text the user sees can differ
 * from the text that is logged. The error overloads all lead into the four-argument
 * ShowPrileVelErrorMessage. Besides logging, it puts on the clipboard either the plain message or
 * the exception chain that ToStringAllExceptionDetails and WriteExceptionDetails write out.
 */
using OutlookMailItemTaskPane.Core;
using OutlookMailItemTaskPane.Models;
using OutlookMailItemTaskPane.Properties;
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;

namespace OutlookMailItemTaskPane.Helpers
{
    static class DialogHandler
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The log uses message when it is given and the exception's message otherwise; with both
        /// null nothing is logged, but the box is still shown.
        /// </summary>
        public static DialogResult ShowInformationMessage(string message, string localizedMessage, string caption, Exception ex = null)
        {
            if (message != null)
            {
                log.Info(message, ex);
            }
            else if (ex != null)
            {
                log.Info(ex.Message, ex);
            }
            return MessageBox.Show(localizedMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static DialogResult ShowWarningMessage(string message, string localizedMessage, string caption, Exception ex = null)
        {
            if (message != null)
            {
                log.Warn(message, ex);
            }
            else if (ex != null)
            {
                log.Warn(ex.Message, ex);
            }
            return MessageBox.Show(localizedMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static DialogResult ShowPrileVelErrorMessage(string message, string localizedMessage)
        {
            return ShowPrileVelErrorMessage(message, localizedMessage, null, null);
        }
        public static DialogResult ShowPrileVelErrorMessage(Exception ex)
        {
            return ShowPrileVelErrorMessage(ex.Message, ex);
        }
        public static DialogResult ShowPrileVelErrorMessage(string localizedMessage, Exception ex)
        {
            return ShowPrileVelErrorMessage(null, localizedMessage, null, ex);
        }
        public static DialogResult ShowPrileVelErrorMessage(string localizedMessage, string caption, Exception ex)
        {
            return ShowPrileVelErrorMessage(null, localizedMessage, caption, ex);
        }
        /// <summary>
        /// The exception wins over message for both the log and the clipboard; with neither,
        /// nothing is logged or copied. A null caption falls back to the prileVelError setting.
        /// </summary>
        public static DialogResult ShowPrileVelErrorMessage(string message, string localizedMessage, string caption = null, Exception ex = null)
        {
            if (ex != null)
            {
                log.Error(ex.Message, ex);
                Clipboard.SetText(ex.ToStringAllExceptionDetails());
            }
            else if (message != null)
            {
                log.Error(message, ex);
                Clipboard.SetText(message);
            }
            return MessageBox.Show(localizedMessage, caption ?? Settings.Default.prileVelError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static DialogResult ShowQuestion(string message, string localizedMessage, string caption)
        {
            // The box is shown first and the answer logged afterwards, so the log line records the
            // user's choice.
            DialogResult response = MessageBox.Show(localizedMessage, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (message != null)
            {
                log.Info(message + " => answer: " + response.ToString());
            }
            return response;
        }
        // <https://stackoverflow.com/questions/4955195/get-all-inner-exceptions>
        static string ToStringAllExceptionDetails(this Exception exception)
        {
            // Type name, HResult and message are written for the outermost exception only;
            // WriteExceptionDetails then adds its detail properties and those of each inner
            // exception.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(exception.GetType().FullName);
            sb.AppendLine(" HResult: " + exception.HResult);
            sb.AppendLine(" Message: " + exception.Message);
            WriteExceptionDetails(exception, sb, 0);
            return sb.ToString();
        }
        /// <summary>
        /// Recurses down the InnerException chain; level is both the depth and the number of indent
        /// spaces, so the second inner exception is indented by two spaces.
        /// </summary>
        static void WriteExceptionDetails(Exception exception, StringBuilder builder, int level)
        {
            string indent = new String(' ', level);
            if (level > 0)
            {
                builder.AppendLine(indent + "=== INNER EXCEPTION ===");
            }
            // Looks each property up by name on the runtime type through reflection, so a property
            // the type lacks, or one whose value is null, is skipped without output.
            Action<string> getAndAppendProperty = (prop) =>
            {
                var pi = exception.GetType().GetProperty(prop);
                object val = pi != null ? pi.GetValue(exception, null) : null;
                if (val != null)
                {
                    // The stack trace gets its own heading line and is written on the next line
                    // after a tab.
                    if (prop.Equals("StackTrace"))
                    {
                        builder.AppendFormat("{0} {1}:{2}", indent, prop, Environment.NewLine);
                        builder.AppendFormat("{0} \t{1}{2}", indent, val.ToString(), Environment.NewLine);
                    }
                    else
                    {
                        builder.AppendFormat("{0} {1}: {2}{3}", indent, prop, val.ToString(), Environment.NewLine);
                    }
                }
            };
            getAndAppendProperty("DateTimeInfo");
            getAndAppendProperty("ParamName");
            getAndAppendProperty("Source");
            getAndAppendProperty("StackTrace");
            // Every entry in the exception's Data dictionary is written as key: value at the
            // current indent.
            foreach (DictionaryEntry kvp in exception.Data)
            {
                builder.AppendFormat("{0} {1}: {2}{3}", indent, kvp.Key, kvp.Value, Environment.NewLine);
            }
            if (exception.InnerException != null)
            {
                WriteExceptionDetails(exception.InnerException, builder, ++level);
            }
        }
    }
}
