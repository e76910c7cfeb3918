/*
 * Shows a translated notice asking the user to wait and stay online while data downloads on first
 * login.
 */
using System.Windows;
using GarveLin.Data.DataService;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for LoadingLoginWindow.xaml
    /// </summary>
    public partial class LoadingLoginWindow : Window
    {
        private LanguageTranslationService languageTranslationService;

        public LoadingLoginWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            // The two sentences are joined with a line break and passed to translation as a single
            // string.
            string lang = "If you are login in for the first time it might take some time to download the data to your application." + System.Environment.NewLine + "Please do not close the app and stay connected to the internet";
            lblPlsWait.Content = languageTranslationService.TranslateString(lang);
        }
    }
}
