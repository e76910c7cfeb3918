/*
 * Lists the default and custom previous land-use change values for the selected mill, language and
 * assessment in a grid. The user can add, edit or delete a row, or read a row's reference. Add and
 * edit open AddEditPrevLucWindow, passing this window and the assessment. Delete asks for
 * confirmation, calls the service, then reloads the grid. Rows whose ID is 9 or less are treated
 * as fixed, so edit and delete refuse them with a message.
 */
using WELVIRIO.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View.Popups
{
    /// <summary>
    /// Interaction logic for PreviousLUCWindow.xaml
    /// </summary>
    public partial class PreviousLUCWindow : Window
    {
        private LanguageTranslationService languageTranslationService;
        private DefaultValuePreviousLUCService defaultValuePreviousLUCService;
        private AddEditPrevLucWindow addEditPrevLucWindow;
        private PrevLUCInfoWindow prevLUCInfoWindow;
        private MillAssessmentModel millAssessmentModel;


        public PreviousLUCWindow(MillAssessmentModel _millAssessmentModel)
        {
            InitializeComponent();
            this.millAssessmentModel = _millAssessmentModel;
            languageTranslationService = new LanguageTranslationService();
            defaultValuePreviousLUCService = new DefaultValuePreviousLUCService();
            loadGridData();
            txtBlk1.Text = languageTranslationService.TranslateString(txtBlk1.Text.ToString());
            GrdColSupPlm2.Header = languageTranslationService.TranslateString(GrdColSupPlm2.Header.ToString());
            GrdColSupPlm3.Header = languageTranslationService.TranslateString(GrdColSupPlm3.Header.ToString());
            GrdColSupPlm6.Header = languageTranslationService.TranslateString(GrdColSupPlm6.Header.ToString());
            GrdColSupPlm7.Header = languageTranslationService.TranslateString(GrdColSupPlm7.Header.ToString());
        }
        /// <summary>
        /// Public so that other code holding this window can reload it; it needs the selected mill
        /// ID and language code in Application.Current.Properties.
        /// </summary>
        public void loadGridData()
        {
            List<PreviousLucVM> previousLucVMList = new List<PreviousLucVM>();
            previousLucVMList = defaultValuePreviousLUCService.GetDefaultAndCustomValuePreviousLUCForUserAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            previousLucVMList = updateReferenceField(previousLucVMList);
            // Clearing ItemsSource first makes the grid drop its old rows before the new list is
            // bound.
            LUCGrid.ItemsSource = null;
            LUCGrid.ItemsSource = previousLucVMList;
        }
        private List<PreviousLucVM> updateReferenceField(List<PreviousLucVM> previousLucVMList)
        {
            foreach (PreviousLucVM pluc in previousLucVMList)
            {
                // Rows whose translated reference is null or empty fall back to the raw reference;
                // the list is changed in place and the same instance is returned.
                pluc.ReferenceTranslation = (pluc.ReferenceTranslation != null && pluc.ReferenceTranslation != "") ? pluc.ReferenceTranslation : pluc.reference;
            }
            return previousLucVMList;
        }

        private void BtnLUCAdd_Click(object sender, RoutedEventArgs e)
        {
            // An edit ID of -1 with a default ID of 0 opens the editor in add mode.
            addEditPrevLucWindow = new AddEditPrevLucWindow(this, millAssessmentModel, _editId: -1, _defaultId: 0);
            addEditPrevLucWindow.Show();
        }

        private void BtnInfo_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // The button's Tag carries the reference text to show; a null Tag throws here.
            prevLUCInfoWindow = new PrevLUCInfoWindow(btn.Tag.ToString());
            prevLUCInfoWindow.Show();
        }

        private void BtnLucGridEdit_Click(object sender, RoutedEventArgs e)
        {
            int editId = int.Parse(((Button)sender).Tag.ToString());
            // IDs up to 9 are refused: a Tag of "9" shows the message, while "10" opens the
            // editor.
            if (editId <= 9)
            {
                System.Windows.MessageBox.Show(languageTranslationService.TranslateString("this value is not editable"));
                return;
            }
            addEditPrevLucWindow = new AddEditPrevLucWindow(this, millAssessmentModel, _editId: editId, _defaultId: 0);
            addEditPrevLucWindow.Show();
        }


        private void BtnLucGridDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int deleteId = int.Parse(((Button)sender).Tag.ToString());
                if (deleteId <= 9) {
                    System.Windows.MessageBox.Show(languageTranslationService.TranslateString("this record cannot be deleted"));
                    return;
                }
                if (MessageBox.Show(languageTranslationService.TranslateString("DO you want to delete this record?"),
                  languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // The user role constant is passed along with the row ID, and the grid is
                    // reloaded only after the service call returns.
                    defaultValuePreviousLUCService.DeleteDefaultValuePreviousLUC(deleteId, Constants.USER_ROLE);
                    MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully"));
                    loadGridData();

                }
            }
            catch (Exception ex)
            {
                // Failures from parsing, from the service and from the reload all end up here; the
                // message text is appended before translation.
                MessageBox.Show(languageTranslationService.TranslateString("There was an error occured " + ex.Message));
            }
        }
    }
}
