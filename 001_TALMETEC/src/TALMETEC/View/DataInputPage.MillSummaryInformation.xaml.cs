/*
 * Builds the mill summary tabs of the data input page. It reads supplier FFB totals, planting
 * data, production, extraction and default mill values through the page's services, then derives
 * area, yield, extraction-rate, crusher and emission-credit figures. These figures are bound as
 * row lists to the summary grids, and the area and FFB tables are also written back through
 * millSummarySaveService. loadMillSummaryEmissionInformationData runs loadMIllSummaryFfbData
 * first, and loadMillSummaryEmissionCredits runs getMillEFBGridData, so the EFB figures are
 * recomputed each time credits are shown. All methods share the page's millAssessmentModel, its
 * service fields and the App.Current.Properties entries for the selected mill, language, supplier
 * list and assessment year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GarveLin.Data.DataModel;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using TALMETEC.View.Popups;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;
using GarveLin.Data.ORMMapper;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml 
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Fills GridMillSummaryDetails with nine area, yield and extraction rows and saves eight
        /// of them through InsertTable2. Total planted area and total conservation come from the
        /// year-filtered planting data of the FFB supplier rows. The mineral/peat split and the
        /// forested/non-forested split come from a second supplier list. The two groups come from
        /// different queries, so their rows are not computed from each other.
        /// </summary>
        void loadMillSummaryEmissionInformationData()
        {
            double planted_area = 0;
            double planted_area_on_peat = 0;
            double conservationHa = 0;
            List<MillSummaryEmissionDetailsGrid> power = new List<MillSummaryEmissionDetailsGrid>();

            // Each row of this table supplies a SupplierListID, and each ID drives one
            // planting-data lookup in the loop further down.
            DataTable dtSupMain = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);


            DataTable dtExtraction = millInputExtractionService.GetExtractionValue();

            // Rebuilds and saves the per-supplier FFB grid before the area figures are computed.
            // None of the values below depend on it.
            loadMIllSummaryFfbData();

            double FFB_Production = 0;


            // Both lists are read by index below: items 0 and 1 of each are paired in the rate
            // loop, and extraction items 0 and 1 later become the OER and KER rows. Each list
            // therefore needs at least two entries.
            var production_list = millInputProductionService.GetProductionValueAsList(millAssessmentModel.MillAssessmentID);
            var extraction_list = millInputExtractionService.GetExtractionValueAsList();


            double new_supplier_FFB_total = 0;

            DataTable Def_ffb = millInputFFBService.GetFFBValueTotal(millAssessmentModel.MillAssessmentID);

            if (Def_ffb.Rows.Count > 0)
            {
                // An empty totalFfbProcessed is treated as 0. DBNull.ToString() also returns "",
                // so a null total becomes 0 instead of throwing. With no rows, the total stays 0.
                new_supplier_FFB_total = double.Parse(Def_ffb.Rows[0]["totalFfbProcessed"].ToString() == "" ? "0" : Def_ffb.Rows[0]["totalFfbProcessed"].ToString());
            }


            // Turns the first two production values into rates against the total FFB processed,
            // using ExtractionRate. Each result overwrites RateValue on the matching extraction
            // item, and the OER and KER rows read it later.
            for (int i = 0; i < 2; i++)
            {
                var ol = production_list[i].DescriptionValue;
                extraction_list[i].RateValue = millInputExtractionFormula.ExtractionRate(ol, new_supplier_FFB_total);
            }


            foreach (DataRow dr in dtSupMain.Rows)
            {
                int supplierListID = Converters.getIntValue(dr["SupplierListID"]);
                // The planting data is filtered by the assessment year held in App properties.
                // int.Parse throws if that property is missing or not numeric.
                DataTable dtPlantingData = supplierService.GetPlantingDataList(supplierListID, int.Parse(App.Current.Properties[Constants.SELECTED_ASSESSMENT_YEAR].ToString()));

                foreach (DataRow drInner in dtPlantingData.Rows)
                {
                    // These columns are parsed directly, so an empty or DBNull cell throws
                    // FormatException, unlike the FFB total above.
                    double plantedArea = double.Parse(drInner["PlantedArea"].ToString());
                    planted_area = planted_area + plantedArea;


                    double percentPeat = double.Parse(drInner["%Peat"].ToString());
                    // Peat share of one planting row: for example, 200 ha at 15 %Peat gives 200 ×
                    // 15 / 100 = 30 ha.
                    double planted_area_on_peatList = (plantedArea * percentPeat / 100);
                    planted_area_on_peat = planted_area_on_peat + planted_area_on_peatList;

                    double conservationHaList = double.Parse(drInner["ConservationHa"].ToString());
                    conservationHa = conservationHa + conservationHaList;
                }
            }

            //============FFB Production

            double a = planted_area;
            // Collects the planting records of every supplier listed for this mill assessment.
            // They feed the mineral/peat and conservation-type sums.
            List<SupplierPlantingDataVM> allSupplierPlantingDataVMs = new List<SupplierPlantingDataVM>();
            //get all supplier list for this mill and assessment
            List<SupplierGrid> listOfSuppliers = supplierService.GetListSupplierAsList(millAssessmentModel.MillAssessmentID);

            // Yield is total FFB divided by total planted area: 12,000 t over 600 ha gives 20.
            // With zero planted area, double division gives Infinity, or NaN if the FFB total is
            // also 0; it does not throw, and Math.Round passes the value through.
            FFB_Production = new_supplier_FFB_total / a;


            //get the planting data for each and every supplier
            foreach (var supplierGrid in listOfSuppliers)
            {
                var planting_data_from_sup_list = supplierService.GetPlantingDataBySupplierList(supplierGrid.SupplierListId);
                //add the SuppierPlantingDataVMs to a list
                allSupplierPlantingDataVMs.AddRange(PlantingDataMapper.Convert2(planting_data_from_sup_list));
            }

            //loop each and every supplier planting data
            double summineral = 0;
            // Peat area from the percentage columns of the converted records, kept separate from
            // planted_area_on_peat above, which comes from the %Peat column.
            double sumpeat = 0;

            double SumOfHaForest = 0;
            double SumOfHaNonForest = 0;


            // Each record splits its planted area by its mineral and peat percentages. For
            // example, 100 ha at pMineral 70 and pPeat 30 adds 70 to summineral and 30 to sumpeat.
            // The two percentages are not checked to sum to 100.
            foreach (var supplierPlantingDataVm in allSupplierPlantingDataVMs)
            {
                summineral += (supplierPlantingDataVm.PlantedArea * supplierPlantingDataVm.pMineral / 100);
                sumpeat += (supplierPlantingDataVm.PlantedArea * supplierPlantingDataVm.pPeat / 100);

                // ConservationType 1 counts as forested; every other value, including 0, goes to
                // non-forested.
                if (supplierPlantingDataVm.ConservationType == 1)
                {

                    SumOfHaForest += supplierPlantingDataVm.ConservationHa;
                }
                else
                {
                    SumOfHaNonForest += supplierPlantingDataVm.ConservationHa;
                }
            }



            // The order of these Add calls is the row order shown in the grid. Every value is
            // rounded to two decimals before display.
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Oil palm planted on mineral soil",
                Unit = "Ha",
                Value = Math.Round(summineral, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Oil palm planted area on peat",
                Unit = "Ha",
                Value = Math.Round(sumpeat, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Conservation area (Forested)",
                Unit = "Ha",
                Value = Math.Round(SumOfHaForest, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Conservation area (Non-forested)",
                Unit = "Ha",
                Value = Math.Round(SumOfHaNonForest, 2)
            }); power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Total Planted Area",
                Unit = "Ha",
                Value = Math.Round(a, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "Conservation Area",
                Unit = "Ha",
                Value = Math.Round(conservationHa, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "FFB Production per hectarage",
                Unit = "Ha",
                Value = Math.Round(FFB_Production, 2)
            });
            // The OER and KER rows read extraction items 0 and 1, whose RateValue was overwritten
            // in the rate loop above.
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "OER",
                Unit = "%",
                Value = Math.Round(extraction_list[0].RateValue, 2)
            });
            power.Add(new MillSummaryEmissionDetailsGrid
            {
                Description = "KER",
                Unit = "%",
                Value = Math.Round(extraction_list[1].RateValue, 2)
            });
            GridMillSummaryDetails.ItemsSource = power;


            // Saves the same rounded figures, except FFB per hectare, for this assessment. A
            // failure is shown as a message and not rethrown, so the grid bound above stays
            // filled.
            try
            {
                MillSummaryTable2 millSummaryTable2 = new MillSummaryTable2
                {
                    oil_palm_planted_on_mineral = Math.Round(Converters.getDoubleValue(summineral), 2),
                    oil_palm_planted_on_peat = Math.Round(Converters.getDoubleValue(sumpeat), 2),
                    conservtion_forested = Math.Round(Converters.getDoubleValue(SumOfHaForest), 2),
                    conservation_non_forested = Math.Round(Converters.getDoubleValue(SumOfHaNonForest), 2),
                    total_planted_area = Math.Round(Converters.getDoubleValue(a), 2),
                    conservation_area = Math.Round(Converters.getDoubleValue(conservationHa), 2),
                    oer = Math.Round(Converters.getDoubleValue(extraction_list[0].RateValue), 2),
                    ker = Math.Round(Converters.getDoubleValue(extraction_list[1].RateValue), 2),
                    mill_assessment_id = millAssessmentModel.MillAssessmentID
                };
                millSummarySaveService.InsertTable2(millSummaryTable2);
            }
            catch (Exception ex)
            {
                // The exception text is concatenated before translation, so the whole combined
                // string is what TranslateString receives.
                MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error " + ex.Message));
            }

        }
        /// <summary>
        /// Lists every supplier row of the mill assessment with a running index starting at 1. It
        /// binds the list to GridMillSummaryPlatingDetails and saves it as table 6. The page's
        /// supplierService field is replaced with a new instance on each call.
        /// </summary>
        void loadMIllSummaryFfbData()
        {
            supplierService = new SupplierService();
            List<MillSummaryFFBDataVM> millSummaryFFBData = new List<MillSummaryFFBDataVM>();
            DataTable dt = supplierService.GetSupplierMainDataByMillAssessment(millAssessmentModel.MillAssessmentID);

            int index = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // SupplierName is compared with null rather than DBNull. A DBNull name still
                // becomes "" through ToString. The three numeric columns fall back to 0 when
                // DBNull, and the percentage is rounded to two decimals.
                millSummaryFFBData.Add(new MillSummaryFFBDataVM
                {
                    index = index,
                    supplierName = dr["SupplierName"] != null ? dr["SupplierName"].ToString() : "",
                    productionByPlantation = dr["FFBCropProduction"] != DBNull.Value ? Double.Parse(dr["FFBCropProduction"].ToString()) : 0,
                    ffbSuppliedByPlantation = dr["SupplierProduction"] != DBNull.Value ? Double.Parse(dr["SupplierProduction"].ToString()) : 0,
                    percentOfFFBSuppliedByPlantation = dr["percentOfFFBSuppliedByPlantation"] != DBNull.Value ? Math.Round(double.Parse(dr["percentOfFFBSuppliedByPlantation"].ToString()), 2) : 0,
                    millAssessmentId = millAssessmentModel.MillAssessmentID

                });
                index++;
            }

            // Clears the previous binding before the freshly built list is assigned.
            GridMillSummaryPlatingDetails.ItemsSource = null;
            GridMillSummaryPlatingDetails.ItemsSource = millSummaryFFBData;

            try
            {
                // The whole list is passed with the assessment ID. A save error only shows a
                // translated message, and the grid above keeps its data.
                millSummarySaveService.InsertTable6(millSummaryFFBData, millAssessmentModel.MillAssessmentID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error " + ex.Message));
            }

        }

        /// <summary>
        /// Fills GridMillSummaryEmissionFromPKC with four rows: PK from own mill, PK from other
        /// sources, fuel consumption and total crusher emissions. Two argument pairs differ only in
        /// letter case (TempExtractionOER/tempExtractionOER and
        /// TempExtractionKER/tempExtractionKER), and calculatePK receives the lowercase ones.
        /// </summary>
        void loadMillSUmmaryEmissionFromPKS(double TempExtractionOER, double TempExtractionKER, double total_tco2e, double Total_Own, double Total_Outgrower, double Total_Group, double PKO_Rate, double PKE_Rate, double total_PK_Produced, double totalCo2FromField, double tempExtractionKER, double tempExtractionOER, double TotalProcessedFFB)
        {
            List<MillSummaryEmissionGridVM> power = new List<MillSummaryEmissionGridVM>();

            //==========from own Mill


            DataTable dtProductionData = millInputProductionService.GetProductionValue(millAssessmentModel.MillAssessmentID);




            // Reads rows 0 and 1 of the production table by position. Fewer than two rows throws
            // IndexOutOfRangeException, and a non-numeric value throws FormatException.
            var pko = double.Parse(dtProductionData.Rows[0]["DescriptionValue"].ToString());
            var pke = double.Parse(dtProductionData.Rows[1]["DescriptionValue"].ToString());


            DataTable kernalCrusherInformation = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentModel.MillAssessmentID);

            double pk_from_other_source = 0;
            double sum_of_emission_crusher = 0;

            // Own-mill PK is computed in two steps. calculatePK works from the field and total
            // emissions, the extraction rates and the processed FFB. Its result is then passed
            // with the assessment ID to _pkFromOwnMill for the value shown.
            double pk_from_Own_Mill = summaryFinalMillFormula2.calculatePK(totalCo2FromField, total_tco2e, tempExtractionKER, tempExtractionOER, TotalProcessedFFB);
            pk_from_Own_Mill = summaryFinalMillFormula2._pkFromOwnMill(pk_from_Own_Mill, millAssessmentModel.MillAssessmentID);

            power.Add(new MillSummaryEmissionGridVM { Product = "PK from own mill", Values = Math.Round(pk_from_Own_Mill, 2) });
            // Only the first crusher row is checked. Status "1" adds PK from other sources; in
            // every other case that row shows 0.
            if ((kernalCrusherInformation.Rows.Count > 0) && (kernalCrusherInformation.Rows[0]["Status"].ToString() == "1"))
            {
                pk_from_other_source = summaryFinalMillFormula2._pkFromOtherSource(millAssessmentModel.MillAssessmentID);
            }
            power.Add(new MillSummaryEmissionGridVM { Product = "PK from other sources", Values = Math.Round(pk_from_other_source, 2) });
            // Fuel consumption uses the selected mill ID and language code from App properties, as
            // well as the assessment ID.
            double fuel_consumption = summaryFinalMillFormula2._millFuelConsumption(millAssessmentModel.MillAssessmentID, int.Parse(App.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), App.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
            power.Add(new MillSummaryEmissionGridVM { Product = "Fuel consumption", Values = Math.Round(fuel_consumption, 2) });

            // The crusher total combines the two PK amounts with fuel consumption, in that
            // argument order.
            sum_of_emission_crusher = summaryFinalMillFormula2.Sum_Of_Emission_PK_Crusher(pk_from_Own_Mill, pk_from_other_source, fuel_consumption);
            power.Add(new MillSummaryEmissionGridVM { Product = "Total crusher emissions", Values = Math.Round(sum_of_emission_crusher, 2) });

            // The no-crusher note is appended when the first row's Status is "0" or when there is
            // no row at all. Any other status value gets neither the note nor other-source PK.
            if ((kernalCrusherInformation.Rows.Count > 0 && (kernalCrusherInformation.Rows[0]["Status"].ToString() == "0")) || kernalCrusherInformation.Rows.Count < 1)
            {
                lblSummaryEmissionFromPalmKernal.Content += "(This mill has no kernal crusher opration)";
            }

            GridMillSummaryEmissionFromPKC.ItemsSource = power;
        }



        /// <summary>
        /// Returns the EFB rows for display. It first derives the EFB amount, energy production,
        /// gross credit and net credit from the total FFB processed and the mill's default values.
        /// Those values are written into the stored rows by ID, and rows 7 and 8 are then left out
        /// of the result.
        /// </summary>
        List<MillInputEFBModel> getMillEFBGridData()
        {
            MillInputFFBService service = new MillInputFFBService();
            // Replaces the page's POME and default-value service fields with new instances on each
            // call.
            millInputPOMEService = new MillInputPOMEService();
            defaultValueMillService = new DefaultValueMillService();

            double netCredit = 0;
            double defaultValue1 = 0;
            double defaultValue2 = 0;
            double defaultValue3 = 0;
            double defaultValue4 = 0;
            double defaultValue5 = 0;
            double defaultValue6 = 0;
            double defaultValue7 = 0;
            double defaultValue8 = 0;
            double ProdutionFFB = 0;


            double supplierFFBBunchCount = 0;


            var pomeValue = millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);


            DataTable dtTankValue = service.GetFFBValue(millAssessmentModel.MillAssessmentID);



            DataTable new_ffb_table = millInputFFBService.GetFFBValueTotal(millAssessmentModel.MillAssessmentID);

            if (new_ffb_table.Rows.Count > 0)
            {
                // As in the summary method, an empty or DBNull total FFB processed becomes 0.
                ProdutionFFB = double.Parse(new_ffb_table.Rows[0]["totalFfbProcessed"].ToString() == "" ? "0" : new_ffb_table.Rows[0]["totalFfbProcessed"].ToString());
            }

            // Default values are looked up for the selected mill, language and assessment from App
            // properties.
            DataTable defaultValueMillForUser = defaultValueMillService.GetDefaultValueMillForUser(int.Parse(App.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), App.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
            foreach (DataRow dataRow in defaultValueMillForUser.Rows)
            {
                // Maps row IDs to locals: 4 to defaultValue1, 12 to defaultValue5, 13 to
                // defaultValue2, 14 to defaultValue3 and 15 to defaultValue4. A non-empty
                // CustomValue overrides DefaultValue; for example, CustomValue "" with
                // DefaultValue "0.22" gives 0.22. An ID missing from the table leaves its local at
                // 0.
                if (dataRow["ID"].ToString() == "4")
                {
                    defaultValue1 = double.Parse(dataRow["CustomValue"].ToString() == "" ? dataRow["DefaultValue"].ToString() : dataRow["CustomValue"].ToString());
                }
                else if (dataRow["ID"].ToString() == "12")
                {
                    defaultValue5 = double.Parse(dataRow["CustomValue"].ToString() == "" ? dataRow["DefaultValue"].ToString() : dataRow["CustomValue"].ToString());
                }
                else if (dataRow["ID"].ToString() == "13")
                {
                    defaultValue2 = double.Parse(dataRow["CustomValue"].ToString() == "" ? dataRow["DefaultValue"].ToString() : dataRow["CustomValue"].ToString());
                }
                else if (dataRow["ID"].ToString() == "14")
                {
                    defaultValue3 = double.Parse(dataRow["CustomValue"].ToString() == "" ? dataRow["DefaultValue"].ToString() : dataRow["CustomValue"].ToString());
                }
                else if (dataRow["ID"].ToString() == "15")
                {
                    defaultValue4 = double.Parse(dataRow["CustomValue"].ToString() == "" ? dataRow["DefaultValue"].ToString() : dataRow["CustomValue"].ToString());
                }
            }

            // The figures form a chain: EFB amount from FFB and defaultValue1, energy from values
            // 2–4, gross credit from energy and defaultValue5, then net credit from gross. Each
            // result is rounded to two decimals before the next step uses it, so rounding carries
            // through the chain.
            defaultValue6 = Math.Round(millInputEFBFormula.SumOfEFB(ProdutionFFB, defaultValue1), 2);
            defaultValue7 = Math.Round(millInputEFBFormula.EnergyProduction(defaultValue2, defaultValue3, defaultValue4), 2);
            defaultValue8 = Math.Round(millInputEFBFormula.GrossCredit(defaultValue7, defaultValue5), 2);
            netCredit = Math.Round(millInputEFBFormula.NetCredit(defaultValue8), 2);

            List<MillInputEFBModel> dataTable = millInputEFBService.GetEFBValueAsList(millAssessmentModel.MillAssessmentID);
            List<MillInputEFBModel> dataTable2 = new List<MillInputEFBModel>();

            foreach (var efbModel in dataTable)
            {

                // Only the row with ID 5 is marked visible; every other row is hidden.
                if (efbModel.ID == 5)
                {
                    efbModel.visible = true;
                }
                else
                {
                    efbModel.visible = false;
                }
                if (efbModel.ID == 1)
                {
                    efbModel.DescriptionValue = defaultValue6;
                }
                if (efbModel.ID == 2)
                {
                    // The ID 2 row's stored value is kept for the ID 9 credit. ID 2 must therefore
                    // come before ID 9 in the service's list order, or 0 is used.
                    supplierFFBBunchCount = efbModel.DescriptionValue;
                }

                if (efbModel.ID == 6)
                {
                    efbModel.DescriptionValue = defaultValue7;
                }
                if (efbModel.ID == 7)
                {
                    efbModel.DescriptionValue = defaultValue8;
                }
                if (efbModel.ID == 8)
                {
                    efbModel.DescriptionValue = netCredit;
                }
                if (efbModel.ID == 9)
                {
                    // The ID 9 credit is computed from the ID 2 value, the EFB amount, the energy
                    // production and defaultValue5, rounded to two decimals.
                    double powerCredit = Math.Round(millInputEFBFormula.EFBCredit(supplierFFBBunchCount, defaultValue6, defaultValue7, defaultValue5), 2);
                    efbModel.DescriptionValue = powerCredit;
                }
                // Rows 7 and 8 receive values but are left out of the result, which shifts list
                // positions. If the service returns IDs 1 to 9 in order, the result holds IDs 1–6
                // and 9, so index 6 is the ID 9 credit.
                if (efbModel.ID != 7 && efbModel.ID != 8)
                {
                    dataTable2.Add(efbModel);
                }
            }
            return dataTable2;
        }

        /// <summary>
        /// Fills GridMillSummaryEmissionCredit with emission and credit rows, each shown both in
        /// tCO2e and per unit of throughput, plus a total row, and then draws the bar chart. The
        /// EFB credit comes from a fresh getMillEFBGridData call.
        /// </summary>
        void loadMillSummaryEmissionCredits(double PometCO2e, double val_Throughput, double Fuel_ConsumptiontCO2e, double Grid_Electricity_UtilisationtCO2e, double Exports_HousingtCO2e)
        {

            var data = getMillEFBGridData();
            DataTable efbTable = millInputEFBService.GetEFBValue(millAssessmentModel.MillAssessmentID);

            double cul_efbCredit = 0;

            // Reads position 6 of the EFB list, which is the ID 9 credit when IDs 1–9 come back in
            // order. Fewer than seven rows throws ArgumentOutOfRangeException.
            cul_efbCredit = Converters.getDoubleValue(data[6].DescriptionValue);
            List<MillSummaryEmissionCreditGridVM> power = new List<MillSummaryEmissionCreditGridVM>();
            // Per-FFB intensity is tCO2e divided by throughput: 5,000 over 100,000 gives 0.05. A
            // zero throughput gives Infinity or NaN rather than an exception.
            var pom_tco2e_ffb = PometCO2e / val_Throughput;
            var dieseltco2e_ffb = summaryFinalMillFormula2.cal_dieseltco2e_ffb(Fuel_ConsumptiontCO2e, val_Throughput);
            var imported_electricitytco2e_ffb = summaryFinalMillFormula2.cal_imported_electricitytco2e_ffb(Grid_Electricity_UtilisationtCO2e, val_Throughput);
            var mill_electricitytco2e_ffb = summaryFinalMillFormula2.cal_mill_electricitytco2e_ffb(Exports_HousingtCO2e, val_Throughput);
            // The shell credit is negated here, so the table, the per-FFB value, the total and the
            // chart all receive it as a negative amount.
            var shell_credittco2e = -summaryFinalMillFormula2.cal_shell_credittco2e(int.Parse(App.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID, App.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
            var shell_credittco2e_ffb = summaryFinalMillFormula2.cal_shell_credittco2e_ffb(shell_credittco2e, val_Throughput);
            var efbPower_credit = summaryFinalMillFormula2.cal_efbpower_credittco2e(cul_efbCredit);
            var efbPower_credittco2e_ffb = summaryFinalMillFormula2.cal_efbpower_credittco2e_ffb(efbPower_credit, val_Throughput);

            // The "Emission Sources" and "Credits" rows are section headers with empty value
            // cells. The value cells hold strings formatted with the current culture after
            // rounding to two decimals.
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Emission Sources", tCO2 = "", tCO2FFB = "" });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "POME", tCO2 = Math.Round(PometCO2e, 2).ToString(), tCO2FFB = Math.Round(pom_tco2e_ffb, 2).ToString() });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Fuel Consumption", tCO2 = Math.Round(Fuel_ConsumptiontCO2e, 2).ToString(), tCO2FFB = Math.Round(dieseltco2e_ffb, 2).ToString() });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Grid Electricity Utilisation", tCO2 = Math.Round(Grid_Electricity_UtilisationtCO2e, 2).ToString(), tCO2FFB = Math.Round(imported_electricitytco2e_ffb, 2).ToString() });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Credits", tCO2 = "", tCO2FFB = "" });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Export of Excess Electricity to Housing & Grid ", tCO2 = Math.Round(Exports_HousingtCO2e, 2).ToString(), tCO2FFB = Math.Round(mill_electricitytco2e_ffb, 2).ToString() });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Sale Of PKS", tCO2 = Math.Round(shell_credittco2e, 2).ToString(), tCO2FFB = Math.Round(shell_credittco2e_ffb, 2).ToString() });
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Sale Of EFB", tCO2 = Math.Round(efbPower_credit, 2).ToString(), tCO2FFB = Math.Round(efbPower_credittco2e_ffb, 2).ToString() });
            // The total combines POME, fuel, grid electricity, exported electricity, the negated
            // shell credit and the EFB credit. The per-FFB total is then derived from it and the
            // throughput.
            double total = summaryFinalMillFormula2.Total_tco2e_MillEmissionCredits(double.Parse(PometCO2e.ToString()), Fuel_ConsumptiontCO2e, Grid_Electricity_UtilisationtCO2e, Exports_HousingtCO2e, shell_credittco2e, efbPower_credit);
            double total_tco2e_ffb_MillEmissionCredits = summaryFinalMillFormula2.Total_tco2e_ffb_MillEmissionCredits(total, val_Throughput);
            power.Add(new MillSummaryEmissionCreditGridVM { Description = "Total", tCO2 = Math.Round(total, 2).ToString(), tCO2FFB = Math.Round(total_tco2e_ffb_MillEmissionCredits, 2).ToString() });
            GridMillSummaryEmissionCredit.ItemsSource = power;

            DataTable dtTankValue = millInputMillFuelService.GetMillFuelValue(millAssessmentModel.MillAssessmentID);



            // The chart receives the same unrounded values as the table, including the negated
            // shell credit.
            loadMillSummaryBarChart(PometCO2e, Fuel_ConsumptiontCO2e, Grid_Electricity_UtilisationtCO2e,
                Exports_HousingtCO2e, shell_credittco2e, efbPower_credit);
        }

        /// <summary>
        /// Reads rows 0, 1 and 2 of GetSumHaSumFFB into the variables suffixed Own, Group and
        /// Outgrower, or 1, 2 and 3. The table needs at least three rows.
        /// </summary>
        void loadMillSummaryPlantationAndEmissionData(double Total_tCO2e_Own, double Total_tCO2eha_Own, double Total_tCO2effb_Own, double Total_tCO2e_Group, double Total_tCO2eha_Group, double Total_tCO2effb_Group, double Total_tCO2e_Outgrower, double Total_tCO2eha_Outgrower, double Total_tCO2effb_Outgrower)
        {

            DataTable dt = millService.GetSumHaSumFFB();

            // An empty SumOftotalEmission becomes 0. The FFBAllocate and PlantedHaAllocate columns
            // below are parsed without that check and throw FormatException on an empty cell.
            var Total_Own = (dt.Rows[0]["SumOftotalEmission"].ToString() == "") ? 0 : double.Parse(dt.Rows[0]["SumOftotalEmission"].ToString());
            var Total_Group = (dt.Rows[1]["SumOftotalEmission"].ToString() == "") ? 0 : double.Parse(dt.Rows[1]["SumOftotalEmission"].ToString());
            var Total_Outgrower = (dt.Rows[2]["SumOftotalEmission"].ToString() == "") ? 0 : double.Parse(dt.Rows[2]["SumOftotalEmission"].ToString());
            var ffbAllocate1 = (double.Parse(dt.Rows[0]["FFBAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[0]["FFBAllocate"].ToString());
            var ffbAllocate2 = (double.Parse(dt.Rows[1]["FFBAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[1]["FFBAllocate"].ToString());
            var ffbAllocate3 = (double.Parse(dt.Rows[2]["FFBAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[2]["FFBAllocate"].ToString());
            var ffbPlantedHa1 = (double.Parse(dt.Rows[0]["PlantedHaAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[0]["PlantedHaAllocate"].ToString());
            var ffbPlantedHa2 = (double.Parse(dt.Rows[1]["PlantedHaAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[1]["PlantedHaAllocate"].ToString());
            var ffbPlantedHa3 = (double.Parse(dt.Rows[2]["PlantedHaAllocate"].ToString()) == 0) ? 0 : double.Parse(dt.Rows[2]["PlantedHaAllocate"].ToString());
        }
        /// <summary>
        /// Walks the visual tree depth-first and lazily yields every descendant of type T,
        /// including descendants of matching elements. A parent is yielded before its children, and
        /// a null root yields nothing.
        /// </summary>
        IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        private void tbItmSummary_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {

        }

        private void tbItmFFB_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {

        }

        /// <summary>
        /// Opens a new non-modal calculation window on each click and replaces the field reference.
        /// Windows opened earlier stay open.
        /// </summary>
        private void BtnMillCalcSheet_Click(object sender, RoutedEventArgs e)
        {
            millEmissionCalculationWindow = new MillEmissionCalculationWindow(millAssessmentModel.MillAssessmentID, assessmentID);
            millEmissionCalculationWindow.Show();
        }

        private void BtnFFBSave_Click(object sender, RoutedEventArgs e)
        {
            // The value is saved only when the text passes Validator.isNumaric. It is stored for
            // the supplier list ID in App properties and the page's assessmentID.
            if (Validator.isNumaric(txtBxSupFFBProduction.Text))
            {
                supplierService = new SupplierService();
                supplierService.UpdateFFBCropProduction(new FFBSupplierCropProductionModel
                {
                    SupplierListID = int.Parse(App.Current.Properties[Constants.APP_PROPERTY_SELECTEDSUPPLIER_LIST_ID].ToString()),
                    AssessmentID = assessmentID,
                    FFBCropProduction = Converters.getDoubleValue(txtBxSupFFBProduction)
                });
                MessageBox.Show(languageTranslationService.TranslateString("Record was Saved Successfully"));
            }
            else
            {
                MessageBox.Show(languageTranslationService.TranslateString("Invalid value for production amount"));
            }

        }

        /// <summary>
        /// Toggles the single shared comment popup next to the clicked button. A click while it is
        /// open closes it, whichever button opened it. Otherwise the popup opens showing the
        /// extraction-tab comments for the row ID in the button's Tag.
        /// </summary>
        private void BtnMillExtractionComment_Click(object sender, RoutedEventArgs e)
        {
            var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;

            GrdMillExtractionCommentPopup.PlacementTarget = toggleButton;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            //get comments for specific mill data item
            var id = Converters.getIntValue(toggleButton.Tag);

            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> commentsList = new List<UserCommentVM>();
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, Constants.MILL_EXTRACTION_TAB, id))
            {
                // Copies the creator ID, comment text and user name from each stored comment into
                // a view model for the popup.
                commentsList.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = commentsList;

        }

        /// <summary>
        /// Hides the comment grids of the extraction, electricity, fuel, EFB and compost sections.
        /// </summary>
        private void setCommentAbility()
        {
            GrdMillExtractionComment.Visibility = Visibility.Hidden;
            GrdMillElectricityComment.Visibility = Visibility.Hidden;
            GrdMillFuelComment.Visibility = Visibility.Hidden;
            GrdMillEFBComment.Visibility = Visibility.Hidden;
            GrdMillCompostComment.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Same toggle as the extraction handler and the same popup and items control, but comments
        /// are looked up under the electricity tab constant.
        /// </summary>
        private void BtnMillElectricityComment_Click(object sender, RoutedEventArgs e)
        {
            var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;

            GrdMillExtractionCommentPopup.PlacementTarget = toggleButton;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            //get comments for specific mill data item
            var id = Converters.getIntValue(toggleButton.Tag);

            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> commentsList = new List<UserCommentVM>();
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, Constants.MILL_ELETRICITY_TAB, id))
            {
                commentsList.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = commentsList;
        }


        /// <summary>
        /// Same toggle and shared popup, with comments looked up under the mill fuel tab constant.
        /// </summary>
        private void BtnMillFuelComment_Click(object sender, RoutedEventArgs e)
        {
            var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;

            GrdMillExtractionCommentPopup.PlacementTarget = toggleButton;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            //get comments for specific mill data item
            var id = Converters.getIntValue(toggleButton.Tag);

            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> commentsList = new List<UserCommentVM>();
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, Constants.MILL_MILL_FUEL_TAB, id))
            {
                commentsList.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = commentsList;
        }

        /// <summary>
        /// Same toggle and shared popup, with comments looked up under the EFB tab constant.
        /// </summary>
        private void BtnMillEFBComment_Click(object sender, RoutedEventArgs e)
        {
            var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;

            GrdMillExtractionCommentPopup.PlacementTarget = toggleButton;
            if (GrdMillExtractionCommentPopup.IsOpen)
            {
                GrdMillExtractionCommentPopup.IsOpen = false;
                return;
            }

            //get comments for specific mill data item
            var id = Converters.getIntValue(toggleButton.Tag);

            // Comments saved for this field: the tab's constant, indexed by the row ID in Tag.
            List<UserCommentVM> commentsList = new List<UserCommentVM>();
            foreach (UserCommentModel item in userComments.getByMillAssessmentAndConstantAndIndex(millAssessmentModel.MillAssessmentID, Constants.MILL_EFB_TAB, id))
            {
                commentsList.Add(new UserCommentVM() { UserId = item.created_by_id, UserComment = item.jhi_comment, UserName = item.user_name });
            }
            GrdMillExtractionCommentPopup.IsOpen = true;
            MillDataCommentItemsControl.ItemsSource = commentsList;
        }
    }
}
