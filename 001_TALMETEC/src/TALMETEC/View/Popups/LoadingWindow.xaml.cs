/*
 * Shows a translated please-wait message.
 */
using GarveLin.Data.DataService;
using System.Windows;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for LoadingWindow.xaml
    /// </summary>
    public partial class LoadingWindow : Window
    {
        private LanguageTranslationService languageTranslationService;

        public LoadingWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            // The English text is the key looked up for translation, and the label shows the
            // result.
            string lang = "Please wait...";
            lblPlsWait.Content = languageTranslationService.TranslateString(lang);
        }
    }
}
