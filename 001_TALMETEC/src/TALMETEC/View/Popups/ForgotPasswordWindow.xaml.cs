/*
 * Asks for a username and requests a password reset for it, reporting each outcome in a translated
 * message box from the Xceed toolkit, which the alias chooses over the WPF one.
 */
using GarveLin.Data.DataService;
using TALMETEC.Helpers;
using System.Windows;
using Xceed.Wpf.Toolkit;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;


namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for ForgotPasswordWindow.xaml
    /// </summary>
    public partial class ForgotPasswordWindow : Window
    {

        private LanguageTranslationService languageTranslationService;
        private UserService userService;
     
        public ForgotPasswordWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            userService = new UserService();
            // Control texts are translated only after InitializeComponent has created the
            // controls.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            LoginBtn.Content = languageTranslationService.TranslateString(LoginBtn.Content.ToString());

        }

       

        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            // An empty username is rejected before any request is made.
            if (txtUserName.Text != null && txtUserName.Text != "")
            {
                DataSyncer DataSyncer = new DataSyncer();
                // Any non-null result counts as success and closes the window; a null result can
                // mean an unknown username or no connection, so one message covers both and the
                // window stays open.
                if ((DataSyncer.forgotPassword(txtUserName.Text)) != null)
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Password reset successfull, please check your email"));
                    Close();
                }
                else
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Invalid username or no internet connection"));
                }
            }
            else
            {
                MessageBox.Show(languageTranslationService.TranslateString("Please enter your username"));
            }
        }
    }
}
