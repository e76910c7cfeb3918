using System;
using System.Windows;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Diagnostics;
using System.Reflection;

namespace WELVIRIO.View.Popups
{
    /// <summary>
    /// Interaction logic for UnhandledExceptionWindow.xaml
    /// </summary>
    public partial class UnhandledExceptionWindow : Window
    {
        public UnhandledExceptionWindow(Exception ex)
        {
            InitializeComponent();
            // Closing this window always shuts the whole application down, so it is only fit for
            // errors the application cannot continue after.
            this.Closing += UnhandledExceptionWindow_Closing;

            // With a null exception the message box stays empty, and closing the window still ends
            // the application.
            if (ex == null) return;


            message.Text = ex.Message + " Please try restart the application again ";
            message.Text += @Environment.NewLine + TranslateStack(ex);

        }

        /// <summary>
        /// application will exist when user continue with another window or close the message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        void UnhandledExceptionWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Add relavent information of the exception
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>

        private string TranslateStack(Exception exception)
        {
            const string format = "{0};{1};{2};{3};{4}";

            StringBuilder stack = new StringBuilder();

            // Passing true asks for file and line details; without debug symbols the file name is
            // null and the line number is 0.
            StackFrame[] frames = new StackTrace(exception, true).GetFrames();
            if (frames == null) return stack.ToString();

            foreach (StackFrame frame in frames)
            {
                var member = frame.GetMethod().Name;
                StringBuilder parameters = new StringBuilder();

                // Get the filename, line and column number
                string fileName = frame.GetFileName();
                string line = frame.GetFileLineNumber().ToString();

                

                // Frames whose method or declaring type is null are left out, so the text can list
                // fewer frames than the trace holds.
                if (frame.GetMethod() != null && frame.GetMethod().DeclaringType != null)
                {
                    // Get the full name.
                    var className = frame.GetMethod().DeclaringType.FullName;

                    // Get the parameters, if any.
                    foreach (var p in frame.GetMethod().GetParameters())
                    {
                        if (parameters.Length > 0)
                            parameters.Append(", ");
                        parameters.Append(p.ParameterType.Name + " " + p.Name);
                    }

                    if (stack.Length > 0)
                        stack.Append("\r\n");

                    // One line per frame as method;parameters;class;file;line, e.g. "Save;Int32
                    // id;WELVIRIO.Helpers.Foo;;0" when no symbols are present.
                    stack.AppendFormat(format, member, parameters, className, fileName, line);
                }
            }

            return stack.ToString();
        }
    }
}
