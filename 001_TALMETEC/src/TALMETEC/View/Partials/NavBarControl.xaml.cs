/*
 * A navigation bar user control that drives page changes in the window hosting it. The constructor
 * subscribes to the parent window's resize event and translates the tab headers. It sets the menu
 * height from a stored application property and shows the logout tab only for two user types.
 * Click handlers navigate the host to new pages, each given the parent window. The Main, Settings,
 * Data input and Default value handlers first show a loading window, then queue navigation on the
 * dispatcher and hand that window to the new page.
 */
using TALMETEC.Helpers;
using TALMETEC.View.Popups;
using WELVIRIO;
using System;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WELVIRIO.View;

namespace TALMETEC.View.Partials
{
    /// <summary>
    /// Interaction logic for NavBarControl.xaml
    /// </summary>
    public partial class NavBarControl : UserControl
    {
        /// <summary>
        /// Used only by settingTranslations to translate the tab headers.
        /// </summary>
        private GarveLin.Data.DataService.LanguageTranslationService languageTranslationService;
        MainWindow _mainWindow;
        /// <summary>
        /// Reassigned on each Main, Settings, Data input or Default value click and passed to the
        /// page created by that click.
        /// </summary>
        LoadingWindow _loadingWindow;
        public NavBarControl(MainWindow _parent)
        {
            InitializeComponent();
            _mainWindow = _parent;
            // Keeps the menu height in step with the main window after it is resized.
            _mainWindow.mainWindowResized += new WELVIRIO.MainWindow.Main_Window_SizeChanged(SystemEvents_DisplaySettingsChanged);

            languageTranslationService = new GarveLin.Data.DataService.LanguageTranslationService();
            // Must follow InitializeComponent, because the headers defined in the XAML are read as
            // translation keys.
            settingTranslations();
            try
            {
                // Stored frame height plus 35, so a stored 670 gives 705. A missing property or
                // non-integer text throws and falls back to 705.
                MainNavigationMenu.Height = int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_MAINFRAME_HEIGHT].ToString()) + 35;
            }
            catch (Exception)
            {
                MainNavigationMenu.Height = 705;
            }
            // Any other user type gets a Hidden tab, which still keeps its layout space, unlike
            // Collapsed.
            if (Application.Current.Properties[WELVIRIO.Constants.Constants.USER_TYPE].ToString() == WELVIRIO.Constants.Constants.MILLNOMILL ||
               Application.Current.Properties[WELVIRIO.Constants.Constants.USER_TYPE].ToString() == WELVIRIO.Constants.Constants.AUDITOR)
            {
                navLogoutTab.Visibility = Visibility.Visible;
            }
            else
            {
                navLogoutTab.Visibility = Visibility.Hidden;

            }
            // The label stays hidden unless APP_NAME has text.
            lblAppName.Visibility = Visibility.Hidden;

            if (WELVIRIO.Constants.Constants.APP_NAME != "")
            {
                lblAppName.Visibility = Visibility.Visible;
                lblAppName.Content = WELVIRIO.Constants.Constants.APP_NAME;
            }
        }
        private void SystemEvents_DisplaySettingsChanged(object sender, SizeChangedEventArgs e)
        {
            // The new window height plus 30, so a window resized to 700 gives a 730-high menu.
            MainNavigationMenu.Height = e.NewSize.Height + 30;
            UpdateLayout();
        }
        private void MenuItemAboutClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // GetNavigationService finds the navigation host that contains this control, so the
            // control must sit inside a Frame or NavigationWindow.
            NavigationService.GetNavigationService(this).Navigate(new AboutPage(_mainWindow));
        }
        private void MenuItemMainClick(object sender, System.Windows.RoutedEventArgs e)
        {
            _loadingWindow = new LoadingWindow();
            _loadingWindow.Show();
            // BeginInvoke queues the page construction and navigation. They run after this handler
            // returns, when the loading window is already shown.
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                NavigationService.GetNavigationService(this).Navigate(new MainMenuPage(_mainWindow, _loadingWindow));
            }));
        }
        private void MenuItemSettingClick(object sender, System.Windows.RoutedEventArgs e)
        {
            _loadingWindow = new LoadingWindow();
            _loadingWindow.Show();
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                NavigationService.GetNavigationService(this).Navigate(new SettingsPage(_mainWindow, _loadingWindow));
            }));
        }
        private void MenuItemMillsClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Navigates directly, with no loading window.
            NavigationService.GetNavigationService(this).Navigate(new MillPage(_mainWindow));
        }

        private void MenuItemDataInputClick(object sender, System.Windows.RoutedEventArgs e)
        {
            _loadingWindow = new LoadingWindow();
            _loadingWindow.Show();
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                // The same page type as the Default value tab, told apart only by the mode string.
                NavigationService.GetNavigationService(this).Navigate(new AssesmentYearPage(_mainWindow, _loadingWindow, "DATA_INPUT"));
            }));
        }
        private void MenuItemDefaultValueClick(object sender, System.Windows.RoutedEventArgs e)
        {
            _loadingWindow = new LoadingWindow();
            _loadingWindow.Show();
            this.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                NavigationService.GetNavigationService(this).Navigate(new AssesmentYearPage(_mainWindow, _loadingWindow, "DEFAULT_DATA"));
            }));
        }


        private void settingTranslations()
        {
            // Each header's current text is the lookup key and is replaced by its translation.
            // Running this again would look up already-translated text.
            navHomeTab.Header = languageTranslationService.TranslateString(navHomeTab.Header.ToString());
            navMillsTab.Header = languageTranslationService.TranslateString(navMillsTab.Header.ToString());
            navDefaultValTab.Header = languageTranslationService.TranslateString(navDefaultValTab.Header.ToString());
            navAboutTab.Header = languageTranslationService.TranslateString(navAboutTab.Header.ToString());
            navSettingTab.Header = languageTranslationService.TranslateString(navSettingTab.Header.ToString());
            navDataInputTab.Header = languageTranslationService.TranslateString(navDataInputTab.Header.ToString());
            navHelpTab.Header= languageTranslationService.TranslateString(navHelpTab.Header.ToString());
            navLogoutTab.Header= languageTranslationService.TranslateString(navLogoutTab.Header.ToString());


        }

        private void navLogoutTab_Click(object sender, RoutedEventArgs e)
        {
            // Logout only navigates to the home page with the parent window.
            NavigationService.GetNavigationService(this).Navigate(new HomePage(_mainWindow));

        }

        private void navHelpTab_Click(object sender, RoutedEventArgs e)
        {
            // Hands the help address to the operating system, which opens it with its default
            // handler.
            System.Diagnostics.Process.Start("https://www.calculator-help.example/certification/palm-ghg-calculator");

        }
    }
}
