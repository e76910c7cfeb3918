/*
 * A WPF popup that shows the emission calculation sheet for the supplier list and mill stored in
 * application properties. The data is split over tabs for planting, fertiliser transport and
 * manufacture, fertiliser application, urea, fuel, peat, crop sequestration and peat N2O. The
 * constructor reads the two ids and resolves the assessment year, then runs the bind methods in a
 * fixed order. Each bind method fetches a DataTable from a service, may recompute, round or total
 * some columns, and maps the rows to view-model objects for its grid. After the binds, the tab
 * headers, labels and column headers are passed through the translation service, and some labels
 * get fixed English formula notes.
 */
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using WELVIRIO.ViewModel.Administration;
using GarveLin.Data.DataService;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using GarveLin.Data.Formula;


namespace TALMETEC.View.Popups
{
    public partial class SuplierEmissionCalculationSheetWindow : Window
    {
        /// <summary>
        /// Set once in the constructor from application properties; every bind method passes
        /// supplierListId to its service queries.
        /// </summary>
        private int supplierListId;
        /// <summary>
        /// Read only by the planting and crop sequestration binds, so it has to be assigned before
        /// they run.
        /// </summary>
        private int assesmentYear;
        /// <summary>
        /// Used for the assessment year lookup and the crop sequestration query.
        /// </summary>
        private int millId;
        /// <summary>
        /// Used for tab headers, labels, column headers, the error message and the sequestration
        /// profile caption.
        /// </summary>
        LanguageTranslationService languageTranslationService = new LanguageTranslationService();
        SupplierService supplierService = new SupplierService();
        AssessmentService assessmentService = new AssessmentService();
        DefaultValueCropSequestrationService defaultValueCropSequestrationService = new DefaultValueCropSequestrationService();
        MillService millService = new MillService();
        DefaultValuePlantationService defaultValuePlantationService = new DefaultValuePlantationService();
        DefaultValuePeatFormula defaultValuePeatFormula = new DefaultValuePeatFormula();

        /// <summary>
        /// assessmentId defaults to 0 and is used only for the assessment year lookup, together
        /// with millId.
        /// </summary>
        public SuplierEmissionCalculationSheetWindow(int assessmentId = 0)
        {
            InitializeComponent();
            try
            {
                // Application.Properties is a Hashtable, so a missing key yields null and ToString
                // throws; that exception and any int.Parse failure are caught below.
                supplierListId = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString());
                this.millId = int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString());

                // The year must be resolved before the binds, because dataBindPlantingGrid and
                // dataBindCropSeqGrid filter by it.
                assesmentYear = assessmentService.GetAssesmentYearById(assessmentId, this.millId);
                // The binds run in sequence inside one try block, so the first one that throws
                // skips all later ones and their grids stay empty, while grids bound earlier keep
                // their data.
                this.dataBindPlantingGrid();
                this.dataBindFertilizergGrid();
                this.dataBindFuelGrid();
                this.dataBindPeatGrid();
                this.dataBindCropSeqGrid();
                this.datBindN2OPeatGrid();

            }
            catch (Exception ex)
            {
                // Any failure in the id parsing, the year lookup or the binds ends up here, and
                // only one translated message is shown; the window still opens and the translation
                // region below still runs.
                MessageBox.Show(languageTranslationService.TranslateString("There is no data present for calculation sheet"));
            }


            #region translateString
            // Each XAML header text is used as the translation key; ToString is called on it
            // outside the try block, so a null header would stop construction with an exception.
            tbPlant.Header = languageTranslationService.TranslateString(tbPlant.Header.ToString());
            tbFert.Header = languageTranslationService.TranslateString(tbFert.Header.ToString());
            tbTrans.Header = languageTranslationService.TranslateString(tbTrans.Header.ToString());
            tbApp.Header = languageTranslationService.TranslateString(tbApp.Header.ToString());
            tbUrea.Header = languageTranslationService.TranslateString(tbUrea.Header.ToString());
            tbFuel.Header = languageTranslationService.TranslateString(tbFuel.Header.ToString());
            tbPeat.Header = languageTranslationService.TranslateString(tbPeat.Header.ToString());
            tbCrop.Header = languageTranslationService.TranslateString(tbCrop.Header.ToString());
            tbN2O.Header = languageTranslationService.TranslateString(tbN2O.Header.ToString());

