/*
 * Lets a user change their password from a popup. After checking that all three boxes are filled,
 * it verifies the old password with the user service and then asks the data syncer to apply the
 * new one. The window closes only when that call returns a non-null result.
 */
using GarveLin.Data.DataService;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using Xceed.Wpf.Toolkit;
using TALMETEC.Helpers;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for ChangePasswordWindow.xaml
    /// </summary>
    public partial class ChangePasswordWindow : Window
    {
        UserService userService;
        DataSyncer dataSyncer;
        LanguageTranslationService languageTranslationService;
        public ChangePasswordWindow()
        {
            InitializeComponent();
            this.userService = new UserService();
            this.languageTranslationService = new LanguageTranslationService();
            this.dataSyncer = new DataSyncer();
        }

        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            // All three fields must be non-empty before any login or change is attempted.
            if (txtNewPass.Text == null || txtNewPass.Text == "" || txtOldPass.Text == null || txtOldPass.Text == "" || txtUserName.Text == null || txtUserName.Text == "")
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString(" username, old password and new password fields are required"));
            }
            else
            {
                // The old password is checked first, so no change request is sent for credentials
                // that fail this login.
                if (userService.login(txtUserName.Text, txtOldPass.Text))
                {
                    // A null result counts as failure; the message attributes it to bad
                    // credentials or a missing connection.
                    if(dataSyncer.changePassword(txtUserName.Text, txtNewPass.Text)!=null)
                    {
                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Password was changed successfully"));
                        this.Close();
                    }
                    else
                    {
                        Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid username password or please check your internet connection"));
                    
                    }


                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid username password"));
                }
            }

            //translate the labels
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            LoginBtn.Content = languageTranslationService.TranslateString(LoginBtn.Content.ToString());

        }
    }
}
