using System.Windows;
using WELVIRIO.View;

namespace WELVIRIO
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handler type of mainWindowResized.
        /// </summary>
        public delegate void Main_Window_SizeChanged(object sender, SizeChangedEventArgs e);

        /// <summary>
        /// Raised each time the window's size changes; the pages and the nav bar that subscribe
        /// take the new size from the arguments.
        /// </summary>
        public event Main_Window_SizeChanged mainWindowResized;

        /// <summary>
        /// Stores the window size the pages read when they are built, then shows the login page
        /// in the frame that hosts every page's navigation.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Application.Current.Properties[Constants.Constants.APP_MAINFRAME_WIDTH] = this.Width;
            Application.Current.Properties[Constants.Constants.APP_MAINFRAME_HEIGHT] = this.Height;
            MainFrame.Navigate(new HomePage(this));
        }

        /// <summary>
        /// Keeps the stored size current for pages built later and passes the change on to the
        /// pages already built.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Application.Current.Properties[Constants.Constants.APP_MAINFRAME_WIDTH] = e.NewSize.Width;
            Application.Current.Properties[Constants.Constants.APP_MAINFRAME_HEIGHT] = e.NewSize.Height;
            mainWindowResized?.Invoke(sender, e);
        }
    }
}
