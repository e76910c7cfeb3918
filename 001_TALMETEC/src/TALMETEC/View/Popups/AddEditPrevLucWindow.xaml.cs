/*
 * Edits one previous land-use/land-cover carbon entry for the current mill assessment in a popup.
 * In edit mode the constructor finds the record in the combined default and custom list and fills
 * the boxes; in add mode they start empty. Typing a tC/Ha value recomputes tCO2/Ha through the
 * formula object. Saving validates the form, inserts or updates through the service, then has the
 * owning PreviousLUCWindow reload its grid before the popup closes.
 */
using GarveLin.Data.DataService;
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.Formula;
using WELVIRIO.Constants;
using GarveLin.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.VirtualModel;
using WELVIRIO.Helpers;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for AddEditPrevLucWindow.xaml
    /// </summary>
    public partial class AddEditPrevLucWindow : Window
    {
        int defaultId;
        PreviousLUCWindow previousLUCWindow;
        DefaultValuePreviousLUCService service;
        DefaultValuePreviousLUCFormula formula = new DefaultValuePreviousLUCFormula();
        LanguageTranslationService languageTranslationService;
        /// <summary>
        /// -1 marks add mode; any other value is the ID of the record being edited, and that ID is
        /// reused as the key on save.
        /// </summary>
        int editId = -1;
        MillAssessmentModel millAssessmentModel;
        public AddEditPrevLucWindow(PreviousLUCWindow _previousLUCWindow, MillAssessmentModel _millAssessmentModel, int _editId  = -1, int _defaultId = 0)
        {
            InitializeComponent();
            millAssessmentModel = _millAssessmentModel;
            this.editId = _editId;
            this.defaultId = _defaultId;
            previousLUCWindow = _previousLUCWindow;
            service = new DefaultValuePreviousLUCService();
            languageTranslationService = new LanguageTranslationService();

            if (editId != -1)
            {
                // The selected mill ID and language code come from application-wide properties;
                // int.Parse throws if the mill property is not an integer string. The whole list
                // is scanned, so if several entries share editId, the last one wins.
                foreach (PreviousLucVM pVM in service.GetDefaultAndCustomValuePreviousLUCForUserAsList(int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                    Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID))
                {
                    if (pVM.ID == editId)
                    {
                        txtLucType.Text = pVM.Type;
                        txttcHa.Text = pVM.tcHa.ToString();
                        // Prefers the translated reference when it is non-empty; for example, a
                        // ReferenceTranslation of "" falls back to reference.
                        txtRef.Text = (pVM.ReferenceTranslation != null && pVM.ReferenceTranslation != "") ? pVM.ReferenceTranslation : pVM.reference;
                        // This is assigned after txttcHa, so the stored tCO2/Ha value is the one
                        // left in the box even if the tcHa change recomputed it.
                        txtco2Ha.Text = pVM.tCO2Ha.ToString();
                    }
                }

            }
            //trasnlate the lables
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl4.Content = languageTranslationService.TranslateString(lbl4.Content.ToString());
           
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }

        private void BtnLUCSave_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved unless validation passes; on failure, validation has already shown
            // its own message.
            if (vaidateForm())
            {
                try
                {
                    DefaultValuePreviousLUCModel defval = new DefaultValuePreviousLUCModel();
                    defval.Type = txtLucType.Text;
                    // Double.Parse uses the current culture. If the tCO2/Ha box is empty or not
                    // numeric, the parse below throws and the catch reports it, since validation
                    // does not check that box.
                    defval.tCHa = Double.Parse(this.txttcHa.Text);
                    defval.tCO2Ha = Double.Parse(this.txtco2Ha.Text);
                    defval.Reference = this.txtRef.Text;
                    // New and edited records are both stored with AllowCustomValue 0 and tied to
                    // the current assessment.
                    defval.AllowCustomValue = 0;
                    defval.MillAssessmentId = millAssessmentModel.MillAssessmentID;
                    if (editId == -1)
                    {
                        // The new key is one above the service's current maximum for the user; for
                        // example, a maximum of 12 gives ID 13.
                        defval.ID = service.GetMaxIDForUser() + 1;
                        service.InsertDefaultValuePreviousLUC(defval,WELVIRIO.Constants.Constants.USER_ROLE);

                    }
                    else
                    {
                        defval.ID = editId;
                        service.UpdateDefaultValuePreviousLUC(defval,WELVIRIO.Constants.Constants.USER_ROLE);
                    }
                    // The parent grid is reloaded before closing so it shows the saved row; the
                    // success message appears after the window is gone.
                    this.previousLUCWindow.loadGridData();
                    this.Close();
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully  "));
                    
                }
                catch(Exception ex)
                {
                    // Any parse or service exception ends up here, with the exception text
                    // appended to the message before it is translated.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to  "+ex.Message));
                }
            }

        }

        private bool vaidateForm()
        {
            bool isValid = true;
            string errorMessage = "";
            // Each failed check appends a line, and the dialog is shown once with all of them; an
            // empty type and an empty reference produce two lines together.
            if(txtLucType.Text == "")
            {
                errorMessage += languageTranslationService.TranslateString("Land use/Land cover type requred") + Environment.NewLine;
                isValid = false;
            }
            if (txttcHa.Text == "")
            {
                errorMessage += languageTranslationService.TranslateString("tC/Ha value requred") + Environment.NewLine;
                isValid = false;
            }
            // This only runs when the box is non-empty, so an empty box reports just the required
            // message.
            if (txttcHa.Text != "" && !Validator.isNumaric(txttcHa.Text))
            {
                errorMessage +=languageTranslationService.TranslateString("Invalid number value for tC/Ha") + Environment.NewLine;
                isValid = false;
            }
            if (txtRef.Text == "")
            {
                errorMessage +=languageTranslationService.TranslateString("Reference requred") + Environment.NewLine;
                isValid = false;
            }

            if (!isValid)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(errorMessage);
            }
            return isValid;
        }

        private void txttcHa_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txttcHa.Text != "")
            {

                if (Validator.isNumaric(this.txttcHa.Text))
                {
                    // Runs on each text change. A valid number immediately overwrites the tCO2/Ha
                    // box with the formula result, while an empty box leaves it unchanged.
                    this.txtco2Ha.Text = formula.MineralCO2tHa(Double.Parse(txttcHa.Text)).ToString();
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid number value for tC/Ha"));
                }
            }

        }
    }
}
