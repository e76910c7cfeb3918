/*
 * Popup that adds or edits one previous land-use-change row for the selected mill assessment. Each
 * row holds a land cover type, tC/ha, tCO2/ha and a reference. The constructor picks the mode from
 * the edit ID: -1 means a new row, and any other value loads that row into the fields. Typing in
 * the tC/ha box recalculates the tCO2/ha box through the LUC formula. Saving validates the form,
 * inserts or updates through DefaultValuePreviousLUCService, closes the window and then asks the
 * owning DefaultValuePage to reload its LUC grid.
 */
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.Formula;
using GarveLin.Data.VirtualModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// For editing the LUC page data
    /// </summary>
    public partial class CustomValueLucWindow : Window
    {
        #region DECLARATION
        /// <summary>
        /// declaring editId for the record being edited
        /// </summary>
        int editId = -1;
        /// <summary>
        /// declaring DefaultValuePage
        /// </summary>
        private DefaultValuePage defaultValuePage;
        /// <summary>
        /// declaring DefaultValuePreviousLUCService
        /// </summary>
        private DefaultValuePreviousLUCService service;

        /// <summary>
        /// declaring LanguageTranslationService
        /// </summary>
        private LanguageTranslationService languageTranslationService;
        /// <summary>
        /// declaring DefaultValuePreviousLUCFormula Object
        /// </summary>
        GarveLin.Data.Formula.DefaultValuePreviousLUCFormula formula = new GarveLin.Data.Formula.DefaultValuePreviousLUCFormula();
        /// <summary>
        /// declaring the MillAssessmentModel object
        /// </summary>
        private MillAssessmentModel millAssessmentModel;
        #endregion
        /// <summary>
        /// Initialize for CustomValueLucWindow Parameteried constructor
        /// </summary>
        public CustomValueLucWindow(int _editId, DefaultValuePage _defaultValuePage, MillAssessmentModel _millAssessmentModel)
        {
            InitializeComponent();


            editId = _editId;
            millAssessmentModel = _millAssessmentModel;
            defaultValuePage = _defaultValuePage;
            service = new DefaultValuePreviousLUCService();
            languageTranslationService = new LanguageTranslationService();
            // In edit mode the row is found by scanning the default and custom LUC list for this
            // assessment, using the mill ID and language code stored in
            // Application.Current.Properties. If no ID matches, the fields stay blank.
            if (editId != -1)
            {
                foreach (var item in service.GetDefaultAndCustomValuePreviousLUCForUserAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID))
                {
                    if (item.ID == editId)
                    {
                        txtLucType.Text = item.Type;
                        txttcHa.Text = item.tcHa.ToString();
                        // Shows the translated reference when one exists (neither null nor empty),
                        // otherwise the stored reference.
                        txtRef.Text = item.ReferenceTranslation != null && item.ReferenceTranslation != "" ? item.ReferenceTranslation : item.reference;
                        // Filled after tC/ha, so the stored tCO2/ha value is the one left showing
                        // when the window opens.
                        txtco2Ha.Text = item.tCO2Ha.ToString();
                    }
                }
            }
            // The design-time text of each control is used as the key for its translated text.
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl4.Content = languageTranslationService.TranslateString(lbl4.Content.ToString());
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());

        }

        /// <summary>
        /// handle save button click and save data to db with validation
        /// </summary>
        private void BtnLUCSave_Click(object sender, RoutedEventArgs e)
        {
            if (vaidateForm())
            {
                try
                {
                    DefaultValuePreviousLUCModel model = new DefaultValuePreviousLUCModel();
                    model.Type = txtLucType.Text;
                    // double.Parse throws on text it cannot read; the catch below turns that into
                    // a message and the window stays open.
                    model.tCHa = double.Parse(txttcHa.Text);
                    model.tCO2Ha = double.Parse(txtco2Ha.Text);
                    model.Reference = txtRef.Text;
                    // Rows saved from this popup carry AllowCustomValue 0 and the user role
                    // constant.
                    model.AllowCustomValue = 0;
                    model.MillAssessmentId = millAssessmentModel.MillAssessmentID;
                    string role = Constants.USER_ROLE;
                    if (editId == -1)
                    {

                        // A new row takes the next ID after the highest existing one: if the
                        // largest ID is 12, the new row gets 13.
                        model.ID = service.GetMaxIDForUser() + 1;
                        service.InsertDefaultValuePreviousLUC(model, role);
                    }
                    else
                    {
                        model.ID = editId;
                        service.UpdateDefaultValuePreviousLUC(model, role);
                    }
                    // The window closes before the page reloads, so the refreshed grid and the
                    // success message appear over the page.
                    this.Close();
                    defaultValuePage.loadDefLucData();

                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully  "));
                }
                catch (Exception ee)
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to  " + ee.Message));
                }
            }
        }

        /// <summary>
        /// validate form
        /// </summary>
        private Boolean vaidateForm()
        {
            // Every check runs even after an earlier one fails, so all problems are gathered into
            // one message. For example, an empty type together with "abc" as tC/ha gives two
            // lines.
            Boolean success = true;
            String errorMsg = "";
            if (txtLucType.Text == "")
            {
                errorMsg = errorMsg + languageTranslationService.TranslateString("Land use/Land cover type requred") + Environment.NewLine;
                success = false;
            }
            if (txttcHa.Text == "")
            {
                errorMsg = errorMsg + languageTranslationService.TranslateString("tC/Ha value requred") + Environment.NewLine;
                success = false;
            }
            // The number check runs only on non-empty text, so an empty box reports just the
            // required message and not also an invalid number.
            if (txttcHa.Text != "" && !Validator.isNumaric(txttcHa.Text))
            {
                errorMsg = errorMsg + languageTranslationService.TranslateString("Invalid number value for tC/Ha") + Environment.NewLine;
                success = false;
            }
           
            if (txtRef.Text == "")
            {
                errorMsg = errorMsg + languageTranslationService.TranslateString("Reference requred") + Environment.NewLine;
                success = false;
            }
            // One box lists every failure, and the caller saves only when true comes back.
            if(!success)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(errorMsg);
            }
            return success;
        }

        /// <summary>
        /// calculate co2 when tc value change
        /// </summary>
        private void txttcHa_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change. An empty box leaves tCO2/ha as it was, a numeric value
            // recomputes it with MineralCO2tHa, and anything else shows a warning each time the
            // text changes.
            if (txttcHa.Text != "")
            {
                if (Validator.isNumaric(txttcHa.Text))
                {
                    // Appending an empty string turns the double result into its text form.
                    txtco2Ha.Text = formula.MineralCO2tHa(double.Parse(txttcHa.Text)) + "";
                }
                else
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Invalid number value for tC/Ha"));
                }
            }
        }

    }
}