            lbl1.Content = languageTranslationService.TranslateString(lbl1.Content.ToString());
            // Unlike its neighbours, this label gets fixed English text that is not passed through
            // the translation service. As a worked example of the biomass note: 10 t biomass is 5
            // t carbon, which is 5 * 44/12 = 18.33 tCO2e.
            lbl2.Content = "When PalmGHG calculation is on 'Full Version'" + Environment.NewLine +
            "- LUC emission (tCO2e/yr) = Annual emission from planted area * emission from other land use - unless user uses custom % value" + Environment.NewLine +
            "- LUC emission (tCO2e/yr) = [(planted area (ha) * def.carbon stock of previous land cover (tCO2/ha))/25 years] * (1 + 5.5/100) - unless user uses custom % value" + Environment.NewLine +
            Environment.NewLine + "Note:" + Environment.NewLine + " - 1t biomass = 0.5t carbon" + Environment.NewLine + "- 1t carbon = 44 / 12tCO2e" + Environment.NewLine +
            Environment.NewLine + "When PalmGHG calculation is on 'Nov 2005 Version’" + Environment.NewLine +
            "- Applicable to planting year before and including 2005, where all planted area is considered to be replanted from oil palm to oil palm.";


            lbl6.Content = languageTranslationService.TranslateString(lbl6.Content.ToString());
            // Fixed English note; the road transport factor it gives works out to 2/20 * 3.12 =
            // 0.312 kgCO2/km, and the doubling it describes matches the * 2 in
            // dataBindFertilizergGrid.
            lbl117.Content =
              "Defaults for 10 straight fertilisers manufacturing are provided in default value tab" + Environment.NewLine +
            "- Emission (kgCO2e) = Default emission from manufacture (kgCO2e/t) * Fertiliser amount (t)" + Environment.NewLine +
              Environment.NewLine +
            "Note: Emission from CO2 fertiliser (estate and final summary) adds up both emission from manufacture of fertiliser and emission from urea." + Environment.NewLine +
            Environment.NewLine +
            "Sea transport – port of origin to local port (km)" + Environment.NewLine +
            "- Sea transport emission = Distance (km) * Def.sea transport (kgCO2e/km)" + Environment.NewLine +
            Environment.NewLine +
            "Default = 0.01777 kg CO2e/km" + Environment.NewLine +
            "Road transport – local port to storage facility (km)" + Environment.NewLine +
            "- Road transport emission = Distance (km) * Def.road transport (kgCO2/km) * 2" + Environment.NewLine +
            Environment.NewLine +
            "Default road transport emission factor = 2/20 * 3.12" + Environment.NewLine +
            "(2/20 ; 2 litre of diesel is needed to travel 1 km for 2 tonnes of FFB per trip. Road transport emission factor is 3.12kgCO2/km)";

            lbl9.Content =
              languageTranslationService.TranslateString(lbl9.Content.ToString());

            // Fixed English note on fertiliser N2O; the 1.57 factor comes from 44/28 = 1.571.
            lbl10.Content = "N2O emissions" + Environment.NewLine +
             "Direct emissions (kgN2O/t fertilizer) = %N×0.01×1.57× 1000" + Environment.NewLine +
            "Indirect emissions (kgN2O/t fertilizer) = %N [(30% 0.0075) +(10% 0.01) 1.57 1000" + Environment.NewLine +
            "Total (kgCO2e/t fertilizer) = (Direct + indirect) 298" + Environment.NewLine +
             Environment.NewLine +
            Environment.NewLine +
            "Defaults:" + Environment.NewLine +
            "Direct N2O production kgN2O-N/kg applied N = 0.01" + Environment.NewLine +
            "1 kg N2O-N = (44/28) 1 kg N2O = 1.57 kg N2O" + Environment.NewLine +
            "N lost through runoff and leaching % = 30" + Environment.NewLine +
            "Indirect N2O production kgN2O-N/kg N lost through runoff and leaching = 0.0075" + Environment.NewLine +
            "N volatilisation loss % = 10" + Environment.NewLine +
            "Indirect N2O production kgN2O-N/kg N lost through volatilisation = 0.01" + Environment.NewLine +
            "GWP of N2O kgCO2e/kgN2O = 298 (IPCC 2007)";

