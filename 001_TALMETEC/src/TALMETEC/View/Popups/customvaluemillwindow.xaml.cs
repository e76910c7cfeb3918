/*
 * Popup that sets a custom value and reference for one mill default parameter of the selected mill
 * assessment. The constructor copies the DefMillVM row into the fields, showing the parameter name
 * and its default range for context, and translates the labels. Saving replaces any existing
 * custom row by deleting it and re-inserting it under the same custom ID. It then refreshes the
 * owning DefaultValuePage's mill grid and closes.
 */
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Editing the MillUSe data
    /// </summary>
    public partial class CustomValueMillWindow : Window
    {
        #region DECLARATION
        /// <summary>
        /// declaring DefaultValuePage
        /// </summary>
        private DefaultValuePage defaultValuePage;
        /// <summary>
        /// declaring DefMillVM
        /// </summary>
        private DefMillVM defMillVM;
        /// <summary>
        /// declaring DefaultValueMillService
        /// </summary>
        private DefaultValueMillService defaultValueMillService;

        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring mill assessment ID
        /// </summary>
        int millassessmentId;
        #endregion
        /// <summary>
        /// Initialize for CustomValueMillWindow Parameteried constructo
        /// </summary>
        public CustomValueMillWindow(DefMillVM _defMillVM, DefaultValuePage _defaultValuePage, int _millAssessmentId)
        {
            InitializeComponent();
            millassessmentId = _millAssessmentId;
            defaultValuePage = _defaultValuePage;
            defMillVM = _defMillVM;
            defaultValueMillService = new DefaultValueMillService();
            languageTranslationService = new LanguageTranslationService();
            // Name, min and max are shown only; the save handler reads back just the custom value
            // and reference.
            txtEmissionSource.Text = defMillVM.ParameterName;
            txtMinValue.Text = defMillVM.MinDefaultValue.ToString();
            txtMaxValue.Text = defMillVM.MaxDefaultValue.ToString();
            txtRef.Text = defMillVM.CustomReference;
            txtValue.Text = defMillVM.CustomValue.ToString();
            // Each label's design-time text is the key for its translation.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            lbl4.Content = languageTranslationService.TranslateString(lbl4.Content.ToString());
            lbl5.Content = languageTranslationService.TranslateString(lbl5.Content.ToString());
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }
        /// <summary>
        /// handle save button click and save the custom value with validation
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a numeric custom value is saved; otherwise a message is shown and the
                // window stays open.
                if (Validator.isNumaric(txtValue.Text))
                {
                    // CustomID 0 means no custom row exists yet. An existing row is deleted so the
                    // insert below can reuse its ID instead of updating in place.
                    if (defMillVM.CustomID != 0)
                    {
                        defaultValueMillService.DeleteCustomValue(defMillVM.CustomID);
                    }
                    else
                    {
                        // A new custom row takes the next ID after the highest one (for example 40
                        // becomes 41), and the view model keeps that ID.
                        defMillVM.CustomID = defaultValueMillService.GetMaxCustomID() + 1;

                    }
                    defaultValueMillService.InsertCustomValue(new DefaultValueMillModel
                    {
                        CustomID = defMillVM.CustomID,
                        CustomValue = Converters.getDoubleValue(txtValue),
                        CustomReference = txtRef.Text,
                        ID = defMillVM.ID,
                        MillID = int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                        MillAssessmentId=millassessmentId
                    });
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                    // After the message, the page reloads its mill data so the grid shows the new
                    // value, and only then does this window close.
                    defaultValuePage.loadMillDefData();
                    this.Close();
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid value for Custom value field"));
                }

            }
            catch (Exception ee)
            {
                // Failures from parsing or the service calls are reported with the exception text
                // appended after the translated prefix, and the window stays open.
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ee.Message);
            }

        }
    }
}
