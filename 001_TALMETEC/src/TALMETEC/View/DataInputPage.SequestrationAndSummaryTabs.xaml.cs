/*
 * Backs the supplier crop sequestration, conservation and supplier summary tabs, and the mill
 * summary tab, of the data input page. Every handler reads the current mill, supplier list,
 * supplier, assessment year and user type from Application.Current.Properties and parses the IDs
 * as integers, so those entries must be set before a tab is opened. The tab Selected handlers
 * create fresh service instances in page fields and then call loaders that use those fields, so
 * the loaders depend on a tab having been selected first. The supplier summary handler builds its
 * emission rows through fFBSupplierFormula, binds them to grids and stores them through
 * supSummerySave.
 */
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    public partial class DataInputPage : Page
    {
        //Supplier 
        private void tbItmS7_Selected(object sender, RoutedEventArgs e)
        {
            // Auditors get a read-only view: the save button is hidden and the profile combo is
            // disabled. The code below still selects and loads a profile for display.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupCropSeqSave.Visibility = Visibility.Hidden;
                ComboSupCropSeq.IsEnabled = false;
            }


            // Services are recreated each time this tab is selected. loadGridSupCropSeqData and
            // the save and selection handlers use these fields afterwards.
            defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
            supplierService = new SupplierService();
            assessmentService = new AssessmentService();

            // Profiles are fetched for the currently selected mill. Each row's ProfileID becomes
            // the key and ProfileName the shown text.
            dtCropSeqCombo = defaultValueCropSequestrationService.GetProfileListForComboBox(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));

            // The same collection is refilled on each visit, so it is cleared first to keep
            // entries from an earlier visit or another mill from building up.
            cropSequestrationList.Clear();

            foreach (DataRow item in dtCropSeqCombo.Rows)
            {
                cropSequestrationList.Add(int.Parse(item["ProfileID"].ToString()), item["ProfileName"].ToString());

            }
            // When the mill has fewer than three profiles, an extra entry keyed 101 is offered.
            // Selecting it, like any key other than 1 or 2, opens the profile form window in
            // ComboSupCropSeq_SelectionChanged.
            if (cropSequestrationList.Count < 3)
                cropSequestrationList.Add(101, "New Custom Profile");


            // ItemsSource is set to null before the same collection is assigned again, so the
            // combo rebinds and shows the refilled entries.
            ComboSupCropSeq.ItemsSource = null;
            ComboSupCropSeq.ItemsSource = cropSequestrationList;
            ComboSupCropSeq.SelectedValuePath = "Key";
            ComboSupCropSeq.DisplayMemberPath = "Value";

            // The stored profile for the supplier list comes back as a string. An empty string
            // means none is stored, and profile 1 is used instead.
            string custProfileID = supplierService.GetSequestrationProfile(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
            if (custProfileID != "")
            {
                ComboSupCropSeq.SelectedValue = custProfileID;
            }
            else
            {
                custProfileID = "1";//default 
            }

            // int.Parse requires the stored profile string to be numeric.
            CropSequestrationSelectedProfileID = int.Parse(custProfileID);
            // Setting SelectedValue raises SelectionChanged when the selection changes. For
            // profiles 1 and 2 the grid can then be loaded by that handler as well as by the
            // explicit call that follows. For other profiles the handler opens the form window.
            ComboSupCropSeq.SelectedValue = CropSequestrationSelectedProfileID;
            loadGridSupCropSeqData(CropSequestrationSelectedProfileID);

        }

        /// <summary>
        /// Loads the per-row crop sequestration figures for the selected supplier list, the
        /// assessment year of assessmentID and the given profile, binds them to the grid and fills
        /// the three total boxes. Example: rows of 10 ha with 25 and 30 ha with 35 give a planted
        /// area of 40, a total of 60 and an average of 60 / 40 = 1.5.
        /// </summary>
        public void loadGridSupCropSeqData(int ProfileID)
        {
            List<CropSequestrationGridVM> cropSequestrationGridVMList = supplierService.GetCropSequestrationListAsList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), assessmentService.GetAssesmentYearById(assessmentID, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString())), ProfileID, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));

            GridSupCropSequestration.ItemsSource = null;
            GridSupCropSequestration.ItemsSource = cropSequestrationGridVMList;

            // The totals are summed from the same list that is bound, so the boxes match the grid
            // contents.
            double plantedArea = 0;
            double totalCO2ePerHaYearX = 0;

            foreach (CropSequestrationGridVM cSeqItem in cropSequestrationGridVMList)
            {
                plantedArea = plantedArea + cSeqItem.TotalHa;
                totalCO2ePerHaYearX = totalCO2ePerHaYearX + cSeqItem.TotalCO2ePerHaYearX;
            }

            // The planted area is shown unrounded, while the total and the average are rounded to
            // two decimals.
            txtSupCropSeqTotPlantedArea.Text = plantedArea.ToString();
            txtSupCropSeqTotCropSeq.Text = Math.Round(totalCO2ePerHaYearX, 2).ToString();
            // With an empty list both sums stay 0, so the average is 0 / 0. In double arithmetic
            // this gives NaN rather than an exception.
            txtSupCropSeqAvgCropSeq.Text = Math.Round((totalCO2ePerHaYearX / plantedArea), 2).ToString();

        }

        private void BtnSupCropSeqSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The supplier list keeps one profile link. Any existing link is deleted, then a
                // new row is inserted with an ID one above the current maximum, pointing at
                // CropSequestrationSelectedProfileID as last set by the tab load or the combo.
                supplierService.DeleteCropSequestrationProfile(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                supplierService.InsertCropSequestrationProfile(supplierService.GetMaxCropSequestrationID() + 1, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), CropSequestrationSelectedProfileID);
                MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully "));
            }
            catch (Exception ex)
            {
                // A failure in the delete, the ID lookup or the insert is shown with the exception
                // message instead of propagating.
                MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error ") + ex.Message);
            }
        }



        /// <summary>
        /// A null SelectedValue, as when ItemsSource is cleared during the tab load, is ignored.
        /// </summary>
        private void ComboSupCropSeq_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboSupCropSeq.SelectedValue != null)
            {
                // The selection is stored even when the form window is opened, so a later save or
                // focus reload uses the newly chosen ID.
                CropSequestrationSelectedProfileID = int.Parse(ComboSupCropSeq.SelectedValue.ToString());
                // Only profiles 1 and 2 load straight into the grid. Every other key, including
                // 101 and any mill-defined profile, opens the profile form window, which receives
                // this page and the current mill ID.
                if (int.Parse(ComboSupCropSeq.SelectedValue.ToString()) != 1 && int.Parse(ComboSupCropSeq.SelectedValue.ToString()) != 2)
                {
                    cropSequestrationProfileFormWindow = new CropSequestrationProfileFormWindow(this, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                    cropSequestrationProfileFormWindow.Show();
                }
                else
                {
                    loadGridSupCropSeqData(CropSequestrationSelectedProfileID);
                }
            }

        }

        /// <summary>
        /// Reloads the grid for the current selection whenever the tab gains focus.
        /// </summary>
        private void tbItmS7_GotFocus(object sender, RoutedEventArgs e)
        {
            loadGridSupCropSeqData(CropSequestrationSelectedProfileID);
        }

        private void tbItmS8_Selected(object sender, RoutedEventArgs e)
        {
            // Auditors lose the save button and cannot edit the mean sequestration box, but the
            // data is still loaded.
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                BtnSupConservationSave.Visibility = Visibility.Hidden;
                txtSupConsAvgCseqArea.IsReadOnly = true;

            }


            // A fresh SupplierService is created here because loadSupConservationData and the save
            // handler use this field.
            supplierService = new SupplierService();
            loadSupConservationData();
        }

        private void BtnSupConservationSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both boxes are validated before anything is deleted, so invalid text leaves the
                // stored conservation row untouched.
                if (!Validator.isNumaric(txtSupConsAreaForCalc.Text) || !Validator.isNumaric(txtSupConsAvgCseqArea.Text))
                {
                    MessageBox.Show(languageTranslationService.TranslateString("Invalid Numeric values"));
                    return;
                }
                else
                {
                    // As with the profile save, the supplier list's conservation record is
                    // replaced. It is deleted, then inserted again with the next ID after the
                    // current maximum, the area used for calculation and the mean sequestration
                    // value.
                    supplierService.DeleteConservation(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
                    supplierService.InsertConservation(supplierService.GetMaxConservationID() + 1, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), double.Parse(txtSupConsAreaForCalc.Text), double.Parse(txtSupConsAvgCseqArea.Text));
                    MessageBox.Show(languageTranslationService.TranslateString("Record was saved successfully"));
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to ") + ex.Message);

            }

        }

        /// <summary>
        /// Loads the planting rows for the supplier list and assessment year into the conservation
        /// grid, puts the stored mean sequestration into its box and reruns the conservation
        /// totals.
        /// </summary>
        private void loadSupConservationData()
        {
            // This call runs before the planting data is read, on every load.
            supplierService.AlterPlantingDataTableAddUserSelectedLUCColumn();
            DataTable dt = supplierService.GetPlantingDataList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));
            DataTable dtCseq = supplierService.GetConservation(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
            // The mapper returns a new list, which replaces the field. runSupCOnservationCalc
            // reads that field, so this assignment must come before the calculation.
            supplierPlantingDataVMListConservation.Clear();
            supplierPlantingDataVMListConservation = PlantingDataMapper.Convert(dt);

            GridSupConservationPlant.ItemsSource = null;
            GridSupConservationPlant.ItemsSource = supplierPlantingDataVMListConservation;

            // Only the first stored conservation row is used. With no rows, the box keeps whatever
            // text it already held.
            if (dtCseq.Rows.Count > 0)
            {
                // Assigning Text raises TextChanged when the value differs, so the calculation can
                // run once through that handler before the explicit call below.
                txtSupConsAvgCseqArea.Text = dtCseq.Rows[0]["MeanCSeq"].ToString();
            }

            runSupCOnservationCalc();
        }

        /// <summary>
        /// Totals the conservation area by type from the bound planting list. It then derives the
        /// sequestration total from the forested area and the mean value in the box.
        /// </summary>
        private void runSupCOnservationCalc()
        {
            double conservationAreaForest = 0;
            double conservationAreaNonForest = 0;
            double plantedArea = 0;

            // A row counts as forested when its type code is 1 or its type name is exactly
            // Forested. It counts as non-forested when the code is 2 or the name is exactly
            // Non-forested. Any other row adds only to the planted area sum.
            foreach (SupplierPlantingDataVM item in supplierPlantingDataVMListConservation)
            {
                if (item.ConservationType == 1 || item.ConservationTypeName == "Forested")
                {
                    conservationAreaForest = conservationAreaForest + item.ConservationHa;
                    plantedArea = plantedArea + item.PlantedArea;
                }

                else if (item.ConservationType == 2 || item.ConservationTypeName == "Non-forested")
                {
                    conservationAreaNonForest = conservationAreaNonForest + item.ConservationHa;
                    plantedArea = plantedArea + item.PlantedArea;
                }
                else
                {
                    plantedArea = plantedArea + item.PlantedArea;
                }
            }

            txtSupConsTotalConservationAreaForest.Text = conservationAreaForest.ToString();
            txtSupConsTotalConservationAreaNonForest.Text = conservationAreaNonForest.ToString();

            // Only the forested area is copied into the area used for calculation. Example: rows
            // with 10 ha forested and 5 ha non-forested show 10 and 5, and only 10 is passed on.
            txtSupConsAreaForCalc.Text = conservationAreaForest.ToString();

            // TotalCSeqInConservation receives the values read back from the two boxes through
            // Converters.getDoubleValue, so it also sees any edit the user has made to the mean
            // box.
            txtSupConsTotalCseqArea.Text = fFBSupplierFormula.TotalCSeqInConservation(Converters.getDoubleValue(txtSupConsAreaForCalc), Converters.getDoubleValue(txtSupConsAvgCseqArea)).ToString();

        }

        /// <summary>
        /// Recomputes on every change to the mean box, so the total follows the input as it is
        /// typed.
        /// </summary>
        private void txtSupConsAvgCseqArea_TextChanged(object sender, TextChangedEventArgs e)
        {
            runSupCOnservationCalc();
        }

        /// <summary>
        /// Builds the supplier summary: a planted data grid and an emissions grid, computed either
        /// from full field data or from a single per-tonne factor, then saves the emission rows.
        /// </summary>
        private void tbItmS9_Selected(object sender, RoutedEventArgs e)
        {
            lblS114.Content = languageTranslationService.TranslateString("*Includes transport and manufacture emissions from mineral fertilizers and emissions from urea");
            lblS115.Content = "*This only includes N20 emissions form mineral fertiliser application and peat soil. " + Environment.NewLine + "The N2O emissions from organic fertiliser application is not" + Environment.NewLine + "included here and can only be displayed in the final summary.";



            //Property Values For Supplier Summery Calculation
            double mineralAreaForSumery = 0;
            double peatAreaForSumery = 0;
            double totalAreaForSumery = 0;
            double forestedConserArea = 0;
            double nonForestedConserArea = 0;
            double ffbSupplierProduction = 0;
            double ffbProducedbyThisPlant = 0;


            List<SupplierPlantedDataSummaryVM> supplierSummeryGridDt1VMList = new List<SupplierPlantedDataSummaryVM>();
            // Planting data and the supplier record are read through the supplierService field as
            // it stands, before the services are recreated below.
            List<SupplierPlantingDataVM> supplierPlantingDataForSumery = PlantingDataMapper.Convert2(supplierService.GetPlantingDataBySupplierList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString())));

            SupplierModel supplierModelForSummery = supplierService.GetDataSupplierByIDAsObject(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIERID].ToString()), int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));


            supplierService = new SupplierService();
            millService = new MillService();
            assessmentService = new AssessmentService();



            // The summary proceeds when all required data is present. It also proceeds when
            // CompleteDatasetForOutgrower is 0, in which case only the per-tonne total path below
            // is used.
            if (dataPresentForSuplierSummery() || supplierModelForSummery.CompleteDatasetForOutgrower == 0)
            {
                int supListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                int assessmentYear = assessmentService.GetAssesmentYearById(assessmentID, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                int millID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString());

                //Mill Settings Data
                DataRow millDetails = millService.GetMillDetailByID(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));
                // ghgOption stays 0 when the mill record or its PalmGHGOption value is missing.
                int ghgOption = 0;


                if (millDetails != null)
                    if (millDetails["PalmGHGOption"] != null && millDetails["PalmGHGOption"] != DBNull.Value)
                        ghgOption = int.Parse(millDetails["PalmGHGOption"].ToString());




                List<SupplierSummeryGridVM> supplierSummeryGridVMList = new List<SupplierSummeryGridVM>();


                ffbSupplierProduction = supplierModelForSummery.SupplierProduction;
                // FFB produced comes from the first stored crop production row, or is 0 when there
                // is none.
                ffbProducedbyThisPlant = supTotalFFBProducedForSumery();

                // With a complete dataset, areas are split by soil using the percentage fields.
                // Example: a 50 ha row with pMineral 80 and pPeat 20 adds 40 ha mineral and 10 ha
                // peat.
                if (supplierModelForSummery.CompleteDatasetForOutgrower != 0)
                {
                    foreach (SupplierPlantingDataVM item in supplierPlantingDataForSumery)
                    {
                        mineralAreaForSumery += (item.PlantedArea * item.pMineral / 100);
                        peatAreaForSumery += (item.PlantedArea * item.pPeat / 100);
                        totalAreaForSumery += item.PlantedArea;

                        // Here any conservation type other than 1 counts as non-forested.
                        // runSupCOnservationCalc differs: it also matches by name and leaves
                        // unmatched rows out of both conservation sums.
                        if (item.ConservationType == 1)
                            forestedConserArea += item.ConservationHa;
                        else
                            nonForestedConserArea += item.ConservationHa;
                    }

                    if (totalAreaForSumery != 0)
                        Math.Round(ffbProducedbyThisPlant / totalAreaForSumery, 2);



                    // The soil, total area and conservation rows are shown only for a complete
                    // dataset.
                    supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("Oil palm planted on mineral soil"), unit = "Ha", value = Math.Round(mineralAreaForSumery, 2) });
                    supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("Oil palm planted on peat"), unit = "Ha", value = Math.Round(peatAreaForSumery, 2) });
                    supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("Total oil palm planted area"), unit = "Ha", value = Math.Round(totalAreaForSumery, 2) });
                    supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("Conservation area (Forested)"), unit = "Ha", value = Math.Round(forestedConserArea, 2) });
                    supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("Conservation area (Non-Forested)"), unit = "Ha", value = Math.Round(nonForestedConserArea, 2) });

                }

                // These three FFB rows are added in both branches. When
                // CompleteDatasetForOutgrower is 0, totalAreaForSumery stays 0, so the per hectare
                // value is a double division by zero that gives infinity or NaN rather than an
                // exception.
                supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("FFB supplied to this mill"), unit = "t", value = Math.Round(ffbSupplierProduction, 2) });
                supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("FFB produced by this plantation"), unit = "t", value = Math.Round(ffbProducedbyThisPlant, 2) });
                supplierSummeryGridDt1VMList.Add(new SupplierPlantedDataSummaryVM() { description = languageTranslationService.TranslateString("FFB production per hectarage"), unit = "t", value = Math.Round((ffbProducedbyThisPlant / totalAreaForSumery), 2) });


                GridSupplierSummeryDt1.ItemsSource = null;
                GridSupplierSummeryDt1.ItemsSource = supplierSummeryGridDt1VMList;

                // AllocatedPercent is given the page field ffbSupplierProductionValue and the
                // plantation's own FFB production. Its result drives every Allocated value below.
                double AllocatedPercentValue = fFBSupplierFormula.AllocatedPercent(ffbSupplierProductionValue, ffbProducedbyThisPlant);

                if (supplierModelForSummery.CompleteDatasetForOutgrower != 0)
                {
                    // Each emission source is computed once as a total. That total is then passed
                    // to matching formulas for the per hectare value, the value per tonne of FFB
                    // produced and the share allocated to the mill.
                    double landConversion = fFBSupplierFormula.LandConversion(ghgOption, supListID, Constants.APP_CROP_CYCLE_YEAR, int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));
                    double landConversionPerHa = fFBSupplierFormula.LandConversionPerHa(landConversion, totalAreaForSumery);
                    double landConversionPerFFB = fFBSupplierFormula.LandConversionPerFFBProduced(landConversion, ffbProducedbyThisPlant);
                    double landConversionAllocated = fFBSupplierFormula.LandConversionAllocated(landConversion, AllocatedPercentValue);

                    double cropSequestration = fFBSupplierFormula.CropSequestration(assessmentYear, supListID, millID);
                    double cropSequestrationPerHa = fFBSupplierFormula.CropSequestrationPerHa(cropSequestration, totalAreaForSumery);
                    double cropSequestrationPerFFB = fFBSupplierFormula.CropSequestrationPerFFBProduced(cropSequestration, ffbProducedbyThisPlant);
                    double cropSequestrationAllocated = fFBSupplierFormula.CropSequestrationAllocated(cropSequestration, AllocatedPercentValue);

                    double fertiliserMineral = fFBSupplierFormula.FertiliserMineralManufactureTransport(supListID);
                    double fertiliserMineralManuTran = fFBSupplierFormula.FertiliserMineralManufactureTransportPerHa(fertiliserMineral, totalAreaForSumery);
                    double fertiliserMineralManuTranPerFFB = fFBSupplierFormula.FertiliserMineralManufactureTransportPerFFBProduced(fertiliserMineral, ffbProducedbyThisPlant);
                    double fertiliserMineralManuTranAllocated = fFBSupplierFormula.FertiliserMineralManufactureTransportAllocated(fertiliserMineral, AllocatedPercentValue);

                    // Three N2O figures are fetched. nitrousOxide goes into the overall total,
                    // while the peat and fertiliser parts are the ones shown as separate grid
                    // rows.
                    double nitrousOxide = fFBSupplierFormula.N2OFertiliserMineralApplication(supListID);
                    double nitrousOxideForPeat = fFBSupplierFormula.N2OFertiliserMineralApplicationForPeat(supListID);
                    double nitrousOxideForFertilizer = fFBSupplierFormula.N2OFertiliserMineralApplicationForFertilizer(supListID);

                    double nitrousOxidePerHa = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(nitrousOxide, totalAreaForSumery);
                    double nitrousOxidePerHaForPeat = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(nitrousOxideForPeat, totalAreaForSumery);
                    double nitrousOxidePerHaForFertilizer = fFBSupplierFormula.N2OFertiliserMineralApplicationPerHa(nitrousOxideForFertilizer, totalAreaForSumery);

                    double nitrousOxidePerFFB = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(nitrousOxide, ffbProducedbyThisPlant);
                    double nitrousOxidePerFFBForPeat = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(nitrousOxideForPeat, ffbProducedbyThisPlant);
                    double nitrousOxidePerFFBForFertilizer = fFBSupplierFormula.N2OFertiliserMineralApplicationPerFFBProduced(nitrousOxideForFertilizer, ffbProducedbyThisPlant);

                    double nitrousOxideAllocated = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(nitrousOxide, AllocatedPercentValue);
                    double nitrousOxideAllocatedForPeat = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(nitrousOxideForPeat, AllocatedPercentValue);
                    double nitrousOxideAllocatedForFertilizer = fFBSupplierFormula.N2OFertiliserMineralApplicationAllocated(nitrousOxideForFertilizer, AllocatedPercentValue);


                    double fuelConsumption = fFBSupplierFormula.FuelConsumption(supListID);
                    double fuelConsumptionPerHa = fFBSupplierFormula.FuelConsumptionPerHa(fuelConsumption, totalAreaForSumery);
                    double fuelConsumptionPerFFB = fFBSupplierFormula.FuelConsumptionPerFFBProduced(fuelConsumption, ffbProducedbyThisPlant);
                    double fuelConsumptionAllocated = fFBSupplierFormula.FuelConsumptionAllocated(fuelConsumption, AllocatedPercentValue);

                    double peatOxidation = fFBSupplierFormula.PeatOxidation(supListID);
                    double peatOxidationPerHaValue = fFBSupplierFormula.PeatOxidationPerHa(peatOxidation, totalAreaForSumery);
                    double peatOxidationPerFFBValue = fFBSupplierFormula.PeatOxidationPerFFBProduced(peatOxidation, ffbProducedbyThisPlant);
                    double peatOxidationAllocated = fFBSupplierFormula.PeatOxidationAllocated(peatOxidation, AllocatedPercentValue);

                    double sequestrationInConservationArea = fFBSupplierFormula.SequestrationInConservationArea(supListID);
                    double sequestrationInConservationAreaPerHa = fFBSupplierFormula.SequestrationInConservationAreaPerHa(sequestrationInConservationArea, totalAreaForSumery);
                    double sequestrationInConservationAreaPerFFB = fFBSupplierFormula.SequestrationInConservationAreaPerFFBProduced(sequestrationInConservationArea, ffbProducedbyThisPlant);
                    double sequestrationInConservationAreaAllocated = fFBSupplierFormula.SequestrationInConservationAreaAllocated(sequestrationInConservationArea, AllocatedPercentValue);

                    // The total combines the seven source totals, using nitrousOxide rather than
                    // the separate peat and fertiliser figures.
                    double total = fFBSupplierFormula.TotalEmission(landConversion, cropSequestration, fertiliserMineral, nitrousOxide, fuelConsumption, peatOxidation, sequestrationInConservationArea);
                    double ttalPerHa = fFBSupplierFormula.TotalEmissionPerHa(total, totalAreaForSumery);
                    double totalPerFFB = fFBSupplierFormula.TotalEmissionPerFFBProduced(total, ffbProducedbyThisPlant);
                    double totalAllocated = fFBSupplierFormula.TotalEmissionAllocated(total, AllocatedPercentValue);

                    supplierSummeryGridVMList.Clear();

                    // Nine rows are added in a fixed order, and supSummerySave numbers them 1 to 9
                    // by position. Adding or reordering rows therefore changes the stored
                    // SummaryID of each.
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Land Conservation"), totalEmmissiontCO2e = Math.Round(landConversion, 2), co2ePerHa = Math.Round(landConversionPerHa, 2), co2ePerT = Math.Round(landConversionPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(landConversionAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Crop Sequestration"), totalEmmissiontCO2e = Math.Round(cropSequestration, 2), co2ePerHa = Math.Round(cropSequestrationPerHa, 2), co2ePerT = Math.Round(cropSequestrationPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(cropSequestrationAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("*CO2 Emmissions from Fertilizer"), totalEmmissiontCO2e = Math.Round(fertiliserMineral, 2), co2ePerHa = Math.Round(fertiliserMineralManuTran, 2), co2ePerT = Math.Round(fertiliserMineralManuTranPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(fertiliserMineralManuTranAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("N2O Emmissions from Peat"), totalEmmissiontCO2e = Math.Round(nitrousOxideForPeat, 2), co2ePerHa = Math.Round(nitrousOxidePerHaForPeat, 2), co2ePerT = Math.Round(nitrousOxidePerFFBForPeat, 2), emmissionAllocatedToMillCO2e = Math.Round(nitrousOxideAllocatedForPeat, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("N2O Emmissions from Fertilizer"), totalEmmissiontCO2e = Math.Round(nitrousOxideForFertilizer, 2), co2ePerHa = Math.Round(nitrousOxidePerHaForFertilizer, 2), co2ePerT = Math.Round(nitrousOxidePerFFBForFertilizer, 2), emmissionAllocatedToMillCO2e = Math.Round(nitrousOxideAllocatedForFertilizer, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Fuel Consumption"), totalEmmissiontCO2e = Math.Round(fuelConsumption, 2), co2ePerHa = Math.Round(fuelConsumptionPerHa, 2), co2ePerT = Math.Round(fuelConsumptionPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(fuelConsumptionAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Peat Oxidation"), totalEmmissiontCO2e = Math.Round(peatOxidation, 2), co2ePerHa = Math.Round(peatOxidationPerHaValue, 2), co2ePerT = Math.Round(peatOxidationPerFFBValue, 2), emmissionAllocatedToMillCO2e = Math.Round(peatOxidationAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Sequestration in Conservation Area"), totalEmmissiontCO2e = Math.Round(sequestrationInConservationArea, 2), co2ePerHa = Math.Round(sequestrationInConservationAreaPerHa, 2), co2ePerT = Math.Round(sequestrationInConservationAreaPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(sequestrationInConservationAreaAllocated, 2) });
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Total"), totalEmmissiontCO2e = Math.Round(total, 2), co2ePerHa = Math.Round(ttalPerHa, 2), co2ePerT = Math.Round(totalPerFFB, 2), emmissionAllocatedToMillCO2e = Math.Round(totalAllocated, 2) });

                }
                else
                {
                    // Without a complete dataset, the total is the supplier's per-tonne factor
                    // times ffbSupplierProductionValue. Example: 0.5 tCO2e per tonne and 1000 t
                    // give 500. The per-tonne column shows the factor itself, and the per hectare
                    // value is fixed at 0.
                    double total = supplierModelForSummery.TotaltCO2etFFB * ffbSupplierProductionValue;
                    double ttalPerHa = 0;
                    double total00 = supplierModelForSummery.TotaltCO2etFFB;
                    double totalAllocated = fFBSupplierFormula.TotalEmissionAllocated(total, AllocatedPercentValue);


                    supplierSummeryGridVMList.Clear();
                    supplierSummeryGridVMList.Add(new SupplierSummeryGridVM() { description = languageTranslationService.TranslateString("Total"), totalEmmissiontCO2e = Math.Round(total, 2), co2ePerHa = Math.Round(ttalPerHa, 2), co2ePerT = Math.Round(total00, 2), emmissionAllocatedToMillCO2e = Math.Round(totalAllocated, 2) });

                }


                // Resetting ItemsSource to null first makes the grid rebind.
                GridSupplierSummery.ItemsSource = null;
                GridSupplierSummery.ItemsSource = supplierSummeryGridVMList;

                // Saving runs on every summary generation, so each generation replaces the stored
                // summary for the supplier list.
                supSummerySave(supListID, supplierSummeryGridVMList, totalAreaForSumery, ffbProducedbyThisPlant);

            }
            else
            {
                MessageBox.Show(languageTranslationService.TranslateString("Please fill up all Supplier data before generating the summary"));

            }

        }

        private void processSupplierplantingSummary()
        {
        }

        /// <summary>
        /// Replaces the stored summary for a supplier list with the given grid rows. The first row
        /// gets SummaryID 1, the next 2 and so on; rows past the ninth are skipped, though the
        /// counter still advances. One model object is reused for every insert, and each insert
        /// takes a new FFBSummaryID one above the current maximum.
        /// </summary>
        private void supSummerySave(int supplierListID, List<SupplierSummeryGridVM> supplierSummeryGridVMList, double totalOilPalmPlantedArea, double fFBProducedByThisPlantation)
        {
            try
            {
                FFBSummaryModel fFBSummaryModel = new FFBSummaryModel();
                supplierService.DeleteSummary(supplierListID);

                fFBSummaryModel.SupplierListID = supplierListID;

                int summeryID = 1;
                foreach (SupplierSummeryGridVM item in supplierSummeryGridVMList)
                {
                    if (summeryID <= 9)
                    {
                        fFBSummaryModel.FFBSummaryID = supplierService.GetMaxFFBSummaryID() + 1;
                        fFBSummaryModel.SummaryID = summeryID;
                        fFBSummaryModel.TotalEmission = item.totalEmmissiontCO2e;
                        fFBSummaryModel.TotalEmissionPerHa = item.co2ePerHa;
                        fFBSummaryModel.TotalEmissionPerFFB = item.co2ePerT;
                        fFBSummaryModel.TotalEmissionAllocated = item.emmissionAllocatedToMillCO2e;

                        // Planted area and FFB produced are the same on every inserted row.
                        fFBSummaryModel.PlantedHaAllocated = totalOilPalmPlantedArea;
                        fFBSummaryModel.FFBAllocated = fFBProducedByThisPlantation;
                        supplierService.InsertSummary(fFBSummaryModel);
                    }
                    summeryID++;
                }
            }
            catch (Exception ex)
            {
                // A failure shows the exception message instead of propagating, so the grid on
                // screen stays filled even if saving fails.
                MessageBox.Show(languageTranslationService.TranslateString("Summary values were not saved as ") + ex.Message);
            }
        }

        /// <summary>
        /// Reports whether the supplier list has the data the summary needs: planting data,
        /// fertiliser input, field fuel, crop sequestration and a stored sequestration profile. All
        /// five flags must be true for it to return true.
        /// </summary>
        private bool dataPresentForSuplierSummery()
        {
            bool PlantingData = false;
            bool FertiliserInput = false;
            bool FieldFuel = false;
            bool CropSeq = false;
            bool emmionsFromTransportedOutside = false;

            int supListID = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());

            // For supplier type 3 with radio2 checked, all flags start true. The checks below only
            // ever set flags to true, so the result is then true whatever data is stored.
            if (Application.Current.Properties[Constants.APP_PROPERTY_SUPPLIER_TYPE_ID].ToString() == "3")
            {
                if (radio2.IsChecked == true)
                {
                    PlantingData = true;
                    FertiliserInput = true;
                    FieldFuel = true;
                    CropSeq = true;
                    emmionsFromTransportedOutside = true;
                }
            }

            /////planting data
            if (supplierService.GetPlantingDataList(supListID, int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString())).Rows.Count != 0)
            {
                // Planting rows for the selected assessment year satisfy both the planting
                // requirement and the crop sequestration requirement.
                PlantingData = true;
                CropSeq = true;
            }
            /////fertiliser input
            if (supplierService.GetFertiliserConsumption(supListID, 1).Rows.Count != 0)
            {
                FertiliserInput = true;
            }
            FertiliserInput = true;
            /////field fuel consumption
            if (supplierService.GetFieldFuel(supListID).Rows.Count != 0)
            {
                FieldFuel = true;
            }
            /////supplier sequestration
            if (supplierService.GetSequestrationProfile(supListID) != "")
            {
                // A non-empty stored sequestration profile is what sets
                // emmionsFromTransportedOutside.
                emmionsFromTransportedOutside = true;
            }


            if (PlantingData && FertiliserInput && FieldFuel && CropSeq && emmionsFromTransportedOutside)
            {
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Sums PlantedArea over the supplier list's planting rows for the selected assessment
        /// year. Each row must hold a parsable number, since an empty value makes double.Parse
        /// throw.
        /// </summary>
        private double supTotalPlantedAreaForSumery()
        {

            double plantedArea = 0;
            DataTable dt = supplierService.GetPlantingDataList(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()), int.Parse(Application.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));


            foreach (DataRow row in dt.Rows)
            {
                plantedArea = plantedArea + double.Parse(row["PlantedArea"].ToString());
            }

            return plantedArea;
        }

        /// <summary>
        /// Only the first row's FFBCropProduction is used, and the result is 0 when the supplier
        /// list has no rows or that value is empty.
        /// </summary>
        private double supTotalFFBProducedForSumery()
        {
            double ffbCropProduction = 0;
            DataTable dt = supplierService.GetFFBCropProduction(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()));
            // The DBNull check is needed because DBNull.ToString gives an empty string, which
            // double.Parse rejects.
            if (dt.Rows.Count > 0 && dt.Rows[0]["FFBCropProduction"] != DBNull.Value)
            {
                ffbCropProduction = double.Parse(dt.Rows[0]["FFBCropProduction"].ToString());

            }
            return ffbCropProduction;
        }

        private void BtnSupSummaryCalcSheet_Click(object sender, RoutedEventArgs e)
        {
            // Opens the calculation sheet window for the current assessmentID without waiting for
            // it to close.
            suplierEmissionCalculationSheetWindow = new SuplierEmissionCalculationSheetWindow(assessmentID);
            suplierEmissionCalculationSheetWindow.Show();
        }

        #region Mill Summary
        private void tbItmSummary_Selected(object sender, RoutedEventArgs e)
        {
            // manualPomeSaver runs first, before the services are recreated and the summary
            // loaders run.
            manualPomeSaver();
            // All the mill-side services are recreated on each selection, and the loaders below
            // use these fields.
            millInputProductionService = new MillInputProductionService();
            millInputPKCrushingService = new MillInputPKCrushingService();
            millInputFFBService = new MillInputFFBService();
            millInputPOMEService = new MillInputPOMEService();
            defaultValueMillService = new DefaultValueMillService();
            millInputEFBService = new MillInputEFBService();
            assessmentService = new AssessmentService();
            supplierService = new SupplierService();
            millInputExtractionService = new MillInputExtractionService();
            millInputMillFuelService = new MillInputMillFuelService();
            millService = new MillService();
            loadMillSummaryEmissionData();

            // The emission information loads after the emission data, and then the auditor comment
            // grids are shown.
            loadMillSummaryEmissionInformationData();
            loadingAuditorCommentAndCheckBoxes();


        }

        /// <summary>
        /// Makes the three comment grids visible only for auditors. For other users their
        /// visibility is left as it was.
        /// </summary>
        private void loadingAuditorCommentAndCheckBoxes()
        {
            if (Application.Current.Properties[Constants.USER_TYPE].ToString() == Constants.AUDITOR)
            {
                gridMillSummaryEmissionComment.Visibility = Visibility.Visible;
                GridMillSummaryDetailsComment.Visibility = Visibility.Visible;
                GridMillSummaryPlatingDetailsComment.Visibility = Visibility.Visible;

            }
        }


        #endregion
    }
}
