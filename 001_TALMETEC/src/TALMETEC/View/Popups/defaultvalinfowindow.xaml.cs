/*
 * Info popup that shows a translated explanatory text, or switches to the electricityDef panel
 * when the text contains one particular reference title.
 */
using GarveLin.Data.DataService;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// to display the information text
    /// </summary>
    public partial class DefaultValInfoWindow : Window
    {
        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring MillAssessmentModel
        /// </summary>
        private GarveLin.Data.DataModel.MillAssessmentModel millAssessmentModel;

        /// <summary>
        /// DefaultValInfoWindow Parameterised Constructor
        /// </summary>
        public DefaultValInfoWindow(string infrTxt)
        {
            InitializeComponent();
            electricityDef.Visibility = Visibility.Hidden;
            languageTranslationService = new LanguageTranslationService();
            txtInfo.Text = languageTranslationService.TranslateString(infrTxt);
            // The check runs on the untranslated text, so it matches whatever the UI language is.
            // When it matches, the panel replaces the text block that was just filled.
            if (infrTxt.Contains("RFA (2008) Carbon and Sustainability Reporting Within the Renewable Transport Fuel Obligation"))
            {
                electricityDef.Visibility = Visibility.Visible;
                txtInfo.Visibility = Visibility.Hidden;
            }
            // The label's XAML text is the key for its translation.
            lblInfo.Content = languageTranslationService.TranslateString(lblInfo.Content.ToString());
        }     
           
    }
}
