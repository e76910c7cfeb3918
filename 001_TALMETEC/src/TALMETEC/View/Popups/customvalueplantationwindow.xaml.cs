/*
 * Popup that sets a custom value and reference for one plantation emission source default within
 * the selected mill assessment. The constructor fills the fields from the DefPlantationVM row,
 * shows its default range for context and translates the labels. Saving deletes any existing
 * custom row for the source and inserts a new one with a fresh custom ID. The owning
 * DefaultValuePage then reloads its plantation grid before the window closes.
 */
using WELVIRIO.Constants;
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
    /// Editing the plantation management data
    /// </summary>
    public partial class CustomValuePlantationWindow : Window
    {
        #region DECLARATION
        /// <summary>
        /// declaring object DefPlantationVM
        /// </summary>
        private DefPlantationVM defPlantationVM;
        /// <summary>
        /// declaring DefaultValuePlantationService
        /// </summary>
        private DefaultValuePlantationService defaultValuePlantationService;

        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring DefaultValuePage
        /// </summary>
        private DefaultValuePage defaultValuePage;
        /// <summary>
        /// declaring mill assessment ID
        /// </summary>
        int millAssessmentId;
        #endregion
        /// <summary>
        /// Initialize for CustomValuePlantationWindow Parameteried constructor
        /// </summary>
        public CustomValuePlantationWindow(int _millAssessmentId, DefPlantationVM _defPlantationVM = null, DefaultValuePage _defaultValuePage = null)
        {
            InitializeComponent();
            millAssessmentId = _millAssessmentId;
            defPlantationVM = _defPlantationVM;
            defaultValuePage = _defaultValuePage;
            defaultValuePlantationService = new DefaultValuePlantationService();
            languageTranslationService = new LanguageTranslationService();
            // Fields come straight from the view model row; only the custom value and reference
            // are read back on save.
            txtEmissionSource.Text = defPlantationVM.EmissionSource;
            txtMaxValue.Text = defPlantationVM.MaxDefaultValue.ToString();
            txtMinValue.Text = defPlantationVM.MinDefaultValue.ToString();
            txtRef.Text = defPlantationVM.CustomReference;
            txtValue.Text = defPlantationVM.CustomValue.ToString();
            // Label text from the XAML is used as the translation key.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl3.Content = languageTranslationService.TranslateString(lbl3.Content.ToString());
            lbl4.Content = languageTranslationService.TranslateString(lbl4.Content.ToString());
            lbl5.Content = languageTranslationService.TranslateString(lbl5.Content.ToString());
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }
        /// <summary>
        ///  handle the save button click and save the data to db with validation
        /// </summary>
        private void BtnPlDefSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Non-numeric input shows a message and leaves the window open without touching
                // stored data.
                if (Validator.isNumaric(txtValue.Text))
                {
                    // An existing custom row (CustomID not 0) is removed first. The insert below
                    // always takes a new ID, so replacing a value changes its custom ID.
                    if (defPlantationVM.CustomID != 0)
                    {
                        defaultValuePlantationService.DeleteCustomValue(defPlantationVM.CustomID);
                    }
                    // A row with no mill yet (MillID 0) takes the selected mill ID from
                    // application properties, and the view model keeps it.
                    if (defPlantationVM.MillID == 0)
                        defPlantationVM.MillID = int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString());
                    // The next ID follows the highest stored one: if the maximum is 7, the new row
                    // gets 8.
                    int id = defaultValuePlantationService.GetMaxCustomID() + 1;
                    defaultValuePlantationService.InsertCustomValue(new DefaultValuePlantationModel
                    {
                        CustomID = id,
                        MillID = defPlantationVM.MillID,
                        ID = int.Parse(defPlantationVM.ID.ToString()),
                        CustomReference = txtRef.Text,
                        CustomValue = double.Parse(txtValue.Text),
                        MillAssessmentId = millAssessmentId
                    });
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                    // The page reloads after the success message, then the window closes.
                    defaultValuePage.loadPlantationDefData();
                    this.Close();
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Default value must be a numaric value"));
                }
            }
            catch (Exception ee)
            {
                // Parse or service failures are reported with the exception text, and the window
                // stays open.
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved successfull due to ") + ee.Message);
            }
        }
    }
}
