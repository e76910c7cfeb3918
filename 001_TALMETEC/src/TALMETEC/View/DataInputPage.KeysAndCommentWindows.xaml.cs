/*
 * Handles key and button events for one part of the data input page. Three supplier grids catch
 * Delete in PreviewKeyDown, before the grid's own handling. If the stored user type is auditor,
 * the key is marked handled and a translated permission message appears. Otherwise each selected
 * saved row is deleted through a new SupplierService kept in the shared supplierService field.
 * Comment buttons open a ViewCommentsWindow for the current millAssessmentModel and one tab
 * constant, so that model must be set before they are clicked.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using Xceed.Wpf.Toolkit;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        #region EventMethods
        /// <summary>
        /// For an auditor, Delete shows the permission message and is marked handled so the grid
        /// keeps the row; other keys pass through.
        /// </summary>
        private void SupplierPlantationDataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The && short-circuits, so the user-type lookup runs only for Delete. If that
                // property is missing, ToString throws; the catch below then handles the key and
                // shows the exception text.
                if (e.Key == Key.Delete && Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
                {
                    e.Handled = true;
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("You do not have permission to delete"));
                }
                else
                {
                    // When the auditor test fails, nothing below marks the event handled. The
                    // grid's own Delete handling then runs after the database rows are removed.
                    if (sender is DataGrid)
                    {

                        if (e.Key == Key.Delete)
                        {
                            // Every selected row is deleted; the new-row placeholder is skipped.
                            foreach (var row in SupplierPlantationDataGrid.SelectedItems.OfType<SupplierPlantingDataVM>())
                            {
                                // A null or zero ID marks a row that was never saved, so it has no
                                // database row to remove.
                                if (row.PlantingDataID != null && row.PlantingDataID != 0)
                                {
                                    // A fresh service is created for each row and stored in the
                                    // shared field, replacing whatever instance it held before.
                                    supplierService = new SupplierService();
                                    supplierService.deletePlantingDataById(row.PlantingDataID);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                // Failures are written to the console and shown to the user; Delete is marked
                // handled so the grid keeps the rows.
                System.Console.WriteLine(es.Message);
                // For other keys the failure is only logged and the key continues as normal.
                if (e.Key == Key.Delete)
                {
                    e.Handled = true;
                    Xceed.Wpf.Toolkit.MessageBox.Show(es.Message);
                }
            }
        }
        /// <summary>
        /// Same flow as the planting grid, but for fertiliser source rows. Only rows whose
        /// FertiliserSourceID is set and non-zero reach the database.
        /// </summary>
        private void GridSupFertilizerSource_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Delete && Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
                {
                    e.Handled = true;
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("You do not have permission to delete"));
                }
                else
                {
                    if (sender is DataGrid)
                    {
                        // This handler follows the same order as the planting grid: user-type
                        // check, then key test, then each selected row.
                        if (e.Key == Key.Delete)
                        {
                            // OfType keeps only fertiliser source models. Any other item in
                            // SelectedItems, such as the placeholder, is dropped.
                            foreach (var row in GridSupFertilizerSource.SelectedItems.OfType<FFBSupplierFertiliserSourceModel>())
                            {
                                if (row.FertiliserSourceID != null && row.FertiliserSourceID != 0)
                                {
                                    supplierService = new SupplierService();
                                    supplierService.DeleteFFBFertilizer(row.FertiliserSourceID);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                System.Console.WriteLine(es.Message);
                if (e.Key == Key.Delete)
                {
                    e.Handled = true;
                    // If an exception stops the loop partway, earlier rows are already deleted in
                    // the database while later ones are not. Because the key is handled, the grid
                    // keeps every selected row.
                    Xceed.Wpf.Toolkit.MessageBox.Show(es.Message);
                }
            }
        }
        /// <summary>
        /// Field fuel rows take two service calls each, both given the whole row model rather than
        /// just its ID.
        /// </summary>
        private void GridSupFieldFuel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Delete && Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
                {
                    e.Handled = true;
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("You do not have permission to delete"));
                }
                else
                {
                    if (sender is DataGrid)
                    {
                        if (e.Key == Key.Delete)
                        {
                            foreach (var row in GridSupFieldFuel.SelectedItems.OfType<FFBSupplierFieldFuelModel>())
                            {
                                if (row.FieldFuelID != null && row.FieldFuelID != 0)
                                {
                                    supplierService = new SupplierService();
                                    // The two deletes run in this order for each row. If the first
                                    // throws, the second is skipped and no later selected row is
                                    // processed.
                                    supplierService.DeleteFieldFuel(row);
                                    supplierService.DeleteFieldFuelValue(row);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                System.Console.WriteLine(es.Message);
                if (e.Key == Key.Delete)
                {
                    e.Handled = true;
                    Xceed.Wpf.Toolkit.MessageBox.Show(es.Message);
                }
            }
        }
       
        private void btnViewAllComments_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Each click builds a new non-modal window, so repeated clicks open several windows side
        /// by side. The tab constant picks which tab's comments are shown for the current mill
        /// assessment.
        /// </summary>
        private void btnExtractionViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_EXTRACTION_TAB);
            popup.Show();
        }

        /// <summary>
        /// Same as the extraction button, using the PK crushing tab constant.
        /// </summary>
        private void btnPkCrushViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_PK_CRUSHING_TAB);
            popup.Show();
        }

        private void btnPksViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_PKS_TAB);
            popup.Show();
        }

        /// <summary>
        /// Same pattern, using the POME tab constant.
        /// </summary>
        private void btnPomeViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_POME_TAB);
            popup.Show();
        }

        /// <summary>
        /// Same pattern, using the electricity tab constant as spelled in Constants.
        /// </summary>
        private void btnElectricityViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_ELETRICITY_TAB);
            popup.Show();
        }

        private void btnMillFuelViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_MILL_FUEL_TAB);
            popup.Show();
        }

        private void btnEfbViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_EFB_TAB);
            popup.Show();

        }

        /// <summary>
        /// Same pattern, using the compost tab constant as spelled in Constants.
        /// </summary>
        private void btnCompostViewAllComments_Click(object sender, RoutedEventArgs e)
        {
            ViewCommentsWindow popup = new ViewCommentsWindow(millAssessmentModel.MillAssessmentID, Constants.MILL_CPOMPOST_TAB);
            popup.Show();
        }

        private void SupllierFertilizerInfoBtn_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the permission message above, this guidance text is not passed through
            // languageTranslationService. It is shown in English as written.
            string FertilizerInfoTxt = "If the user does not know the origin of the fertilisers and the estimated sea transport distance, the default will be 6000 km." + Environment.NewLine + Environment.NewLine +
                                           "A list of straight fertilisers is already provided. For compound/complex fertilisers, users need to first add them in the Default Values section for fertilisers." + Environment.NewLine + Environment.NewLine;


            // Show is non-modal, so the page stays usable while the info window is open.
            DefaultValInfoWindow popup = new DefaultValInfoWindow(FertilizerInfoTxt);
            popup.Show();
        }

        private void ffbSupplyGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        private void Page_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace is marked handled whenever it reaches the page's KeyDown handler. Handlers
            // higher up that ignore handled events never see it.
            if (e.Key == Key.Back)
            {
                e.Handled = true;
            }
        }
        #endregion



    }
}
