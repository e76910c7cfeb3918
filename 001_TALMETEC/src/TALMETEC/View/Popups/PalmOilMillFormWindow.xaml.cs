/*
 * Popup that adds or edits an oil mill entry for the currently selected FFB supplier list. In edit
 * mode, the constructor loads the stored record into the name box, the value box and the own/other
 * radio buttons. Save runs validateForm and builds a model from the form fields plus fixed blank
 * fields. It then either inserts a new oil mill and its value, or updates both for the edit ID. A
 * successful save makes the owning data input page reload its supplier FFB data and closes the
 * window. Any exception is shown and leaves the window open.
 */
using WELVIRIO.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using WELVIRIO.Constants;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for PalmOilMillFormWindow.xaml
    /// </summary>
    public partial class PalmOilMillFormWindow : Window
    {
        /// <summary>
        /// Assessment ID written into the saved model; it is 0 when the caller passes none.
        /// </summary>
        private int assessmentID;
        /// <summary>
        /// -1 marks a new record; any other value is the oil mill ID to load and update.
        /// </summary>
        private int editId = -1;
        private DataInputPage dataInputPage;
        private LanguageTranslationService languageTranslationService;
        private SupplierService SupplierService;

        public PalmOilMillFormWindow(DataInputPage _dataInputPage, int _editId = -1,int _assessmentID=0)
        {
            InitializeComponent();
            SupplierService = new SupplierService();
            languageTranslationService = new LanguageTranslationService();
            dataInputPage = _dataInputPage;
            editId = _editId;
            assessmentID = _assessmentID;
            setTranlations();
            loadDefaultData();
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl2.Content = languageTranslationService.TranslateString(lbl2.Content.ToString());
            lbl18.Content = languageTranslationService.TranslateString(lbl18.Content.ToString());
            lbl19.Content = languageTranslationService.TranslateString(lbl19.Content.ToString());
            typeOwn.Content = languageTranslationService.TranslateString(typeOwn.Content.ToString());
            typeOther.Content = languageTranslationService.TranslateString(typeOther.Content.ToString());
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }

        /// <summary>
        /// Load default data
        /// </summary>
        private void loadDefaultData()
        {
            if (editId != -1)
            {
                // Stored type 1 checks the own button and type 2 checks the other button; any
                // other value leaves both unchecked.
                FFBSupplierOilMillModel FFBSupplierOilMillModel = SupplierService.GetFFBOilMillDetailAsObj(editId);
                FFBOilMillName.Text = FFBSupplierOilMillModel.FFBOilMillName;
                OilMillValue.Text = FFBSupplierOilMillModel.OilMillValue.ToString();
                typeOwn.IsChecked = (FFBSupplierOilMillModel.Type == 1);
                typeOther.IsChecked = (FFBSupplierOilMillModel.Type == 2);
            }
        }

        /// <summary>
        /// Language translation
        /// </summary>
        private void setTranlations()
        {
            // Names from lbl1 to lbl22 that do not exist in the XAML are skipped by the FindName
            // null check, so gaps in the label numbering are allowed.
            for (int i = 1; i <= 22; i++)
            {
                if (this.FindName("lbl" + i) != null)
                {
                    Label lbl = (Label)this.FindName("lbl" + i);
                    lbl.Content = languageTranslationService.TranslateString(lbl.Content.ToString());
                }
            }
        }

        /// <summary>
        /// On save button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (validateForm())
            {
                try
                {

                    FFBSupplierOilMillModel FFBSupplierOilMillModel = new FFBSupplierOilMillModel();
                    // Requires the selected supplier list ID in Application.Current.Properties; if
                    // the entry is missing, this throws and the catch reports it.
                    FFBSupplierOilMillModel.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                    // Anything other than the own button being checked is saved as type 2,
                    // including the case where neither button is checked.
                    FFBSupplierOilMillModel.Type = (typeOwn.IsChecked == true) ? 1 : 2;
                    FFBSupplierOilMillModel.FFBOilMillName = FFBOilMillName.Text;
                    // Fields this form does not collect are written as empty strings, with
                    // ZENBERELCertified fixed at 1.
                    FFBSupplierOilMillModel.FFBPurchaseLicense = "";
                    FFBSupplierOilMillModel.Company = "";
                    FFBSupplierOilMillModel.Group = "";
                    FFBSupplierOilMillModel.MembershipNo = "";
                    FFBSupplierOilMillModel.ZENBERELCertified = 1;
                    FFBSupplierOilMillModel.Street = "";
                    FFBSupplierOilMillModel.District = "";
                    FFBSupplierOilMillModel.State = "";
                    FFBSupplierOilMillModel.Country = "";
                    FFBSupplierOilMillModel.PostCode = "";
                    FFBSupplierOilMillModel.Phone = "";
                    FFBSupplierOilMillModel.Fax = "";
                    FFBSupplierOilMillModel.ContactPerson = "";
                    FFBSupplierOilMillModel.Email = "";
                    FFBSupplierOilMillModel.CoordinateX = "";
                    FFBSupplierOilMillModel.CoordinateY = "";
                    FFBSupplierOilMillModel.AssessmentID = assessmentID;
                    // Parsing cannot fail on format here, because validateForm has already checked
                    // this value.
                    FFBSupplierOilMillModel.FFBOilMillValue = double.Parse(OilMillValue.Text);
                    if (editId == -1)
                    {
                        // The new ID is one above the current maximum, so a maximum of 14 gives
                        // 15. It is set before both insert calls, so the oil mill row and its
                        // value row share it.
                        FFBSupplierOilMillModel.FFBOilMillID = SupplierService.GetMaxFFBOilMillID() + 1;
                        SupplierService.InsertFFBOilMill(FFBSupplierOilMillModel);
                        // The value row is inserted after the oil mill row; if this call throws,
                        // the catch reports the error after the first insert has already run.
                        SupplierService.InsertFFBOilMillValue(FFBSupplierOilMillModel);
                    }
                    else
                    {
                        FFBSupplierOilMillModel.FFBOilMillID = editId;
                        SupplierService.UpdateFFBOilMill(FFBSupplierOilMillModel);
                        SupplierService.UpdateFFBOilMillValue(FFBSupplierOilMillModel);
                    }
                    MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                    dataInputPage.loadSupplierFFBData();
                    this.Close();
                   
                }
                catch (Exception err)
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Unexpected error occured due to " + err.Message));
                }
            }
        }

        /// <summary>
        /// Validate form
        /// </summary>
        /// <returns></returns>
        private bool validateForm()
        {
            // Each failed check appends its own translated line, so one warning box can list
            // several problems. For example, an empty name with the value "abc" yields both the
            // name-required line and the invalid-value line.
            string err = "";
            bool validation = true;
            if (FFBOilMillName.Text == "")
            {
                err += languageTranslationService.TranslateString("Name requered")+" \n";
                validation = false;
            }
            if (OilMillValue.Text == "")
            {
                err += languageTranslationService.TranslateString("FFB supplied value requered")+" \n";
                validation = false;
            }
            // The non-empty guard keeps an empty value from being reported twice, as both required
            // and invalid.
            if ((OilMillValue.Text != "") && (!Validator.isNumaric(OilMillValue.Text)))
            {
                err += languageTranslationService.TranslateString("Invalid FFB supplied value")+"\n";
                validation = false;
            }
            if (!validation)
            {
                fireValidationMessage(err);
            }
            return validation;
        }

        /// <summary>
        /// display message
        /// </summary>
        /// <param name="message"></param>
        void fireValidationMessage(string message)
        {
            // Shown as a warning with a single OK button and a translated "Oil Mill" title.
            MessageBox.Show(message, languageTranslationService.TranslateString("Oil Mill"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