            lbl14.Content = languageTranslationService.TranslateString(lbl14.Content.ToString());
            // Fixed English note on urea emissions, not translated.
            lbl15.Content = "Emissions from urea" + Environment.NewLine +
            "Emissions (tCO2e) = Amount of urea applied (t/yr)x 0.2 x (4/12)" + Environment.NewLine +
            "Default emission factor for urea (tC/turea) = 0.2" + Environment.NewLine +
            "1t carbon = 44/12tCO2e";

            lbl17.Content = languageTranslationService.TranslateString(lbl17.Content.ToString());

            lbl19.Content = languageTranslationService.TranslateString(lbl19.Content.ToString());

            lbl20.Content = languageTranslationService.TranslateString(lbl20.Content.ToString());

            lbl21.Content = languageTranslationService.TranslateString(lbl21.Content.ToString());

            // This runs after dataBindCropSeqGrid has already set lbl22 to the translated profile
            // caption, so that caption is passed through the translation service a second time.
            lbl22.Content = languageTranslationService.TranslateString(lbl22.Content.ToString());

            lbl23.Content = languageTranslationService.TranslateString(lbl23.Content.ToString());

            // Fixed English note. Worked example: 10 ha of peat gives 10 * 16 * 1.57 * 298 / 1000
            // = 74.86 tCO2e/yr.
            lbl24.Content =
            "If there are planted areas on peat, N2O emissions calculation:" + Environment.NewLine +
            "N2O emissions from peat (tCO2e/yr) = Peat area (ha) x 16 x 1.57 x 298/1000" + Environment.NewLine +

            Environment.NewLine +
            "Default:" + Environment.NewLine +
            "Direct and indirect N2O production from peat soils kgN2O-N/ha.yr = 16" + Environment.NewLine +
            "1 kg N2O-N = (44/28) 1 kg N2O = 1.57 kg N2O" + Environment.NewLine +
            "GWP of N2O kgCO2e/kgN2O = 298 (IPCC 2007)";


            // When dataBindFuelGrid succeeded, this label already holds the computed total string,
            // so that string, not the XAML text, is what gets sent for translation.
            lblTotalFuel.Content = languageTranslationService.TranslateString(lblTotalFuel.Content.ToString());
            // Fixed English note. Worked example: 1,000 litres of diesel gives 1000 * (3.12/1000)
            // = 3.12.
            lbl130.Content = "Fuel Emission (litre/year) = Volume used * (Emission factor/1000)" + Environment.NewLine +
            Environment.NewLine +
            "Default factor:" + Environment.NewLine +
            "- Diesel emission factor = 3.12" + Environment.NewLine +
            "- Petrol emission factor = 2.75" + Environment.NewLine +
            "- There is provision for bioethanol and biodiesel use but default has to be user defined as this is based on blend and feedstock";
            // These three labels were filled with computed totals by the peat and N2O binds when
            // those binds succeeded, so their computed text is what gets translated here.
            lblTotalPeatEmission.Content = languageTranslationService.TranslateString(lblTotalPeatEmission.Content.ToString());
            lblTotalTotalPeatEmission.Content = languageTranslationService.TranslateString(lblTotalTotalPeatEmission.Content.ToString());
            lblTotalN2OPeat.Content = languageTranslationService.TranslateString(lblTotalN2OPeat.Content.ToString());
            lblTotalN2OEmission.Content = languageTranslationService.TranslateString(lblTotalN2OEmission.Content.ToString());


