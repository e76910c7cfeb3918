using System.Windows;
using System.Windows.Threading;
using WELVIRIO.View.Popups;

namespace TALMETEC
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
        }

        /// <summary>
        /// An exception no handler caught is shown in the crash report window; closing that window
        /// ends the application.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            UnhandledExceptionWindow unhandledExceptionWindow = new UnhandledExceptionWindow(e.Exception);
            unhandledExceptionWindow.Show();
        }
    }
}
