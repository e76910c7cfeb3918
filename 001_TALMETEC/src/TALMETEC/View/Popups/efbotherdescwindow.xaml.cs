/*
 * Popup for viewing and editing the stored EFB description. The constructor translates the
 * controls, then replaces the text box contents with the description from the first row returned
 * by MillInputEFBService. Saving writes the box text back through the same service and closes the
 * window.
 */
using GarveLin.Data.DataService;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Editing the EFB description
    /// </summary>
    public partial class EfbOtherDescWindow : Window
    {
        #region DECLARATION
        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring MillInputEFBService
        /// </summary>
        private MillInputEFBService millInputEFBService;
        #endregion
        /// <summary>
        /// Initilize for EfbOtherDescWindow() constructor
        /// </summary>
        public EfbOtherDescWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            millInputEFBService = new MillInputEFBService();
            // Translation runs before the load, so the default text is translated but a stored
            // description is shown exactly as saved.
            setTranslations();
            var dataTable= millInputEFBService.GetEFBDescription();
            // With no table or no rows, the translated default text stays in the box.
            if (dataTable!=null && dataTable.Rows.Count>0)
            {
                txtPksDesc.Text = dataTable.Rows[0]["Description"].ToString();
            }
        }
        /// <summary>
        /// language translation
        /// </summary>
        private void setTranslations()
        {
            BtnPksDescSave.Content = languageTranslationService.TranslateString(BtnPksDescSave.Content.ToString());
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            txtPksDesc.Text = languageTranslationService.TranslateString(txtPksDesc.Text.ToString());
        }
        /// <summary>
        /// handle the save button click and update the description to db
        /// </summary>
        private void BtnPksDescSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                millInputEFBService.UpdateDescriptionEFB(txtPksDesc.Text);
                // With no Xceed using in this file, MessageBox here is the WPF
                // System.Windows.MessageBox.
                MessageBox.Show(languageTranslationService.TranslateString("Record updated successfully"));
                this.Close();
            }
            catch (Exception ee)
            {
                // On failure the exception text is shown and the window stays open for another
                // try.
                MessageBox.Show(languageTranslationService.TranslateString("Record updation failed due to " + ee.Message));
            }
        }
    }
}