            // Each column header text is used as its own translation key; as with the tab headers,
            // a null header throws outside the try block.
            this.GridPlantingDataCol1.Header = languageTranslationService.TranslateString(GridPlantingDataCol1.Header.ToString());
            this.GridPlantingDataCol2.Header = languageTranslationService.TranslateString(GridPlantingDataCol2.Header.ToString());
            this.GridPlantingDataCol3.Header = languageTranslationService.TranslateString(GridPlantingDataCol3.Header.ToString());
            this.GridPlantingDataCol4.Header = languageTranslationService.TranslateString(GridPlantingDataCol4.Header.ToString());
            this.GridPlantingDataCol5.Header = languageTranslationService.TranslateString(GridPlantingDataCol5.Header.ToString());
            this.GridPlantingDataCol6.Header = languageTranslationService.TranslateString(GridPlantingDataCol6.Header.ToString());
            this.GridPlantingDataCol7.Header = languageTranslationService.TranslateString(GridPlantingDataCol7.Header.ToString());
            this.GridPlantingDataCol8.Header = languageTranslationService.TranslateString(GridPlantingDataCol8.Header.ToString());
            this.GridPlantingDataCol9.Header = languageTranslationService.TranslateString(GridPlantingDataCol9.Header.ToString());
            this.GridPlantingDataCol10.Header = languageTranslationService.TranslateString(GridPlantingDataCol10.Header.ToString());
            this.GridPlantingDataCol11.Header = languageTranslationService.TranslateString(GridPlantingDataCol11.Header.ToString());
            this.GridPlantingDataCol12.Header = languageTranslationService.TranslateString(GridPlantingDataCol12.Header.ToString());

