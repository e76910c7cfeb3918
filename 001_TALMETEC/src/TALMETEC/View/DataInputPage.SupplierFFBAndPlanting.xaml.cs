/*
 * Drives the supplier part of a data input page. It loads the selected supplier's FFB data, oil
 * mill and collection center lists, third-party outgrower settings, planting data and fertiliser
 * sources into controls, and writes edits back through SupplierService and related services.
 * Shared state lives in Application.Current.Properties: loadSupplierFFBData stores the supplier
 * list ID and supplier type there, and the later tab handlers read them back, so it must run
 * before those tabs are used. Tab selection handlers create fresh services and load their grids,
 * while save and delete handlers write through the services and then reload from them. A
 * spreadsheet upload replaces the planting grid's rows and goes through the same validate-and-save
 * path as a manual save, and the outgrower "complete dataset" flag decides, through
 * supplierTabsShowHide, whether the later supplier tabs are shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarveLin.Data.DataService;
using WELVIRIO;
using WELVIRIO.Helpers;
using WELVIRIO.Constants;
using GarveLin.Data.DataModel;
using TALMETEC.View.Popups;
using Xceed.Wpf.Toolkit;
using System.IO;
using System.Data.OleDb;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using Microsoft.Win32;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        #region SUPPLIER_RELATED_CODE...START
        /// <summary>
        /// Fills the supplier FFB tab and stores the crop production it computes. Nothing happens
        /// when no supplier is selected; otherwise both the selected supplier ID and the selected
        /// mill ID must be present and parse as integers, or int.Parse throws. The supplier list ID
        /// and type it writes into the application properties are the keys the other handlers on
        /// this page read, so it runs before them and again after each oil mill or collection
        /// center delete.
        /// </summary>
        public void loadSupplierFFBData()
        {
            if (Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIERID] != null)
            {
                supplierService = new SupplierService();
                SupplierModel supplierModel = supplierService.GetDataSupplierByIDAsObject(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIERID].ToString()),int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                // Later handlers (grids, deletes, planting data, saves) key on this list ID rather
                // than on the supplier ID.
                Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID] = supplierModel.SupplierListID;
                // supplierthirdPartyTabDataLoader compares this type with 3 to decide whether the
                // outgrower controls are enabled.
                Application.Current.Properties[Constants.APP_PROPERTY_SUPPLIER_TYPE_ID] = supplierModel.Type;
                supplierService.GetFFBCropProduction(supplierModel.SupplierListID);
                List<FFBSupplierOilMillModel> suppFFBOilMillModelList = supplierService.GetFFBOilMillListAsList(supplierModel.SupplierListID);
                List<FFBSupplierCollectionCenterModel> suppFFBCollectionCenterModelList = supplierService.GetFFBCollectionCenterListAsList(supplierModel.SupplierListID);
                // list loading
                if (supplierModel.CompleteDatasetForOutgrower == 0)
                {
                    supplierTabsShowHide(false); // don't show tabs when radio buttons are not false
                }
                else {
                    supplierTabsShowHide(true);  // show tabs on radio buttons are false
                }
                // The same two lists are bound here and passed to the production formula below, so
                // the grids and the computed total come from one read.
                SupplierPalmOilMillGrid.ItemsSource = suppFFBOilMillModelList;
                SupplierCollectionCenterGrid.ItemsSource = suppFFBCollectionCenterModelList;

                // calculations 
                txtBxSupEstateName.Text = supplierModel.SupplierName;
                txtBxSupCompName.Text = supplierModel.CompanyName;
                txtBxSupGroupName.Text = supplierModel.GroupName;
                // Supply is shown as stored; production is computed from it together with the oil
                // mill and collection center rows and rounded to two decimals, so 1234.5678 shows
                // as 1234.57.
                txtBxSupFFBSupply.Text = supplierModel.SupplierProduction.ToString();
                // The value saved below is read back from this textbox with
                // Converters.getDoubleValue, so the stored crop production is the rounded figure
                // the user sees, not the unrounded formula result.
                txtBxSupFFBProduction.Text = Math.Round(fFBSupplierFormula.totalFFBSupplierProduction(supplierModel.SupplierProduction, suppFFBOilMillModelList, suppFFBCollectionCenterModelList), 2).ToString();
                // Calculation ending 
                supplierService.UpdateFFBCropProduction(new FFBSupplierCropProductionModel()
                {
                    SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()),
                    AssessmentID = assessmentID,
                    FFBCropProduction = Converters.getDoubleValue(txtBxSupFFBProduction)
                });

            }
        }
        /// <summary>
        /// Opens the oil mill form for the row whose button was clicked; the button Tag carries
        /// that row's ID as text and must parse as an int. The form receives this page and the
        /// current assessment ID.
        /// </summary>
        private void BtnSupplierOilMillGridEdit_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            palmOilMillFormWindow = new PalmOilMillFormWindow(this, int.Parse(btn.Tag.ToString()), assessmentID);
            palmOilMillFormWindow.Show();
        }

        /// <summary>
        /// Deletes an oil mill row after a Yes/No confirmation, then rebinds the grid and reruns
        /// loadSupplierFFBData so the production total reflects the removed row and is stored
        /// again. Any exception, including a Tag that does not parse, is shown in a message box and
        /// nothing is refreshed.
        /// </summary>
        private void BtnSupplierOilMillGridDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int supplierOilMillID = int.Parse(((Button)sender).Tag.ToString());
                if (Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Do you want to delete this record?"), languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    supplierService.DeleteFFBOilMill(supplierOilMillID);
                    supplierService.DeleteFFBOilMillValue(supplierOilMillID); // its important that this methods gets called after DeleteFFBOilMill
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully"));
                    // Setting ItemsSource to null before assigning the new list makes the grid
                    // drop its current rows and rebuild from the fresh list.
                    SupplierPalmOilMillGrid.ItemsSource = null;
                    SupplierPalmOilMillGrid.ItemsSource = supplierService.GetFFBOilMillListAsList(
                           int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    // This rebinds both grids again and recomputes and saves the FFB production,
                    // so the production textbox and stored crop production follow the deletion.
                    loadSupplierFFBData();
                }
            }
            catch (Exception excp)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(excp.Message);
            }

        }

        /// <summary>
        /// Opens the oil mill form for a new entry: -1 is passed where the edit handler passes an
        /// existing row ID.
        /// </summary>
        private void BtnOilMillAdd_Click(object sender, RoutedEventArgs e)
        {
            palmOilMillFormWindow = new PalmOilMillFormWindow(this, -1, assessmentID);
            palmOilMillFormWindow.Show();
        }

        /// <summary>
        /// Collection center counterpart of the oil mill edit; the row ID comes from the clicked
        /// button's Tag and must parse as an int.
        /// </summary>
        private void BtnSupplierCollectionCenterGridEdit_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            collectionCenterFormWindow = new CollectionCenterFormWindow(this, int.Parse(btn.Tag.ToString()), assessmentID);
            collectionCenterFormWindow.Show();
        }

        /// <summary>
        /// Collection center counterpart of the oil mill delete: confirm, delete the record and
        /// then its values, rebind the grid, and rerun loadSupplierFFBData so the production total
        /// is recomputed and stored.
        /// </summary>
        private void BtnSupplierCollectionCenterGridDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int supplierCollectionCenterID = int.Parse(((Button)sender).Tag.ToString());
                if (Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Do you want to delete this record?"), languageTranslationService.TranslateString("Delete"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    supplierService.DeleteFFBCollectionCenter(supplierCollectionCenterID);
                    supplierService.DeleteFFBCollectionCenterValue(supplierCollectionCenterID); // its important that this methods gets called after DeleteFFBCollectionCenter
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was deleted successfully"));
                    SupplierCollectionCenterGrid.ItemsSource = supplierService.GetFFBCollectionCenterListAsList(
                            int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    loadSupplierFFBData();
                }
            }
            catch (Exception excp)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(excp.Message);
            }
        }

        /// <summary>
        /// -1 in place of a row ID opens the collection center form for a new entry.
        /// </summary>
        private void BtnSupplierCollectionCenterAdd_Click(object sender, RoutedEventArgs e)
        {
            collectionCenterFormWindow = new CollectionCenterFormWindow(this, -1, assessmentID);
            collectionCenterFormWindow.Show();
        }

        /// <summary>
        /// Loads the third-party tab first and only then applies the auditor restrictions; the
        /// loader re-enables radio1, radio2 and the save button for type 3 suppliers, so reversing
        /// the order would undo the auditor lock on the radios.
        /// </summary>
        private void tbItmS2_Selected(object sender, RoutedEventArgs e)
        {
            supplierthirdPartyTabDataLoader();
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                Btn3rdPartySave.Visibility = Visibility.Hidden;
                radio1.IsEnabled = false;
                radio2.IsEnabled = false;
            }
        }
        /// <summary>
        /// Sets up the outgrower controls from the stored supplier type. Only type 3 gets enabled
        /// radios and a loaded record; for every other type the radios, save button and both text
        /// fields are disabled and their contents are left as they were.
        /// </summary>
        private void supplierthirdPartyTabDataLoader()
        {
            supplierService = new SupplierService();
            // Needs the supplier type stored by loadSupplierFFBData; if that property is missing,
            // ToString throws.
            if (int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SUPPLIER_TYPE_ID].ToString()) == 3)
            {
                radio1.IsEnabled = true;
                radio2.IsEnabled = true;
                Btn3rdPartySave.IsEnabled = true;
                // Precondition: the service returns at least one row for this supplier list and
                // assessment, since Rows[0] is read without a check.
                DataTable custInfo = supplierService.GetOutgrowerSupplierDetail(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), assessmentID);
                // A value of "1" or an empty cell both count as complete: radio1 is checked and
                // the estimate and source fields are blanked. Any other value, such as "0", checks
                // radio2 and shows the stored tCO2e per tonne FFB and data source.
                if (custInfo.Rows[0]["CompleteDatasetForOutgrower"].ToString() == "1" || custInfo.Rows[0]["CompleteDatasetForOutgrower"].ToString() == "") // if data is empty either put radio value in true.
                {
                    txtSupEstimatedtCO2.Text = "";
                    txtSupDataSource.Text = "";
                    radio1.IsChecked = true;
                }
                else
                {
                    radio2.IsChecked = true;
                    txtSupEstimatedtCO2.Text = custInfo.Rows[0]["TotaltCO2etFFB"].ToString();
                    txtSupDataSource.Text = custInfo.Rows[0]["DataSource"].ToString();
                }
                // Setting IsChecked raises Checked only when the value actually changes, so this
                // explicit call makes the fields and tabs match the radio even when it was already
                // checked.
                thirdPartySupplierRadioChanged();
            }
            else
            {
                radio1.IsEnabled = false;
                radio2.IsEnabled = false;
                Btn3rdPartySave.IsEnabled = false;
                txtSupEstimatedtCO2.IsEnabled = false;
                txtSupDataSource.IsEnabled = false;

            }
        }

        /// <summary>
        /// Writes the outgrower choice for the selected supplier list. Complete (radio1) stores
        /// flag 1 with zero estimates and an empty source; otherwise it stores flag 0 with the
        /// typed estimate and source. An empty or non-numeric estimate makes double.Parse throw
        /// before the update is called, and the catch reports that the record was not saved.
        /// </summary>
        private void Btn3rdPartySave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SupplierModel obajModel = new SupplierModel();
                obajModel.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                if (radio1.IsChecked == true)
                {
                    obajModel.CompleteDatasetForOutgrower = 1;
                    obajModel.TotaltCO2eHa = 0;
                    obajModel.TotaltCO2etFFB = 0;
                    obajModel.DataSource = "";
                }
                else
                {
                    obajModel.CompleteDatasetForOutgrower = 0;
                    obajModel.TotaltCO2etFFB = double.Parse(txtSupEstimatedtCO2.Text);
                    obajModel.DataSource = txtSupDataSource.Text;
                }
                supplierService.UpdateOutgrowerSupplier(obajModel);
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
            }
            catch (Exception excp)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString(
                    "Record was not saved successfully as an error occured " + excp.Message));
            }
        }
        /// <summary>
        /// Applies the current radio state: complete disables the estimate and source fields and
        /// shows the extra tabs, incomplete enables them and hides the tabs. With neither radio
        /// checked nothing changes.
        /// </summary>
        private void thirdPartySupplierRadioChanged()
        {
            if (radio1.IsChecked == true) // it means complete
            {
                txtSupEstimatedtCO2.IsEnabled = false;
                txtSupDataSource.IsEnabled = false;
                supplierTabsShowHide(true); // when supplier complete then show all the tabs
            }
            else if (radio2.IsChecked == true)// it means incomplete
            {
                txtSupEstimatedtCO2.IsEnabled = true;
                txtSupDataSource.IsEnabled = true;
                supplierTabsShowHide(false); // hide the tabs when suppliers are incomplete
            }
        }
        /// <summary>
        /// Adds or removes tabs tbItmS3 through tbItmS8 on MySupplierTabCtr. The work is queued
        /// with Dispatcher.BeginInvoke, so it runs later on the UI thread and the caller returns
        /// before the tabs change.
        /// </summary>
        private void supplierTabsShowHide(bool show)
        {
            try
            {
                this.Dispatcher.BeginInvoke(new Action(delegate
                {
                    if (show)
                    {
                        // tbItmS3 having no parent marks the group as removed, so a second show in
                        // a row adds nothing.
                        if (tbItmS3.Parent == null)
                        {
                          // tbItmS9 is taken out and appended again after the others so it stays
                          // the last tab.
                          MySupplierTabCtr.Items.Remove(tbItmS9); // Removing Notes tab 
                          MySupplierTabCtr.Items.Add(tbItmS3);
                          MySupplierTabCtr.Items.Add(tbItmS4);
                          MySupplierTabCtr.Items.Add(tbItmS5);
                          MySupplierTabCtr.Items.Add(tbItmS6);
                          MySupplierTabCtr.Items.Add(tbItmS7);
                          MySupplierTabCtr.Items.Add(tbItmS8);
                          MySupplierTabCtr.Items.Add(tbItmS9); // Re-Add Notes tab
                        }
                    }
                    else
                    {
                        // Hiding leaves tbItmS9 in place; only tbItmS3 to tbItmS8 are removed.
                        MySupplierTabCtr.Items.Remove(tbItmS3);
                        MySupplierTabCtr.Items.Remove(tbItmS4);
                        MySupplierTabCtr.Items.Remove(tbItmS5);
                        MySupplierTabCtr.Items.Remove(tbItmS6);
                        MySupplierTabCtr.Items.Remove(tbItmS7);
                        MySupplierTabCtr.Items.Remove(tbItmS8);
                    }
                }));
            }
            catch (Exception e)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show("There was some error occurered, Please restart the application");
                NavigationService.GetNavigationService(this).Navigate(new MillPage(_mainWindow));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Both radios route to the same handler, which reads the state of both buttons.
        /// </summary>
        private void radio1_Checked(object sender, RoutedEventArgs e)
        {
            thirdPartySupplierRadioChanged();
        }

        private void radio2_Checked(object sender, RoutedEventArgs e)
        {
            thirdPartySupplierRadioChanged();
        }

        private void SupplierPlantationDataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {

        }

        private void SupplierPlantationDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {

        }

        // This method updates datagrid's Gross Ha column
        private void updateSupplierPlantingDataTotalColumn()
        {
            // Expects the grid's ItemsSource to be a List<SupplierPlantingDataVM>, as set by the
            // load and upload paths.
            List<SupplierPlantingDataVM> supPlantingDataList = SupplierPlantationDataGrid.ItemsSource as List<SupplierPlantingDataVM>;
            foreach (var model in supPlantingDataList)
            {
                // Gross area is the sum of the three parts, for example 2 + 10 + 1.5 = 13.5 ha.
                model.GrossHa = model.OtherLU + model.PlantedArea + model.ConservationHa;
            }
            // Rebinding through null makes the grid redraw its rows with the updated GrossHa
            // values.
            SupplierPlantationDataGrid.ItemsSource = null;
            SupplierPlantationDataGrid.ItemsSource = supPlantingDataList;
        }

        // This method downloads the supplier planting data template
        private void BtnPlantingDataTemplateDownload_Click(object sender, RoutedEventArgs e)
        {
            // Writes a built-in template to the path the user picks; the content is chosen by the
            // file's extension, with "xls" getting the older-format template and "xlsx" the newer
            // one.
            try
            {
                System.Windows.Forms.SaveFileDialog sdl = new System.Windows.Forms.SaveFileDialog();
                sdl.DefaultExt = ".xlsx"; // Default file extension   
                sdl.FileName = "Template_Planting_Data_Statement";
                sdl.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx|Microsoft Excel 2003(*.xls)|*.xls";
                System.Windows.Forms.DialogResult result = sdl.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string path = sdl.FileName;
                    // Splitting on '.' and taking the last piece gives the extension, so
                    // "plan.v2.xlsx" yields "xlsx". The comparisons below are exact and
                    // case-sensitive.
                    string[] splitIfExtension = path.Split('.');
                    string extension = splitIfExtension[splitIfExtension.Length - 1];
                    byte[] bytes = null;
                    if (extension == "xls")
                    {
                        bytes = AppResource.Template_Planting_Data_Statement;
                    }
                    else if (extension == "xlsx")
                    {
                        bytes = AppResource.Template_Planting_Data_Statement_XLSX;
                    }
                    // Any other extension leaves bytes null, so the write throws and the catch
                    // shows the failure message.
                    using (FileStream fs = File.Create(path))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("File Downloaded"));
                }
            }
            catch (Exception excp)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("File Download failed " + excp.Message));
            }
        }

        /// <summary>
        /// Prepares the planting data tab each time it is selected: auditors get the save and
        /// upload buttons hidden, the comment and other-land-use fields read-only and no row
        /// deletion. Fresh service instances are created here and used by the load, save and upload
        /// methods that follow.
        /// </summary>
        private void tbItmS3_Selected(object sender, RoutedEventArgs e)
        {
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupplierPlantingDataSave.Visibility = Visibility.Hidden;
                BtnSupPlnDataUpload.Visibility = Visibility.Hidden;
                txtSupplierPlantationDataOtherLandUse.IsReadOnly = true;
                txtSupplierPlantationDataUserComment.IsReadOnly = true;
                SupplierPlantationDataGrid.CanUserDeleteRows = false;
            }
            defaultValuePreviousLUCService = new DefaultValuePreviousLUCService();
            supplierService = new SupplierService();
            assessmentService = new AssessmentService();
            // Runs on every selection of this tab, before the grid is loaded.
            supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
            txtCropCycleYear.Text = Constants.APP_CROP_CYCLE_YEAR.ToString();
            loadSupplierPlantingDataGridData();
        }

        /// <summary>
        /// Reloads the planting grid from the service for the selected supplier list and assessment
        /// year, and rebuilds the choice lists for two of its columns. The other-land-use field is
        /// first set to 5.5; when rows come back, the totals step replaces it and the comment with
        /// the values from the first qualifying row.
        /// </summary>
        private void loadSupplierPlantingDataGridData()
        {
            // Set Other Land Use Value is set with default value 5.5
            txtSupplierPlantationDataOtherLandUse.Text = "5.5";

            // loads previous lcu data as combobox datasource
            DataTable previousLUCDataTable = defaultValuePreviousLUCService.GetDefaultAndCustomValuePreviousLUCForUser
                (int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), (Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString()), millAssessmentModel.MillAssessmentID);

            // Gets data from background support table different supplier statement need to be different table
            DataTable supPlantingDataTable = supplierService.GetPlantingDataList(
                int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));

            // Column 0 of each previous-LUC row becomes the key and column 1 the text.
            // SortedList.Add throws on a duplicate key, so the IDs must be unique, and the list is
            // ordered by key.
            SortedList<long, string> prevLUCRecords = new SortedList<long, string>();
            for (int i = 0; i < previousLUCDataTable.Rows.Count; i++)
            {
                prevLUCRecords.Add(long.Parse(previousLUCDataTable.Rows[i][0].ToString()), previousLUCDataTable.Rows[i][1].ToString());
            }
            // The column binds its cell value to Key and shows Value, so the row stores the ID and
            // the user sees the name.
            GrdColSupPln7.ItemsSource = prevLUCRecords;
            GrdColSupPln7.SelectedValuePath = "Key";
            GrdColSupPln7.DisplayMemberPath = "Value";

            // Populate Forest% combobox datasource
            SortedList<int, string> forestperType = new SortedList<int, string>();
            // Keys 0 to 2 are what the row stores; the text is only what the drop-down displays.
            forestperType.Add(0, "N/A");
            forestperType.Add(1, "Forested");
            forestperType.Add(2, "Non-Forested");
            GrdColSupPln4.ItemsSource = forestperType;
            GrdColSupPln4.SelectedValuePath = "Key";
            GrdColSupPln4.DisplayMemberPath = "Value";
            List<SupplierPlantingDataVM> supplierPlantingDataList = PlantingDataMapper.Convert(supPlantingDataTable);
            SupplierPlantationDataGrid.ItemsSource = null;
            SupplierPlantationDataGrid.ItemsSource = supplierPlantingDataList;
            // With no rows, the totals boxes keep whatever they showed before and the
            // other-land-use field stays at 5.5.
            if (supplierPlantingDataList.Count > 0)
            {
                udateSupplierPlantingDataTotals();
            }
        }
        /// <summary>
        /// Sums the area columns over the rows that are non-null and pass
        /// Converters.tryParsePlantingModel, shows the four totals, then recomputes each row's
        /// GrossHa. The first qualifying row also supplies the user comment and other-land-use
        /// percentage shown above the grid; flag turns false after it so later rows don't overwrite
        /// them.
        /// </summary>
        private void udateSupplierPlantingDataTotals()
        {
            SupplierPlantingDataTotalsVM totals = new SupplierPlantingDataTotalsVM();
            bool flag = true;
            foreach (object obj in SupplierPlantationDataGrid.ItemsSource)
            {
                if (obj != null && Converters.tryParsePlantingModel(obj))
                {
                    SupplierPlantingDataVM lineItem = (SupplierPlantingDataVM)obj;
                    // The total area adds GrossHa as stored on each row; the per-row recompute
                    // runs only after the totals are written.
                    totals.GrossHa += lineItem.GrossHa;
                    totals.OtherHa += lineItem.OtherLU;
                    totals.PlantedHa += lineItem.PlantedArea;
                    totals.ConservationHa += lineItem.ConservationHa;
                    if (flag)
                    {
                        txtSupplierPlantationDataUserComment.Text = lineItem.UserComment;
                        txtSupplierPlantationDataOtherLandUse.Text = lineItem.pOfOtherLand.ToString();
                    }
                    flag = false;
                }
            }
            txtSupPlnDataConservationArea.Text = totals.ConservationHa.ToString();
            txtSupPlnDataOther.Text = totals.OtherHa.ToString();
            txtSupPlnDataPlantedArea.Text = totals.PlantedHa.ToString();
            txtSupPlnDataTotalArea.Text = totals.GrossHa.ToString();
            // Rebinds the grid with each row's GrossHa set to OtherLU + PlantedArea +
            // ConservationHa.
            updateSupplierPlantingDataTotalColumn();

        }

        // This below method saves the planting data datagrid
        private void BtnSupplierPlantingDataSave_Click(object sender, RoutedEventArgs e)
        {
            saveFfbPlantingData();
        }

        // Saves supplier statement
        private void saveFfbPlantingData()
        {
            // Replaces the stored planting rows for the selected supplier list with the qualifying
            // rows currently in the grid, then reloads the grid from the service. Nothing is
            // deleted or written when validation fails, and any exception is reported as a failed
            // save.
            try
            {
                if (validateSupplierPlantingDataGridForm())
                {
                    millService = new MillService();
                    // The mill is looked up by the current user ID and supplies PalmGHGOption for
                    // the previous land use rule below.
                    MillModel mill = millService.GetSelectedMill(Converters.getIntValue(Application.Current.Properties[Constants.APP_PROPERTY_USERID]));
                    // All existing rows for the list are removed first and each grid row is
                    // inserted again, so rows deleted in the grid disappear from storage.
                    supplierService.DeletePlantingData(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    foreach (object obj in SupplierPlantationDataGrid.Items)
                    {
                        if (obj != null && Converters.tryParsePlantingModel(obj))
                        {
                            SupplierPlantingDataVM plantingDataVM = (SupplierPlantingDataVM)obj;
                            FFBSupplierPlantingDataModel plantingDataModel = new FFBSupplierPlantingDataModel();
                            // Each new ID is one more than the current maximum, read again after
                            // every insert, so IDs rise by one per row; for example 40, 41, 42
                            // when the maximum was 39.
                            plantingDataModel.PlantingDataID = supplierService.GetMaxPlantingDataID() + 1;
                            plantingDataModel.SupplierListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                            plantingDataModel.FieldID = plantingDataVM.FieldID.ToString();
                            plantingDataModel.GrossHa = plantingDataVM.GrossHa;
                            plantingDataModel.ConservationHa = plantingDataVM.ConservationHa;
                            plantingDataModel.ConservationType = plantingDataVM.ConservationType;
                            plantingDataModel.OtherLU = plantingDataVM.OtherLU;
                            plantingDataModel.PlantedArea = plantingDataVM.PlantedArea;
                            plantingDataModel.YearPlanted = plantingDataVM.YearPlanted;
                            plantingDataModel.PeatPercentage = plantingDataVM.pPeat;

                            // Rows planted in 2005 or earlier get PreviousLU 8 unless the mill's
                            // PalmGHGOption is 1. For example, a 2003 row under option 2 stores 8,
                            // while a 2010 row, or any row under option 1, stores the user's
                            // selected LUC; the user's choice is kept in UserSelectedLUC either
                            // way.
                            if (plantingDataModel.YearPlanted <= 2005 && mill.PalmGHGOption != 1)
                            {                                
                                plantingDataModel.PreviousLU = 8;
                            }
                            else
                            {                               
                                plantingDataModel.PreviousLU = plantingDataVM.UserSelectedLUC;
                            }

                            plantingDataModel.UserSelectedLUC = plantingDataVM.UserSelectedLUC;
                            plantingDataModel.MineralPercentage = plantingDataVM.pMineral;
                            plantingDataModel.PeatDefaultValue = 1;
                            supplierService.InsertPlantingData(plantingDataModel);
                            // The comment and other-land-use value are written once per saved row,
                            // always with the same values. An empty field falls back to 5.5 and
                            // the box is filled with it, and when the grid has no qualifying rows
                            // they are not written at all.
                            double parOtherLandUseProj = 0;
                            if (txtSupplierPlantationDataOtherLandUse.Text == null || txtSupplierPlantationDataOtherLandUse.Text == "")
                            {
                                txtSupplierPlantationDataOtherLandUse.Text = "5.5";
                                parOtherLandUseProj = 5.5;
                            }
                            else
                            {
                                // A non-numeric value throws here, and the catch reports the save
                                // as failed.
                                parOtherLandUseProj = double.Parse(txtSupplierPlantationDataOtherLandUse.Text.ToString());
                            }
                            supplierService.UpdateUserComment(plantingDataModel.SupplierListID, txtSupplierPlantationDataUserComment.Text, parOtherLandUseProj);
                        }
                    }
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                    // Reloading shows what the service stored, including the new IDs and the
                    // recomputed totals.
                    loadSupplierPlantingDataGridData();
                }
            }
            catch (Exception ex)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error " + ex.Message));
            }

        }
        /// <summary>
        /// Checks every qualifying row and collects one message per broken rule, showing them
        /// together in one box. Mineral and peat percentages must add to exactly 100, so 60 and 40
        /// pass while 60 and 30 fail. The planted year must lie between the assessment year minus
        /// 100 and the current calendar year: with assessment year 2010, 1910 passes, 1909 fails,
        /// and any year after the current one fails.
        /// </summary>
        private bool validateSupplierPlantingDataGridForm()
        {
            String errorMessage = "";
            bool validateDataFlag = true;
            // The assessment year comes from the service by assessment ID and selected mill, and
            // sets the lower bound for planted years.
            int AssessmentYear = assessmentService.GetAssesmentYearById (assessmentID,int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
            foreach (object obj in SupplierPlantationDataGrid.Items)
            {
                if (obj != null && Converters.tryParsePlantingModel(obj))
                {
                    SupplierPlantingDataVM lineItem = (SupplierPlantingDataVM)obj;
                    if (lineItem.pMineral + lineItem.pPeat != 100)
                    {
                        validateDataFlag = false;
                        errorMessage += languageTranslationService.TranslateString("Sum of % Mineral and % Peat must be 100%" + Environment.NewLine);
                    }
                    if (lineItem.YearPlanted > DateTime.Now.Year || lineItem.YearPlanted < AssessmentYear - 100)
                    {
                        validateDataFlag = false;
                        errorMessage += lineItem.YearPlanted + " " + languageTranslationService.TranslateString(" is not an available option for planted year" + Environment.NewLine);
                    }
                }
            }
            if (!validateDataFlag)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(errorMessage);
            }
            return validateDataFlag;
        }

        /// <summary>
        /// Opens the conservation type window without passing any page or row context.
        /// </summary>
        private void BtnSupPlnDataConservationType_Click(object sender, RoutedEventArgs e)
        {
            supplierPlantationDataConservationTypeWindow = new SupplierPlantationDataConservationTypeWindow();
            supplierPlantationDataConservationTypeWindow.Show();
        }

        /// <summary>
        /// The window receives the current mill assessment model.
        /// </summary>
        private void BtnPrevLUCChange_Click(object sender, RoutedEventArgs e)
        {
            previousLUCWindow = new PreviousLUCWindow(millAssessmentModel);
            previousLUCWindow.Show();
        }

        /// <summary>
        /// Imports planting rows from a spreadsheet the user chooses and, if they pass validation,
        /// saves them through saveFfbPlantingData. Otherwise the validation messages are shown and
        /// the grid is reloaded from storage, dropping the imported rows. The previous-LUC table is
        /// read first and passed to the mapper together with the sheet's rows.
        /// </summary>
        private void BtnSupPlnDataUpload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTable previousLUCDataTable = defaultValuePreviousLUCService.GetDefaultAndCustomValuePreviousLUCForUser
                    (int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                    (Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString()), millAssessmentModel.MillAssessmentID);
                System.Windows.Forms.OpenFileDialog odl = new System.Windows.Forms.OpenFileDialog();
                odl.DefaultExt = ".xlsx"; // Default file extension   
                odl.FileName = "";
                odl.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx|Microsoft Excel 2003(*.xls)|*.xls";
                if (odl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string path = (odl).FileName;
                    var splitIfExtension = path.Split('.');
                    string extension = splitIfExtension[splitIfExtension.Length - 1];
                    // Colection object excel
                    string connectionString = "";
                    string yourConnectionString = "";

                    DataTable contentTable = new DataTable();
                    // The extension picks the OLE DB provider and the Extended Properties format:
                    // "xls" uses the Jet 4.0 provider, "xlsx" the ACE 12.0 provider.
                    if (extension == "xls")
                    {
                        connectionString = "Microsoft.Jet.OLEDB.4.0";
                        yourConnectionString = "Excel 8.0";
                    }
                    else if (extension == "xlsx")
                    {
                        connectionString = "Microsoft.ACE.OLEDB.12.0";
                        yourConnectionString = "Excel 12.0 Xml";
                    }
                    OleDbConnectionStringBuilder connBuilder = new OleDbConnectionStringBuilder();
                    connBuilder.Provider = connectionString;
                    connBuilder.DataSource = path;
                    // HDR=Yes treats the first sheet row as column names, and IMEX=1 reads
                    // mixed-type columns as text.
                    connBuilder["Extended Properties"] = yourConnectionString + ";HDR=Yes;IMEX=1";
                    OleDbConnection conn = new OleDbConnection(connBuilder.ConnectionString);

                    // The workbook must contain a sheet with exactly this name; the query
                    // addresses it with the trailing $ that OLE DB uses for worksheet names.
                    string sheet1 = "Planting Data Statement";

                    OleDbDataAdapter da = new OleDbDataAdapter("Select * from [" + sheet1 + "$] ", conn);
                    // Fill opens and closes the connection itself when it is closed, so conn is
                    // never opened explicitly.
                    da.Fill(contentTable);

                    List<SupplierPlantingDataVM> supPlantData = PlantingDataMapper.Convert(contentTable, previousLUCDataTable);
                    SupplierPlantationDataGrid.ItemsSource = supPlantData;

                    // saveFfbPlantingData validates again; with valid rows that check shows
                    // nothing, so the user sees only the save result.
                    if (validateSupplierPlantingDataGridForm())
                    {
                        saveFfbPlantingData();
                    }
                    else
                    {
                        // The failed validation has already shown its messages; reloading replaces
                        // the imported rows with the stored ones.
                        loadSupplierPlantingDataGridData();
                    }
                }
            }
            catch (Exception excp)
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Something went wrong ") + excp.Message);
            }

        }
        #endregion SUPPLIER_RELATED_CODE...CLOSE

        #region FERTILISER_RELATED_CODE...START
        /// <summary>
        /// Prepares the fertiliser tab on selection. Auditors lose the save and upload buttons and
        /// row adding in both the fertiliser source and field fuel grids, and the listed columns
        /// are made read-only. Fresh services are then created and the source grid is loaded.
        /// </summary>
        private void tbItmS4_Selected(object sender, RoutedEventArgs e)
        {
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupFetSrcSave.Visibility = Visibility.Hidden;
                BtnSupFertDataUpload.Visibility = Visibility.Hidden;
                GridSupFertilizerSource.CanUserAddRows = false;
                GrdColSupFert1.IsReadOnly = true;
                GrdColSupFert2.IsReadOnly = true;
                GrdColSupFert3.IsReadOnly = true;
                GrdColSupFert4.IsReadOnly = true;
                GrdColSupFert5.IsReadOnly = true;
                GrdColSupFert7.IsReadOnly = true;
                GrdColSupFert6.IsReadOnly = true;
                GridSupFieldFuel.CanUserAddRows = false;
                GrdColSupFieldFuel1.IsReadOnly = true;
                GrdColSupFieldFuel3.IsReadOnly = true;
            }
            supplierService = new SupplierService();
            defaultValueFertiliserService = new DefaultValueFertiliserService();
            loadSupplierFertilizerSourceData();
        }

        /// <summary>
        /// Binds the fertiliser source rows for the selected mill and supplier list, with a
        /// drop-down column listing fertilisers by ID and short name.
        /// </summary>
        private void loadSupplierFertilizerSourceData()
        {
            List<FFBSupplierFertiliserSourceModel> suppFFBFertilizerSourceModelList = supplierService.GetFertiliserSourceAsList(
                int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
            supplierService.GetFertiliserConsumptionAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), 1);
            DataTable Fertilizersourcelist = defaultValueFertiliserService.GetFertiliserListForComboBox();
            SortedList<decimal, string> FertilizersourceList = new SortedList<decimal, string>();
            FertilizersourceList.Clear();
            // Each ID is parsed as decimal and used as a SortedList key; a duplicate ID throws on
            // Add and a non-numeric one throws on parse, either of which stops the grid from
            // loading.
            foreach (DataRow row in Fertilizersourcelist.Rows)
            {
                FertilizersourceList.Add(decimal.Parse(row["ID"].ToString()), row["ShortName"].ToString());
            }
            // Rows store the ID (Key) and the column shows the short name (Value).
            GrdColSupFert7.ItemsSource = FertilizersourceList;
            GrdColSupFert7.SelectedValuePath = "Key";
            GrdColSupFert7.DisplayMemberPath = "Value";
            GridSupFertilizerSource.ItemsSource = null;
            // Clearing first makes the grid rebuild from the new list.
            GridSupFertilizerSource.ItemsSource = suppFFBFertilizerSourceModelList;
        }
        #endregion FERTILISER_RELATED_CODE...END
    }
}
