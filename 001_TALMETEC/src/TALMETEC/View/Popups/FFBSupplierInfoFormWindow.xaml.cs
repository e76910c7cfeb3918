/*
 * Lets the user add or edit one supplier estate of a mill assessment through a popup, keeping the
 * form and a SupplierModel in step. The constructor translates the labels and fills the estate
 * list from the assessment's suppliers. For an existing supplier it also loads that record, and
 * picking another estate in the list reloads the form from the database. Form and model are mapped
 * by reflection: each model property whose name matches a TextBox in the window is copied across,
 * while two radio groups encode the supplier type and certified status. Saving either inserts a
 * new supplier with next-highest IDs or updates the chosen one, then refreshes the calling page's
 * grid and closes.
 */
using TALMETEC.Helpers;
using TALMETEC.View;
using TALMETEC.View.Popups;
using WELVIRIO.Helpers;
using GarveLin.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WELVIRIO.Constants;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for FFBSupplierInfoFormWindow.xaml
    /// </summary>
    public partial class FFBSupplierInfoFormWindow : Window
    {
        /// <summary>
        /// Holds the supplier currently shown; save writes the form onto this same instance, so
        /// properties with no matching TextBox keep the values last loaded from the database.
        /// </summary>
        SupplierModel supplierModel = new SupplierModel();
        /// <summary>
        /// Crop production row tied to the supplier through SupplierListID and AssessmentID; it is
        /// filled in only during save.
        /// </summary>
        FFBSupplierCropProductionModel cropProductionModel = new FFBSupplierCropProductionModel();
        int assessmentId = 0;
        /// <summary>
        /// Key of the estate last selected in the list; editSupplierId, not this field, decides
        /// whether save inserts or updates.
        /// </summary>
        int selectedSupplierIdx = 0;
        int millAssessmentID = 0;
        DataInputPage dataInputPage;
        LanguageTranslationService languageTranslationService;
        SupplierService supplierService;
        /// <summary>
        /// Zero means save inserts a new supplier; any other value is the SupplierID that save
        /// updates.
        /// </summary>
        int editSupplierId = 0;
        /// <summary>
        /// The mill assessment ID selects which suppliers appear in the estate list and is stored
        /// on every saved supplier; a supplierId of zero opens the form for a new estate.
        /// </summary>
        public FFBSupplierInfoFormWindow(DataInputPage _dataInputPage,int assessmentId, int supplierId=0, int millAssessmentID =0)
        {
            editSupplierId = supplierId;
            selectedSupplierIdx = supplierId;
            languageTranslationService = new LanguageTranslationService();
            supplierService = new SupplierService();
            this.assessmentId = assessmentId;
            this.dataInputPage = _dataInputPage;
            this.millAssessmentID = millAssessmentID;
            // InitializeComponent must run before translation and loading, because both look up
            // controls by name.
            InitializeComponent();
            settingTranslations();
            loadDefaultData();
            if (supplierId != 0)
            {
                getSupplier(supplierId);
            }
            else
            {
                // A new entry starts with no supplier type chosen; if the user picks none, save
                // stores type 3.
                radio5.IsChecked = false;
                radio4.IsChecked = false;
                radio3.IsChecked = false;
            }
        }

        /// <summary>
        /// Translates the initial text of controls named lbl1 to lbl19 and radio1 to radio5;
        /// numbers with no such control in the window are skipped, so the ranges only bound the
        /// search.
        /// </summary>
        private void settingTranslations()
        {
            for(int i=1; i <= 19; i++)
            {
                if (FindName("lbl" + i) != null)
                {
                    Label control = (Label)FindName("lbl" + i);
                    control.Content = languageTranslationService.TranslateString(control.Content.ToString());
                }
            }
            for (int i = 1; i <= 5; i++)
            {
                if (FindName("radio" + i) != null)
                {
                    RadioButton control = (RadioButton)FindName("radio" + i);
                    control.Content = languageTranslationService.TranslateString(control.Content.ToString());
                }
            }
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }

        private void loadDefaultData()
        {
            DataTable resultSet = supplierService.GetListSupplier(millAssessmentID);
            EstateListComboBox.Items.Clear();
            // Key 0 stands for a new estate; selecting it after the window has loaded switches
            // save to insert.
            EstateListComboBox.Items.Add(new KeyValuePair<int, string>(0, "-New Estate-"));
            int selectedValue = 0;
            foreach (DataRow dr in resultSet.Rows)
            {
                // Column 2 of each row is the supplier ID used as the key, and column 3 is the
                // name shown.
                EstateListComboBox.Items.Add(new KeyValuePair<int, string>(int.Parse(dr[2].ToString()), dr[3].ToString()));
                
                if(int.Parse(dr[2].ToString()) == editSupplierId)
                    selectedValue = editSupplierId;
                
            }

            EstateListComboBox.SelectedValuePath = "Key";
            EstateListComboBox.DisplayMemberPath = "Value";
            // Preselects the supplier being edited only if it is in the list, else the new-estate
            // entry; with rows for suppliers 5 and 7, an editSupplierId of 7 selects entry 7,
            // while 9 leaves 0.
            EstateListComboBox.SelectedValue = selectedValue ;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //validation
                if (!Validator.isNumaric(SupplierProduction.Text))
                {
                    // Only the production text is checked up front; other TextBox values are
                    // checked by the conversion below, and its failure is reported by the catch
                    // block.
                    MessageBox.Show(languageTranslationService.TranslateString("Invalid numaric value fr Supplier Production"));
                    return;
                }

                //settingup model
                foreach (PropertyInfo prop in supplierModel.GetType().GetProperties())
                {
                    // Copies each TextBox whose name equals a model property into that property,
                    // converting the text to the property's type; text that cannot be converted
                    // throws and ends the save in the catch block before anything is written.
                    if (this.FindName(prop.Name.ToString()) != null && this.FindName(prop.Name.ToString()).GetType() == typeof(System.Windows.Controls.TextBox))
                    {
                        TextBox txtBox = (TextBox)this.FindName(prop.Name.ToString());
                        prop.SetValue(supplierModel, Convert.ChangeType(txtBox.Text, prop.PropertyType), null);
                    }
                }

                supplierModel.FFBSalesLicense = "";

                supplierModel.MillAssessmentID = millAssessmentID;
                // The first radio group gives the type: radio3 gives 1, radio4 gives 2, and radio5
                // or no choice gives 3, mirroring loadDataToForm.
                supplierModel.Type = radio3.IsChecked == true ? 1 : radio4.IsChecked == true ? 2 : 3;
                supplierModel.District = "";
                supplierModel.CoordinateX = "";
                supplierModel.CoordinateY = "";
                supplierModel.Country = "";
                supplierModel.Street = "";
                supplierModel.State = "";
                supplierModel.Email = "";
                supplierModel.Telephone = "";
                supplierModel.ContactName = "";
                supplierModel.ZENBERELMembershipNo = "";
                // radio1 marks the supplier certified (1); anything else stores 0.
                supplierModel.ZENBERELCertifiedStatus = radio1.IsChecked == true ? 1 : 0;
                supplierModel.GroupName = GroupName.Text;
                if(editSupplierId == 0){ //Insert new Supplier                  
                    // The mill ID is read from the application-wide selected mill and must parse
                    // as an int, or the save fails in the catch block.
                    supplierModel.MillID = Int32.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString());
                    // New IDs are one above the current maxima; a highest SupplierID of 41 gives
                    // 42.
                    supplierModel.SupplierID = supplierService.GetMaxSupplierID() + 1;
                    supplierModel.AssessmentID = assessmentId;
                    supplierModel.SupplierListID = supplierService.GetMaxSupplierListID() + 1;

                    // The crop production row shares the new SupplierListID so it links to the
                    // list row inserted below.
                    cropProductionModel.SupplierListID = supplierModel.SupplierListID;
                    cropProductionModel.AssessmentID = assessmentId;
                    supplierService.InsertTableSupplier(supplierModel);
                    supplierService.InsertTableSupplierList(supplierModel);
                    supplierService.InsertTableSupplierProductionValue(supplierModel);
                    supplierService.InsertFFBCropProduction(cropProductionModel);

                    // The production figure is written by the update once the row exists; it has
                    // already passed the numeric check above.
                    cropProductionModel.FFBCropProduction = Double.Parse(SupplierProduction.Text);

                    supplierService.UpdateFFBCropProduction(cropProductionModel);
                }
                else //update supplier
                {
                    // The record updated is the one the window was opened with, or the estate
                    // the user has since picked in the estate list.
                    supplierModel.SupplierID = editSupplierId;
                    supplierModel.MillID = Int32.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString());
                    supplierModel.AssessmentID = assessmentId;
                    // The update writes to the same tables as the insert, keyed by the IDs set
                    // above and the SupplierListID held from the loaded record or the form.
                    supplierService.UpdateTableSupplier(supplierModel);
                    supplierService.UpdateTableSupplierList(supplierModel);
                    supplierService.UpdateTableSupplierProductionValue(supplierModel);

                    cropProductionModel.SupplierListID = supplierModel.SupplierListID;
                    cropProductionModel.AssessmentID = assessmentId;
                    cropProductionModel.FFBCropProduction = Double.Parse(SupplierProduction.Text);
                    supplierService.UpdateFFBCropProduction(cropProductionModel);
                } 

                MessageBox.Show(languageTranslationService.TranslateString("Record was Saved Successfully"));
                // Refreshes the opening page's grid so the saved supplier shows there before the
                // popup closes.
                dataInputPage.loadGridData();
                this.Close();
            }
            catch (Exception ex)
            {
                // On any failure the window stays open and shows the translated prefix followed by
                // the exception text, so the user can correct the input and retry.
                MessageBox.Show(languageTranslationService.TranslateString("Record was not Saved due to ") + ex.Message);
            }
        }

        private void EstateListComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads the key of the newly selected entry.
            selectedSupplierIdx = Converters.getIntValue(EstateListComboBox.SelectedValue);
            // During construction the list's initial selection must not overwrite editSupplierId;
            // only a choice made after the window has loaded retargets the save.
            if (IsLoaded)
                editSupplierId = selectedSupplierIdx;
            // A nonzero key reloads that supplier from the database; key 0 clears the form with a
            // fresh model.
            if (selectedSupplierIdx != 0)
            {
                getSupplier(selectedSupplierIdx);
                loadDataToForm();
            }
            else
            {
                supplierModel = new SupplierModel();
                loadDataToForm();
            }
        }

        private void getSupplier(int supplierId)
        {
            // Replaces the model with the stored supplier for the given ID under the currently
            // selected mill, then shows it.
            supplierModel = supplierService.GetDataSupplierByIDAsObject(supplierId, Int32.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
            loadDataToForm();
        }

        /// <summary>
        /// Pushes the model into the form: Type 1 checks radio3, 2 checks radio4, and any other
        /// value checks radio5; certified status 1 checks radio1, otherwise radio2.
        /// </summary>
        private void loadDataToForm()
        {
            //radio button assignment

            if (supplierModel.Type == 1)
                radio3.IsChecked = true;
            else if (supplierModel.Type == 2)
                radio4.IsChecked = true;
            else
                radio5.IsChecked = true;

            if (supplierModel.ZENBERELCertifiedStatus == 1)
                radio1.IsChecked = true;
            else
                radio2.IsChecked = true;

            //TextBox assignment

            foreach (PropertyInfo prop in supplierModel.GetType().GetProperties())
            {
                // Fills each TextBox named after a model property and shows null property values
                // as empty text.
                if (this.FindName(prop.Name.ToString()) != null && this.FindName(prop.Name.ToString()).GetType() == typeof(System.Windows.Controls.TextBox))
                {
                    TextBox txtBox = (TextBox)this.FindName(prop.Name.ToString());
                    if(txtBox != null)
                        txtBox.Text = prop.GetValue(supplierModel) != null ? prop.GetValue(supplierModel).ToString() : "";
                }
            }

        }
    }
}
