/*
 * Adds or edits one FFB collection center with a name and a numeric value for a given assessment.
 * The constructor translates the lbl labels and, in edit mode, loads the stored name and value.
 * Saving validates both boxes, writes the center and its value through the supplier service, tells
 * the data input page to reload its supplier FFB data, and closes. An editId of -1 selects add
 * mode; any other value is the ID of the center being edited.
 */
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using System;
using System.Windows;
using System.Windows.Controls;
using GarveLin.Data.DataModel;
using WELVIRIO.Constants;
using Xceed.Wpf.Toolkit;
using Application = System.Windows.Application;
using WELVIRIO.Helpers;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for CollectionCenterFormWindow.xaml
    /// </summary>
    public partial class CollectionCenterFormWindow : Window
    {
        int assessmentID;
        int editId = -1;
        DataInputPage dataInputPage;
        LanguageTranslationService languageTranslationService;
        SupplierService SupplierService;
        public CollectionCenterFormWindow(DataInputPage _dataInputPage, int _editId= -1, int _assessmentID = 0)
        {
            this.InitializeComponent();
            this.SupplierService = new SupplierService();
            
            languageTranslationService = new LanguageTranslationService();
            this.editId = _editId;
            this.assessmentID = _assessmentID;
            this.dataInputPage = _dataInputPage;

            setTranlations();
            loadDefaultData();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (validateForm())
            {
                try
                {
                    FFBSupplierCollectionCenterModel objFs = new FFBSupplierCollectionCenterModel();
                    // The owning supplier list comes from an application-wide property; if it is
                    // not set to an integer string, this throws and the catch reports it.
                    objFs.SupplierListID = int.Parse(Application.Current.Properties[WELVIRIO.Constants.Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                    objFs.FFBCollectionCenterName = txtName.Text;
                    // Only the name, value and assessment come from the form; every contact and
                    // location field is stored as an empty string.
                    objFs.FFBPurchaseLicense = "";
                    objFs.Company = "";
                    objFs.Group = "";
                    objFs.Street = "";
                    objFs.District = "";
                    objFs.State = "";
                    objFs.Country = "";
                    objFs.PostCode = "";
                    objFs.Phone = "";
                    objFs.Fax = "";
                    objFs.ContactPerson = "";
                    objFs.Email = "";
                    objFs.CoordinateX = "";
                    objFs.CoordinateY = "";
                    objFs.AssessmentID = assessmentID;
                    // The value was already checked by validateForm, and a parse failure is still
                    // caught below.
                    objFs.FFBCollectionCenterValue = double.Parse(txtValue.Text);

                    if (editId == -1)
                    {
                        // A new ID is the current maximum plus one; for example, a maximum of 7
                        // gives 8. The center row is inserted before its value row, and both use
                        // the same ID.
                        objFs.FFBCollectionCenterID = SupplierService.GetMaxFFBCollectionCenterID() + 1;
                        SupplierService.InsertFFBCollectionCenter(objFs);
                        SupplierService.InsertFFBCollectionCenterValue(objFs);
                    }
                    else
                    {
                        objFs.FFBCollectionCenterID = editId;
                        // Editing updates both the center row and its value row under the existing
                        // ID.
                        SupplierService.UpdateFFBCollectionCenter(objFs);
                        SupplierService.UpdateFFBCollectionCenterValue(objFs);
                    }

                    // The success message is shown before the page reload and close, so the window
                    // stays open until the message is dismissed.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));

                    dataInputPage.loadSupplierFFBData();
                    this.Close();
                }
                catch (Exception ex)
                {
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Unexpected error occured due to "+ex.Message));
                }

            }
            //translate the labels
            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            lbl18.Content = languageTranslationService.TranslateString(lbl18.Content.ToString());
            lbl19.Content = languageTranslationService.TranslateString(lbl19.Content.ToString());
           
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
        }
        private bool validateForm()
        {
            bool isValid = true;
            // Messages are joined with line breaks and shown once in a single warning dialog, so
            // an empty name and an empty value give two lines.
            string message = "";
            if (txtName.Text == "")
            {
                message += languageTranslationService.TranslateString("Name requered") + " \n";
                isValid = false;
            }
            
            
            if (txtValue.Text == "" )
            {
                message +=languageTranslationService.TranslateString("Value requered") + " \n";
                isValid = false;
            }
            // The numeric check is skipped for an empty box, so only the required message appears.
            if (txtValue.Text != "" && !Validator.isNumaric(txtValue.Text))
            {
                message += languageTranslationService.TranslateString("Invalid Value")+"\n";
                isValid = false;
            }

            if (!isValid)
            {
                fireValidationMessage(message);
            }
            return isValid;
        }
        void fireValidationMessage(string message)
        {
            // Shows the collected text with a translated title, an OK button and an exclamation
            // icon.
            Xceed.Wpf.Toolkit.MessageBox.Show(message, languageTranslationService.TranslateString("Collection Center"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        void loadDefaultData()
        {
            // Only edit mode loads anything; in add mode both boxes keep their initial contents.
            if (editId != -1)
            {
                FFBSupplierCollectionCenterModel collCenter = SupplierService.GetFFBCollectionCenterDetailAsObj(editId);
                txtName.Text = collCenter.FFBCollectionCenterName;
                txtValue.Text = collCenter.FFBCollectionCenterValue.ToString();
            }
        }
        void setTranlations()
        {
            // Looks up lbl1 to lbl22 by name and skips any that do not exist; every element found
            // under one of those names must be a Label, or the cast throws.
            for (int i = 1; i <= 22; i++)
            {
                if (this.FindName("lbl" + i) != null)
                {
                    Label cust = (Label)this.FindName("lbl" + i);
                    cust.Content = languageTranslationService.TranslateString(cust.Content.ToString());
                }

            }
        }
    }
    
}
