using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using TALMETEC.Helpers;
using TALMETEC.View.Popups;

namespace WELVIRIO.View
{
    /// <summary>
    /// Interaction logic for HomePage.xaml: the login page, the first page the main window shows
    /// and the one logout returns to.
    /// </summary>
    public partial class HomePage : Page
    {
        private LanguageTranslationService languageTranslationService;
        private UserService userService;
        private MainWindow _mainWindow;

        public HomePage(MainWindow _parent)
        {
            InitializeComponent();
            _mainWindow = _parent;
            languageTranslationService = new LanguageTranslationService();
            userService = new UserService();
            settingTranslations();
        }

        /// <summary>
        /// The XAML text of each element is its lookup key.
        /// </summary>
        private void settingTranslations()
        {
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            LoginBtn.Content = languageTranslationService.TranslateString(LoginBtn.Content.ToString());
            BtnForgotPassword.Content = languageTranslationService.TranslateString(BtnForgotPassword.Content.ToString());
        }

        /// <summary>
        /// Online, the web checks the user and its account is copied into T_GHG_User; offline, the
        /// account already in T_GHG_User is checked and the user works as a guest. Either way the
        /// session values the pages read are set before the main menu is built.
        /// </summary>
        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            string userName = txtUserName.Text;
            string password = txtPassword.Password;
            if (userName == "" || password == "")
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Please enter your username and password"));
                return;
            }
            DataSyncer dataSyncer = new DataSyncer();
            bool online = dataSyncer._connectionChecker();
            bool isValid;
            if (online)
            {
                // The first login downloads the account, which the loading window tells about.
                LoadingLoginWindow loadingLoginWindow = new LoadingLoginWindow();
                loadingLoginWindow.Show();
                isValid = dataSyncer.authenticateAndPopulateuser(userName, password) && userService.login(userName, password);
                loadingLoginWindow.Close();
            }
            else
            {
                isValid = userService.login(userName, password);
            }
            if (!isValid)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid username password or please check your internet connection"));
                return;
            }

            User user = userService.loggedInUser(userName, password);
            string userType = Constants.Constants.GUEST;
            if (online)
            {
                userType = user.profileId == Constants.Constants.WEB_AUDITOR_PROFILE_ID ? Constants.Constants.AUDITOR : Constants.Constants.USER_ROLE;
            }
            Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID] = user.id;
            Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERNAME] = user.userName;
            Application.Current.Properties[Constants.Constants.USER_TYPE] = userType;
            Application.Current.Properties[Constants.Constants.IS_AUTOSYNC] = userService.getAutoSyncStatus().ToString();
            Application.Current.Properties[Constants.Constants.APP_PROPERTY_SELECTEDLANCODE] = activeLanguageCode();

            // As the nav bar does: the loading window shows while the main menu is built, and the
            // main menu closes it.
            LoadingWindow loadingWindow = new LoadingWindow();
            loadingWindow.Show();
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                NavigationService.GetNavigationService(this).Navigate(new MainMenuPage(_mainWindow, loadingWindow));
            }));
        }

        /// <summary>
        /// Code of the language marked active in T_GHG_Language; empty when none is.
        /// </summary>
        private string activeLanguageCode()
        {
            foreach (DataRow dRow in languageTranslationService.GetListLanguage().Rows)
            {
                if (dRow["active"].ToString() == "1")
                {
                    return dRow["LanguageCode"].ToString();
                }
            }
            return "";
        }

        private void BtnForgotPassword_Click(object sender, RoutedEventArgs e)
        {
            ForgotPasswordWindow forgotPasswordWindow = new ForgotPasswordWindow();
            forgotPasswordWindow.Owner = _mainWindow;
            forgotPasswordWindow.Show();
        }
    }
}
