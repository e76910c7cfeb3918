/*
 * Popup for editing the single PKS description text. The constructor loads the Description of the
 * first stored row, if there is one, into the text box. Save sends the text back as the model's
 * DescInfo and closes the window.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using WELVIRIO.Constants;
using System;
using System.Windows;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for PKsDescriptionFormWindow.xaml
    /// </summary>
    public partial class PksDescriptionFormWindow : Window
    {
        private LanguageTranslationService languageTranslationService;
        private readonly MillInputPKSModel millInputPKSModel = new MillInputPKSModel();
        private MillInputPKSService millInputPKSService;

        public PksDescriptionFormWindow()
        {
            InitializeComponent();
            languageTranslationService = new LanguageTranslationService();
            millInputPKSService = new MillInputPKSService();
            // Translations run before loading, so the stored description replaces the translated
            // XAML default text whenever a row exists.
            setTranslations();
            System.Data.DataTable dt = millInputPKSService.GetPKSDescription();
            if (dt.Rows.Count > 0) {
                txtPksDesc.Text = dt.Rows[0]["Description"].ToString();
            }
        }

        private void setTranslations()
        {
            BtnPksDescSave.Content = languageTranslationService.TranslateString(BtnPksDescSave.Content.ToString());
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            txtPksDesc.Text = languageTranslationService.TranslateString(txtPksDesc.Text.ToString());
        }

        private void BtnPksDescSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only DescInfo is set on the model that is sent for update.
                millInputPKSService.UpdatePKSValue(new MillInputPKSModel {DescInfo = txtPksDesc.Text});
                MessageBox.Show(languageTranslationService.TranslateString("Record updated successfully"));
                this.Close();
            }
            catch (Exception ex)
            {
                // The exception text is appended before translation, so the whole combined string
                // is what gets passed to the translator.
                MessageBox.Show(languageTranslationService.TranslateString("Record updation failed due to " + ex.Message));
            }
        }
    }
}