            // Fertilizer TNM
            this.GridFertilizerTnMCol1.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol1.Header.ToString());
            this.GridFertilizerTnMCol2.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol2.Header.ToString());
            this.GridFertilizerTnMCol3.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol3.Header.ToString());
            this.GridFertilizerTnMCol4.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol4.Header.ToString());
            this.GridFertilizerTnMCol5.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol5.Header.ToString());
            this.GridFertilizerTnMCol6.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol6.Header.ToString());
            this.GridFertilizerTnMCol7.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol7.Header.ToString());
            this.GridFertilizerTnMCol8.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol8.Header.ToString());
            this.GridFertilizerTnMCol9.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol9.Header.ToString());
            this.GridFertilizerTnMCol10.Header = languageTranslationService.TranslateString(GridFertilizerTnMCol10.Header.ToString());

            //Fertiliser App
            this.GridFertilizerAppCol1.Header = languageTranslationService.TranslateString(GridFertilizerAppCol1.Header.ToString());
            this.GridFertilizerAppCol2.Header = languageTranslationService.TranslateString(GridFertilizerAppCol2.Header.ToString());
            this.GridFertilizerAppCol3.Header = languageTranslationService.TranslateString(GridFertilizerAppCol3.Header.ToString());
            this.GridFertilizerAppCol4.Header = languageTranslationService.TranslateString(GridFertilizerAppCol4.Header.ToString());
            this.GridFertilizerAppCol5.Header = languageTranslationService.TranslateString(GridFertilizerAppCol5.Header.ToString());
            this.GridFertilizerAppCol6.Header = languageTranslationService.TranslateString(GridFertilizerAppCol6.Header.ToString());
            this.GridFertilizerAppCol7.Header = languageTranslationService.TranslateString(GridFertilizerAppCol7.Header.ToString());

            //Fertiliser Urea
            this.GridFertilizerUreaCol1.Header = languageTranslationService.TranslateString(GridFertilizerUreaCol1.Header.ToString());
            this.GridFertilizerUreaCol2.Header = languageTranslationService.TranslateString(GridFertilizerUreaCol2.Header.ToString());
            this.GridFertilizerUreaCol3.Header = languageTranslationService.TranslateString(GridFertilizerUreaCol3.Header.ToString());

            this.GridFuelCol1.Header = languageTranslationService.TranslateString(GridFuelCol1.Header.ToString());
            this.GridFuelCol2.Header = languageTranslationService.TranslateString(GridFuelCol2.Header.ToString());
            this.GridFuelCol3.Header = languageTranslationService.TranslateString(GridFuelCol3.Header.ToString());
            this.GridFuelCol4.Header = languageTranslationService.TranslateString(GridFuelCol4.Header.ToString());

            this.GridPeatCol1.Header = languageTranslationService.TranslateString(GridPeatCol1.Header.ToString());
            this.GridPeatCol2.Header = languageTranslationService.TranslateString(GridPeatCol2.Header.ToString());
            this.GridPeatCol3.Header = languageTranslationService.TranslateString(GridPeatCol3.Header.ToString());
            this.GridPeatCol4.Header = languageTranslationService.TranslateString(GridPeatCol4.Header.ToString());
            this.GridPeatCol5.Header = languageTranslationService.TranslateString(GridPeatCol5.Header.ToString());
            this.GridPeatCol6.Header = languageTranslationService.TranslateString(GridPeatCol6.Header.ToString());
            this.GridPeatCol7.Header = languageTranslationService.TranslateString(GridPeatCol7.Header.ToString());

            this.GridCropSeqCol1.Header = languageTranslationService.TranslateString(GridCropSeqCol1.Header.ToString());
            this.GridCropSeqCol2.Header = languageTranslationService.TranslateString(GridCropSeqCol2.Header.ToString());
            this.GridCropSeqCol3.Header = languageTranslationService.TranslateString(GridCropSeqCol3.Header.ToString());
            this.GridCropSeqCol4.Header = languageTranslationService.TranslateString(GridCropSeqCol4.Header.ToString());
            this.GridCropSeqCol5.Header = languageTranslationService.TranslateString(GridCropSeqCol5.Header.ToString());

            //N2O
            this.GridN2OCol1.Header = languageTranslationService.TranslateString(GridN2OCol1.Header.ToString());
            this.GridN2OCol2.Header = languageTranslationService.TranslateString(GridN2OCol2.Header.ToString());
            this.GridN2OCol3.Header = languageTranslationService.TranslateString(GridN2OCol3.Header.ToString());

            // Fixed English note for the peat tab, set last and not translated.
            lbl200.Content =
            "Note:" + Environment.NewLine +
            "- This calculation is for peat of any type, depth and age of plantation on peat" + Environment.NewLine +
            "- Drainage depth is based on average annual measurements from the different measuring points from the planting blocks with peat";
            #endregion
        }


        /// <summary>
        /// Loads the planting rows for the assessment year and supplier list. Only rows whose
        /// previous land use is oil palm have their three CO2 columns overwritten with values
        /// derived from the supplier's sequestration profile. All other rows keep the values the
        /// service returned, and the edited table is then mapped to the grid.
        /// </summary>
        private void dataBindPlantingGrid()
        {
            DataTable plantTable = supplierService.GetPlantingDataCalculationSheet(assesmentYear, supplierListId);

            double sequestrate = 0;
            double totalSequestrate = 0;
            int profileId = 0;
            OMMapper<SupplierCalcSheetPlatingDataVM> orm = new OMMapper<SupplierCalcSheetPlatingDataVM>();
            SupplierCalcSheetPlatingDataVM plantDataVM = new SupplierCalcSheetPlatingDataVM();
            // The profile id comes back as a string, and int.Parse throws if it is empty or not
            // numeric; the exception reaches the constructor's catch.
            profileId = int.Parse(supplierService.GetSequestrationProfile(supplierListId));
            // Takes TotalBiomass from the 25th row (index 24) of the profile's crop detail, so the
            // profile must have at least 25 rows, otherwise the indexer throws
            // IndexOutOfRangeException.
            sequestrate = double.Parse(defaultValueCropSequestrationService.GetCropDetailByProfileForUser(profileId).Rows[24]["TotalBiomass"].ToString());
            // Converts biomass to CO2e: half of the biomass is carbon, and carbon is scaled by
            // 44/12. For example, 100 t biomass gives 50 t carbon, which is 183.33 tCO2e.
            sequestrate = sequestrate * 0.5 * 44.00 / 12.00;

            string palmGHGOption = millService.GetSelectedMill(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_USERID].ToString())).PalmGHGOption.ToString();
            double LanduseSeq = supplierService.GetLanduseEmissionFromSequestrationProfile(supplierListId);
            foreach (DataRow dr in plantTable.Rows)
            { 
                // This is an exact, case-sensitive string match; any other spelling leaves the row
                // as the service returned it.
                if (dr["PreviousLU"].ToString() == "Oil Palm")
                {
                    totalSequestrate = sequestrate;
                    dr["tCO2Ha"] = Math.Round(sequestrate, 2);
                    // Uses the unrounded per-hectare value, e.g. 183.33 * 10 ha = 1833.33.
                    dr["TotaltCO2Ha"] = Math.Round(totalSequestrate * double.Parse(dr["PlantedArea"].ToString()), 2);
                    // Reads back the TotaltCO2Ha value just written, which is already rounded, and
                    // divides it by the crop cycle, e.g. 1833.33 / 25 = 73.33. A crop cycle of 0
                    // gives Infinity through double division rather than an exception.
                    dr["tCO2HaPerYear"] = Math.Round(double.Parse(dr["TotaltCO2Ha"].ToString()) / double.Parse(dr["CropCycle"].ToString()), 2);

                }


            }
            // The mapping runs after the loop, so the overwritten columns are what the view models
            // receive.
            GridPlantingData.ItemsSource = orm.MapDataTableToObject(plantTable, plantDataVM);
        }

        /// <summary>
        /// Binds three fertiliser grids from three separate service tables. Only the transport and
        /// manufacture table is recalculated row by row, and it is copied into view models by hand.
        /// The application and urea tables are mapped unchanged.
        /// </summary>
        private void dataBindFertilizergGrid()
        {
            OMMapper<SupplierCalcSheetFertilizerTMVM> orm = new OMMapper<SupplierCalcSheetFertilizerTMVM>();
            SupplierCalcSheetFertilizerTMVM appDataVM = new SupplierCalcSheetFertilizerTMVM();

            DataTable dataSourceTM = supplierService.GetFertiliserCalculationSheet(supplierListId);
            List<SupplierCalcSheetFertilizerTMVM> collSupplierCalcSheetFertilizerTMVM = new List<SupplierCalcSheetFertilizerTMVM>();

            // Fertilizer Application
            OMMapper<SupplierCalcSheetFertilizerApplicationVM> ormApp = new OMMapper<SupplierCalcSheetFertilizerApplicationVM>();
            SupplierCalcSheetFertilizerApplicationVM appAppVM = new SupplierCalcSheetFertilizerApplicationVM();
            DataTable dataSourceAPP = supplierService.GetFertiliserCalculationSheet2(supplierListId);
            List<SupplierCalcSheetFertilizerApplicationVM> collSupplierCalcSheetFertilizerApp = new List<SupplierCalcSheetFertilizerApplicationVM>();

            OMMapper<SupplierCalcSheetFertilizerUreaVM> ormUrea = new OMMapper<SupplierCalcSheetFertilizerUreaVM>();
            SupplierCalcSheetFertilizerUreaVM appUreaVM = new SupplierCalcSheetFertilizerUreaVM();
            DataTable dataSourceUrea = supplierService.GetFertiliserCalculationSheet3(supplierListId);
            double rt, ht;

            int i = 1;
            collSupplierCalcSheetFertilizerTMVM.Clear();
            foreach (DataRow dr in dataSourceTM.Rows)
            {
                // Numbers the rows from 1 in the order the service returned them.
                dr["No"] = i;
                // The default sea transport factor is fetched again on every row. Worked example:
                // a factor of 0.01777 and 1,000 km give 17.77.
                rt = double.Parse(dr["SeaDistance"].ToString()) * double.Parse(defaultValuePlantationService.GetValueByID(supplierListId, CompanyFieldName.defaultvalueseatransporttmtotmill));
                dr["SeaEmission"] = Math.Round(rt, 2);

                // The road distance is counted twice, e.g. 50 km * 0.312 * 2 = 31.2.
                ht = double.Parse(dr["LandDistance"].ToString()) * double.Parse(defaultValuePlantationService.GetValueByID(supplierListId, CompanyFieldName.defaultvalueroadtransporttmtotmill)) * 2;
                dr["LandEmission"] = Math.Round(ht, 2);

                // Sea and land values are read back after they were rounded to 2 places. An empty
                // MaterialEmission, including DBNull, whose ToString is empty, counts as 0 instead
                // of failing the parse.
                dr["PerUnitEmission"] = double.Parse(dr["SeaEmission"].ToString()) + double.Parse(dr["LandEmission"].ToString()) + double.Parse(dr["MaterialEmission"].ToString() == "" ? "0" : dr["MaterialEmission"].ToString());
                // Multiplies the amount by the unrounded per-unit sum and divides by 1000, e.g.
                // Value 20 * 500 / 1000 = 10.
                dr["TotalEmission"] = double.Parse(dr["Value"].ToString()) * double.Parse(dr["PerUnitEmission"].ToString()) / 1000;

                dr["TotalEmission"] = double.Parse(dr["Value"].ToString()) * double.Parse(dr["PerUnitEmission"].ToString()) / 1000;
                // Rounding happens only after the total is computed, so the total is based on the
                // unrounded per-unit value.
                dr["PerUnitEmission"] = Math.Round(double.Parse(dr["PerUnitEmission"].ToString()), 2);
                dr["TotalEmission"] = Math.Round(double.Parse(dr["TotalEmission"].ToString()), 2);

                // The view models are filled field by field through Converters.getDoubleValue from
                // the recalculated row, not through OMMapper.
                collSupplierCalcSheetFertilizerTMVM.Add(new SupplierCalcSheetFertilizerTMVM()
                {
                    Type = dr["Type"].ToString(),
                    Value = Converters.getDoubleValue(dr["Value"]),
                    Source = dr["Source"].ToString(),
                    SeaDistance = Converters.getDoubleValue(dr["SeaDistance"]),
                    LandDistance = Converters.getDoubleValue(dr["LandDistance"]),
                    SeaEmission = Converters.getDoubleValue(dr["SeaEmission"]),
                    LandEmission = Converters.getDoubleValue(dr["LandEmission"]),
                    MaterialEmission = Converters.getDoubleValue(dr["MaterialEmission"]),
                    TotalEmission = Converters.getDoubleValue(dr["TotalEmission"]),
                    PerUnitEmission = Converters.getDoubleValue(dr["PerUnitEmission"])
                });
                double hhf = double.Parse(dr["SeaEmission"].ToString());
                i++;
            }

            #region Fertiliser Application
            // The application table goes through OMMapper without any recalculation.
            collSupplierCalcSheetFertilizerApp = ormApp.MapDataTableToObject(dataSourceAPP, appAppVM);

            #endregion

            #region Fertiliser Urea
            GridFertilizerTnM.ItemsSource = collSupplierCalcSheetFertilizerTMVM;
            #endregion

            GridFertilizerApp.ItemsSource = collSupplierCalcSheetFertilizerApp;

            // The urea table is mapped as the service returned it.
            GridFertilizerUrea.ItemsSource = ormUrea.MapDataTableToObject(dataSourceUrea, appUreaVM);
        }

        /// <summary>
        /// Binds the fuel grid and fills its total label; the service already supplies the
        /// per-litre factor and the total columns.
        /// </summary>
        private void dataBindFuelGrid()
        {
            DataTable dataSource = supplierService.GetFuelCalculationSheet(supplierListId);
            OMMapper<SupplierCalcSheetFuelVM> orm = new OMMapper<SupplierCalcSheetFuelVM>();
            SupplierCalcSheetFuelVM appDataVM = new SupplierCalcSheetFuelVM();
            double tot = 0;
            foreach (DataRow dr in dataSource.Rows)
            {
                // The total adds each row's value before that row is rounded. For example, two
                // rows of 0.004 each show 0.00 in the grid, but the label shows round(0.008, 2) =
                // 0.01.
                tot = tot + double.Parse(dr["TotaltCO2e"].ToString());
                dr["kgCO2ePerLiter"] = Math.Round(double.Parse(dr["kgCO2ePerLiter"].ToString()), 2);
                dr["TotaltCO2e"] = Math.Round(double.Parse(dr["TotaltCO2e"].ToString()), 2);
            }
            lblTotalFuel.Content = "Total Emission (tCO2e) : " + Math.Round(tot, 2);
            GridFuel.ItemsSource = orm.MapDataTableToObject(dataSource, appDataVM);
        }

        /// <summary>
        /// Binds the peat management grid and fills two total labels, one per hectare per year and
        /// one overall.
        /// </summary>
        private void dataBindPeatGrid()
        {
            DataTable dataSource = supplierService.GetPeatManagementCalculationSheet(supplierListId);
            SupplierCalcSheetPeatVM appDataVM = new SupplierCalcSheetPeatVM();
            OMMapper<SupplierCalcSheetPeatVM> orm = new OMMapper<SupplierCalcSheetPeatVM>();
            // A percent sign cannot appear in a C# identifier, so each row's %Peat value is copied
            // into this plainly named column.
            dataSource.Columns.Add("pPeat", typeof(double));
            double tot = 0;
            double tot1 = 0;
            foreach (DataRow dr in dataSource.Rows)
            {
                defaultValuePeatFormula.CO2EmissionFromPlantedAreaOnPeatInsert(double.Parse(dr["cm"].ToString()), double.Parse(dr["defValue"].ToString()));
                // Unlike the fuel total, these sums add values that are already rounded per row,
                // and the sum is rounded once more for the label.
                tot = tot + Math.Round(double.Parse(dr["CO2Emission"].ToString()), 2);
                tot1 = tot1 + Math.Round(double.Parse(dr["TotalCO2"].ToString()), 2);
                dr["pPeat"] = dr["%Peat"];
            }
            lblTotalPeatEmission.Content = "Total Emission (tCO2e/ha.yr) : " + Math.Round(tot, 2);
            lblTotalTotalPeatEmission.Content = "Total Emission (tCO2e) : " + Math.Round(tot1, 2);
            GridPeat.ItemsSource = orm.MapDataTableToObject(dataSource, appDataVM);
        }

        /// <summary>
        /// Loads the crop sequestration list using the year, the supplier's profile and the mill.
        /// It also shows the profile name in lbl22.
        /// </summary>
        private void dataBindCropSeqGrid()
        {
            DataTable dataSource = supplierService.GetCropSequestrationList(supplierListId, assesmentYear, int.Parse(supplierService.GetSequestrationProfile(supplierListId)), millId);
            SupplierCalcSheetCropSeqVM appDataVM = new SupplierCalcSheetCropSeqVM();
            OMMapper<SupplierCalcSheetCropSeqVM> orm = new OMMapper<SupplierCalcSheetCropSeqVM>();
            new DataTable();
            // The profile id for the caption is read through a second service query, which must
            // return at least one row; an empty table makes Rows[0] throw.
            int ProfileID = int.Parse(defaultValueCropSequestrationService.GetProfileSequestration(supplierListId).Rows[0]["SequestrationProfile"].ToString());
            DataTable dataTable = new DataTable();
            dataTable = defaultValueCropSequestrationService.GetProfileForCalcSheet(ProfileID);
            // The profile lookup must return at least one row for Rows[0]; the caption is
            // translated again later in the constructor.
            this.lbl22.Content = languageTranslationService.TranslateString("Sequestration Profile") + " : " + dataTable.Rows[0]["ProfileName"].ToString();
            GridCropSeq.ItemsSource = orm.MapDataTableToObject(dataSource, appDataVM);
        }

        private void dataBindConservationGrid()
        {
            DataTable dataSource = supplierService.GetConservationCalculationSheet(supplierListId);
        }

        /// <summary>
        /// Binds the peat N2O grid and puts the peat area and N2O emission totals into two labels.
        /// </summary>
        private void datBindN2OPeatGrid()
        {
            DataTable dataSource = supplierService.GetPeatN2O(supplierListId);

            SupplierCalcSheetNO2PeatVM appDataVM = new SupplierCalcSheetNO2PeatVM();
            OMMapper<SupplierCalcSheetNO2PeatVM> orm = new OMMapper<SupplierCalcSheetNO2PeatVM>();

            double tot = 0;
            double tot1 = 0;
            foreach (DataRow dr in dataSource.Rows)
            {
                // Count1 adds up into the emission label and peatHa into the area label; both sums
                // are unrounded and are rounded only for display.
                tot = tot + (double.Parse(dr["Count1"].ToString()));
                tot1 = tot1 + double.Parse(dr["peatHa"].ToString());
            }

            lblTotalN2OPeat.Content = "Total Peat (ha) : " + Math.Round(tot1, 2);
            lblTotalN2OEmission.Content = "Total N2O Emissions (tCO2e/yr) : " + Math.Round(tot, 2);

            GridN2O.ItemsSource = orm.MapDataTableToObject(dataSource, appDataVM);
        }
    }
}
