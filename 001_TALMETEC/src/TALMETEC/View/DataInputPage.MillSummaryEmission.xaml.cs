/*
 * Computes the mill's emission summary for the assessment in millAssessmentModel, using the
 * selected mill ID and language code stored in application properties. Input tables come from the
 * production, PK crushing, POME, default-value and FFB services, and summaryFinalMillFormula2
 * returns one figure per category and supplier type (Own, Group, 3rd Party), which are summed into
 * running totals. Those totals, the mill credit total and the extraction rates split emissions
 * across CPO and PK, and the crusher pool across PKO and PKE. The steps run in a fixed order:
 * crusher save, product grid, table save, credits and pie charts, plantation grid, then the bar
 * charts. The outer catch turns any failure into one message and leaves earlier steps in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GarveLin.Data.DataModel;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using WELVIRIO;
using WELVIRIO.Constants;
using WELVIRIO.Helpers;

using System.Windows.Markup;
using System.Data;
using System.ComponentModel;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Xceed.Wpf.Toolkit;
using GarveLin.Data.VirtualModel;

namespace TALMETEC.View
{
    /// <summary>
    /// Interaction logic for DataInputPage.xaml
    /// </summary>
    /// 
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// Builds the mill summary for the current assessment. It totals emissions and sinks per
        /// supplier type and allocates them to CPO, PK, PKO and PKE. It saves those product
        /// figures, then fills the product grid, the plantation emission/sink grid and the charts.
        /// </summary>
        private void loadMillSummaryEmissionData()
        {
           
            // Any parse failure or missing row in the steps below ends in the single message at
            // the bottom. Grids and saves completed before the failure keep their new contents.
            try
            {
                // Only entry 6 of this list is read further down, where it becomes
                // mpob_eu_conversion and so the sole input to the EFB power credit. It is read
                // before any service query, so if getMillEFBGridData throws, none of the queries
                // below run and control goes straight to the outer message.
                List<MillInputEFBModel> efbGridData = getMillEFBGridData();
                // Rows go into this list in display order: the Emission Source header, six
                // emission rows, the Sinks header, two sink rows and the Total row. The list is
                // bound to GridMillSummaryPlantationEmissionSinks only after every row is added,
                // so a failure part way leaves that grid showing its previous contents.
                List<MillSummaryEmissionSinksGrid> msedGrid = new List<MillSummaryEmissionSinksGrid>();

                // These running totals feed the Total row. total1 and total2 hold tonnes for Own
                // and 3rd Party, and group1 holds tonnes for Group. own1, group2 and outgrower2
                // hold per-hectare figures. own2, group3 and outgrower3 hold per-FFB figures. Each
                // category block below must add to the same accumulators, or the Total row stops
                // matching the rows above it.
                double own1 = 0;
                double own2 = 0;
                // group1 mixes sources. Most blocks add Group tonnes from
                // cal_field_emission_tco2e, but the N2O block adds the two peat-fertiliser values
                // from getTotalN2OFertiliserPeatFert.
                double group1 = 0;
                double group2 = 0;
                double group3 = 0;
                double outgrower2 = 0;
                double outgrower3 = 0;
                double total1 = 0;
                // total2 is summed like total1 but does not appear in the Total row. It reaches
                // only the bar field chart and the PKS method, while total_own_1 takes g1_3rd for
                // the third-party share.
                double total2 = 0;

                double mill_weight_ISPO_on_ZENBEREL = 0;

                // Whatever value this starts with, the try block further down always reassigns it,
                // either from EFB entry 6 or to 2.0 in its catch.
                double mpob_eu_conversion = 2;

                // Rows 0 and 1 are read by position further down. Row 0 goes through double.Parse
                // with no empty check, so an empty cell there throws and ends the summary. Row 1
                // is also read through Converters.getDoubleValue for f46.
                DataTable dtMillInput = millInputProductionService.GetProductionValue(millAssessmentModel.MillAssessmentID);
                // Rows 0, 1, 3, 6 and 8 are read by index below, so the table must hold at least
                // nine rows. Row 0 gives the Status flag for the crusher save, rows 1 and 3 give
                // the crushed total, and rows 6 and 8 give the crusher CPO and PK outputs.
                DataTable dtPKCrushing = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentModel.MillAssessmentID);
                DataTable dtFFB = millInputFFBService.GetFFBValue(millAssessmentModel.MillAssessmentID);
                // Rows are picked by position, so the order in which GetPOMEValueByMillID returns
                // them decides which value each read gets. A table with fewer than 13 rows throws
                // at the row 12 read.
                DataTable dtPOME = millInputPOMEService.GetPOMEValueByMillID(millAssessmentModel.MillAssessmentID);
                // The selected mill ID and language code come from application properties. A
                // missing or non-numeric mill ID throws before any calculation starts.
                DataTable dtDefaultValueMill = defaultValueMillService.GetDefaultValueMillForUser(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), millAssessmentModel.MillAssessmentID);
                DataTable dtEFB = millInputEFBService.GetEFBValue(millAssessmentModel.MillAssessmentID);

                // An empty POME cell at row 2 reads as 0. The table needs at least three rows.
                double n = double.Parse(dtPOME.Rows[2]["DescriptionValue"].ToString() == "" ? "0" : dtPOME.Rows[2]["DescriptionValue"].ToString());

                
                ///get default value from mill input
                double l = 0;
                double s = 0;
                double u_t = 0;
                // CustomValue wins over DefaultValue whenever it is not empty. ID 3 fills u_t, ID
                // 1 fills s and ID 4 fills l, and other IDs are ignored. If an ID repeats, the
                // last row wins. If an ID is absent, its variable stays 0.
                foreach (DataRow dr in dtDefaultValueMill.Rows)
                {
                    // IDs are matched as text, so an ID stored as "03" or with surrounding spaces
                    // matches no branch, and its variable stays 0.
                    if (dr["ID"].ToString() == "3")
                    {
                        // If both CustomValue and DefaultValue are empty, double.Parse gets an
                        // empty string and throws, which ends the summary through the outer catch.
                        // A CustomValue of "0" still wins over the default, because only an empty
                        // string falls back.
                        u_t = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                    }
                    else if (dr["ID"].ToString() == "1")
                    {
                        // s is the second argument to POME_t_yearNo. With the FFB weight it gives
                        // pome_t_year_no, which every N2O fertiliser call receives.
                        s = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                    }
                    else if (dr["ID"].ToString() == "4")
                    {
                        // l is the second argument to SumOfEFB. The rounded result becomes
                        // mill_EFB_extraction_rate, which every N2O fertiliser call also receives.
                        l = double.Parse(dr["CustomValue"].ToString() == "" ? dr["DefaultValue"].ToString() : dr["CustomValue"].ToString());
                    }
                }

                double.Parse(dtPOME.Rows[12]["DescriptionValue"].ToString() == "" ? "0" : dtPOME.Rows[12]["DescriptionValue"].ToString());
                
                // The assessment year is passed as a string to every N2O fertiliser calculation
                // below.
                int yearAssessment = assessmentService.GetAssesmentYearById(assessmentID, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));

                // Only the totalFfbProcessed column of the first row is read from this result. An
                // empty cell is handled the same way as a missing row.
                DataTable dt = millInputFFBService.GetFFBValueTotal(millAssessmentModel.MillAssessmentID);
                if (dt.Rows.Count > 0)
                {
                    // This processed FFB weight is the single denominator for the CPO and PK
                    // extraction rates. It also sizes EFB and POME and goes into the CPO/PK
                    // allocation. If the total row is missing or empty it stays 0 for all of
                    // these.
                    mill_weight_ISPO_on_ZENBEREL = double.Parse(dt.Rows[0]["totalFfbProcessed"].ToString() == "" ? "0" : dt.Rows[0]["totalFfbProcessed"].ToString());
                }

                /**get mill production**/
                List<MillExtractionVM> listMillInput = millInputProductionService.GetProductionValueAsList(millAssessmentModel.MillAssessmentID);
                /**end**/




                try
                {
                    // The EFB grid must have at least seven entries. Any failure to read entry 6,
                    // whether from a short list or a value that won't convert, falls back to 2.0,
                    // the same as the initial value.
                    mpob_eu_conversion = Converters.getDoubleValue(efbGridData[6].DescriptionValue);
                }
                catch (Exception)
                {
                    // Catching here keeps an unreadable entry 6 from reaching the outer catch, so
                    // the summary still completes with the 2.0 factor.
                    mpob_eu_conversion = 2.0;
                }
                
                // The POME result is the first input to the mill credit total, and it is also
                // shown on the credits and palm-kernel charts.
                double e = loadPOMEDataCalc();
                

                // The production list must hold CPO at index 0 and PK at index 1. A shorter list
                // throws and the summary is abandoned.
                double mill_CPO_production_num = listMillInput[0].DescriptionValue;
                // The DescriptionValue fields are assigned straight to doubles, so no parsing
                // happens here. Nothing has been bound or saved yet, so a throw at this point
                // leaves every grid and chart as it was.
                double mill_PK_production_num = listMillInput[1].DescriptionValue;

                ///**calculation for extraction rates(CPO and PK)
                double mill_CPO_extraction_rate = millInputExtractionFormula.ExtractionRate(mill_CPO_production_num, mill_weight_ISPO_on_ZENBEREL);
                // Both rates share mill_weight_ISPO_on_ZENBEREL as denominator, so they move
                // together when the FFB total changes. Each rate goes to calculateCPO, calculatePK
                // and the crusher save, and appears twice in the PKS call.
                double mill_PK_extraction_rate = millInputExtractionFormula.ExtractionRate(mill_PK_production_num, mill_weight_ISPO_on_ZENBEREL);
                /**end**/

                double mill_EFB_extraction_rate = Math.Round(millInputEFBFormula.SumOfEFB(mill_weight_ISPO_on_ZENBEREL, l), 2);

                /**calculation for POME**/
                double pome_t_year_no = millInputPOMEFormula.POME_t_yearNo(mill_weight_ISPO_on_ZENBEREL, s);
                /**end**/



                /**CASE 1**/
                double energy_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "1", millAssessmentModel.MillAssessmentID);
                // Own and 3rd Party tonnes come from cal_field_emission_tco2e2, while Group tonnes
                // come from cal_field_emission_tco2e. Every non-N2O category block below keeps
                // that split, and each calls the per-ha and per-FFB methods for all three supplier
                // types.
                double energy_field9_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "1", millAssessmentModel.MillAssessmentID);
                // The second argument is the category code as a string: 1 here, then 3, 4, 5, 6,
                // 7, 2 and 8 below. Category 1 is shown as the Land Conservation row.
                double energy_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "1", millAssessmentModel.MillAssessmentID);
                double energy_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "1", millAssessmentModel.MillAssessmentID);
                double energy_field10_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "1", millAssessmentModel.MillAssessmentID);
                double energy_field11_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "1", millAssessmentModel.MillAssessmentID);
                double energy_field12_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "1", millAssessmentModel.MillAssessmentID);
                double energy_field13_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "1", millAssessmentModel.MillAssessmentID);
                double energy_field14_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "1", millAssessmentModel.MillAssessmentID);

                // Each figure from this block lands in exactly one accumulator. Own tonnes go to
                // total1, 3rd Party tonnes to total2 and Group tonnes to group1, and the per-ha
                // and per-FFB figures go into the own, group and outgrower pairs.
                total1 += energy_field5_calculation; total2 += energy_field9_calculation; own1 += energy_field6_calculation;
                own2 += energy_field7_calculation; group1 += energy_field10_calculation; group2 += energy_field11_calculation;
                group3 += energy_field12_calculation; outgrower2 += energy_field13_calculation; outgrower3 += energy_field14_calculation;
                /**end CASE 1**/


                /**CASE 3**/
                double m2_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "3", millAssessmentModel.MillAssessmentID);
                // Category 3 supplies the "CO2 Emission from Fertilizer" row and the barchart_f_7
                // bar. Its values go into the accumulators the same way as category 1.
                double m2_field9_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "3", millAssessmentModel.MillAssessmentID);
                double m2_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "3", millAssessmentModel.MillAssessmentID);
                double m2_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "3", millAssessmentModel.MillAssessmentID);
                // Group tonnes for category 3 come from cal_field_emission_tco2e. They fill Group1
                // of the CO2 fertiliser row and are added to group1.
                double m2_field10_calculation = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "3", millAssessmentModel.MillAssessmentID);
                double m2_field11_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "3", millAssessmentModel.MillAssessmentID);
                double m2_field12_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "3", millAssessmentModel.MillAssessmentID);
                double m2_field13_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "3", millAssessmentModel.MillAssessmentID);
                double m2_field14_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "3", millAssessmentModel.MillAssessmentID);


                // These use the same mapping as category 1, so the CO2 fertiliser row is counted
                // once in each Total cell.
                total1 += m2_field5_calculation; total2 += m2_field9_calculation; own1 += m2_field6_calculation;
                own2 += m2_field7_calculation; group1 += m2_field10_calculation; group2 += m2_field11_calculation;
                group3 += m2_field12_calculation; outgrower2 += m2_field13_calculation; outgrower3 += m2_field14_calculation;
                /**end CASE 3**/





                /**CASE 4**/
                summaryFinalMillFormula2.getTotalN2OFertiliser2("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);
                // m3_f_5_c is the Own N2O total from getTotalN2OFertiliser2. It drives the per-ha
                // and per-FFB values added to own1 and own2 and feeds the N2O bars. The grid's Own
                // cells use the peat-fertiliser values instead.
                double m3_f_5_c = summaryFinalMillFormula2.getTotalN2OFertiliser2("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);
                // Unlike the other per-ha and per-FFB calls, these two take a precomputed N2O
                // total as a fourth argument. The category code stays "4" here.
                double m3_field5_calculation = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Own", "4", millAssessmentModel.MillAssessmentID, m3_f_5_c);
                double m3_field6_calculation = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Own", "4", millAssessmentModel.MillAssessmentID, m3_f_5_c);


                summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);//peatfert

                // The last argument selects the category. The 4 results feed the "N2O Emissions
                // from Peat" row, and the 5 results feed the "N2O Emissions from Fertilizer" row.
                double m3_f_5_c_peat = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);
                // These Own category 4 per-ha and per-FFB values appear only in the peat row's
                // Own2 and Own3 cells. They are not added to own1 or own2.
                double m3_field5_calculation_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Own", "4", millAssessmentModel.MillAssessmentID, m3_f_5_c_peat);
                double m3_field6_calculation_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Own", "4", millAssessmentModel.MillAssessmentID, m3_f_5_c_peat);


                summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);
                // m3_f_6_c_peat holds the category 5 Own total. It is the Own1 cell of the
                // fertiliser row and is added to total1 along with the category 4 value.
                double m3_f_6_c_peat = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Own", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);
                // The category 5 per-ha and per-FFB values for Own reach only the fertiliser row's
                // Own2 and Own3 cells.
                double m3_field5_calculation_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Own", "5", millAssessmentModel.MillAssessmentID, m3_f_6_c_peat);
                double m3_field6_calculation_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Own", "5", millAssessmentModel.MillAssessmentID, m3_f_6_c_peat);


                /// CASE 4 - group
                double group_n2o_output = summaryFinalMillFormula2.getTotalN2OFertiliser2("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                   , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);
                // m3_f_6_c_g comes from getTotalN2OFertiliser rather than the variant used for
                // group_n2o_output. It is used only in the N2O bar and the bar field chart.
                double m3_f_6_c_g = summaryFinalMillFormula2.getTotalN2OFertiliser("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                   , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);
                // The Group per-ha and per-FFB N2O values use group_n2o_output and are the ones
                // added to group2 and group3. The grid's Group cells show the peat-fertiliser
                // figures.
                double m3_field6_calculation_g = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Group", "4", millAssessmentModel.MillAssessmentID, group_n2o_output);
                double m3_field7_calculation_g = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Group", "4", millAssessmentModel.MillAssessmentID, group_n2o_output);
                
                // group_n2o_output_f2 drives the Group per-ha and per-FFB cells of the peat row.
                // The Group1 tonnes cell and group1 take m3_f_6_c_g_peat, which comes from
                // getTotalN2OFertiliserPeatFert.
                double group_n2o_output_f2 = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);

                double m3_f_6_c_g_peat = summaryFinalMillFormula2.getTotalN2OFertiliserPeatFert("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);
                double m3_field6_calculation_g_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Group", "4", millAssessmentModel.MillAssessmentID, group_n2o_output_f2);
                double m3_field7_calculation_g_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Group", "4", millAssessmentModel.MillAssessmentID, group_n2o_output_f2);

                // Category 5 for Group uses the same pairing: group_n2o_output_f3 for the per-ha
                // and per-FFB cells, and m3_f_6_c_g_peat2 for the tonnes cell.
                double group_n2o_output_f3 = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                     , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);

                // Together with m3_f_6_c_g_peat it forms the group1 addition, so the Total row's
                // Group1 includes both peat-fertiliser categories.
                double m3_f_6_c_g_peat2 = summaryFinalMillFormula2.getTotalN2OFertiliserPeatFert("Group", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);
                double m3_field6_calculation_g_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("Group", "5", millAssessmentModel.MillAssessmentID, group_n2o_output_f3);
                double m3_field7_calculation_g_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("Group", "5", millAssessmentModel.MillAssessmentID, group_n2o_output_f3);


                /// CASE 4 -3rd party
                double m3_f_6_c_3rd = summaryFinalMillFormula2.getTotalN2OFertiliser2("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);
                // The third-party per-ha and per-FFB N2O values from the category 4 total feed
                // outgrower2 and outgrower3, not the grid cells.
                double m3_field6_calculation_3rd = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("3rd Party", "4", millAssessmentModel.MillAssessmentID, m3_f_6_c_3rd);
                double m3_field7_calculation_3rd = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("3rd Party", "4", millAssessmentModel.MillAssessmentID, m3_f_6_c_3rd);

                // m3_f_6_c_peat_3rd is the third-party value placed in the N2O bar and the bar
                // field chart.
                double m3_f_6_c_peat_3rd = summaryFinalMillFormula2.getTotalN2OFertiliser2("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID);

                // gn2o_output_3rd drives the third-party per-ha and per-FFB cells of the peat row.
                // The Outgrower1 tonnes cell uses m3_f_6_c_3rd_peat.
                double gn2o_output_3rd = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);

                double m3_f_6_c_3rd_peat = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 4);
                double m3_field6_calculation_3rd_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("3rd Party", "4", millAssessmentModel.MillAssessmentID, gn2o_output_3rd);
                double m3_field7_calculation_3rd_peat = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("3rd Party", "4", millAssessmentModel.MillAssessmentID, gn2o_output_3rd);

                // Category 5 for 3rd Party follows the same pattern, with gn2o_output_3rd2 for the
                // per-ha and per-FFB cells and m3_f_6_c_3rd_peat2 for tonnes.
                double gn2o_output_3rd2 = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                                        , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);

                double m3_f_6_c_3rd_peat2 = summaryFinalMillFormula2.getTotalN2OFertiliser2PeatFert("3rd Party", int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), millAssessmentModel.MillAssessmentID
                    , Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), yearAssessment.ToString(), pome_t_year_no, mill_EFB_extraction_rate, assessmentID, 5);
                double m3_field6_calculation_3rd_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2eha("3rd Party", "5", millAssessmentModel.MillAssessmentID, gn2o_output_3rd2);
                double m3_field7_calculation_3rd_peat2 = summaryFinalMillFormula2.cal_field_n20_emission_tco2effb("3rd Party", "5", millAssessmentModel.MillAssessmentID, gn2o_output_3rd2);



                // The own per-ha and per-FFB totals take the category 4 values built from
                // getTotalN2OFertiliser2. total1, group1 and total2 take the peat-fertiliser
                // tonnes for categories 4 and 5. The two peat rows in the grid show the category 4
                // and 5 values.
                own1 += m3_field5_calculation;
                own2 += m3_field6_calculation;
                // For example, Group peat tonnes of 3.2 and Group fertiliser tonnes of 1.8 add 5.0
                // to group1.
                group1 += m3_f_6_c_g_peat + m3_f_6_c_g_peat2;
                group2 += m3_field6_calculation_g;
                group3 += m3_field7_calculation_g;
                outgrower2 += m3_field6_calculation_3rd;
                outgrower3 += m3_field7_calculation_3rd;
                // The Own1 cells of the peat and fertiliser rows hold these same two values, so
                // the Total row's Own1 stays in step with them.
                total1 += m3_f_5_c_peat + m3_f_6_c_peat;
                // These are also the two Outgrower1 cells of those rows, though the Total row's
                // Outgrower1 shows g1_3rd rather than total2.
                total2 += m3_f_6_c_3rd_peat + m3_f_6_c_3rd_peat2;





                /// case 6
                double m6_f_5_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "6", millAssessmentModel.MillAssessmentID);
                // m6_f_7_c is the third-party fuel tonnes. It fills Outgrower1 of the Fuel
                // Consumption row and is added to total2.
                double m6_f_7_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "6", millAssessmentModel.MillAssessmentID);
                double m6_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "6", millAssessmentModel.MillAssessmentID);
                double m6_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "6", millAssessmentModel.MillAssessmentID);
                // Group fuel tonnes come from cal_field_emission_tco2e. They are shown in Group1
                // and added to group1.
                double m6_f_8_c = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "6", millAssessmentModel.MillAssessmentID);


                double m6_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "6", millAssessmentModel.MillAssessmentID);
                double m6_field8_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "6", millAssessmentModel.MillAssessmentID);



                // The third-party fuel per-ha and per-FFB values fill Outgrower2 and Outgrower3
                // and are added to outgrower2 and outgrower3.
                double m6_field10_c = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "6", millAssessmentModel.MillAssessmentID);
                double m6_field11_c = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "6", millAssessmentModel.MillAssessmentID);

                // Category 6 uses the same accumulator mapping as category 1, so the Fuel
                // Consumption row counts toward the Total row.
                own1 += m6_field5_calculation; own2 += m6_field7_calculation;
                group1 += m6_f_8_c; group2 += m6_field6_calculation; group3 += m6_field8_calculation;
                outgrower2 += m6_field10_c; outgrower3 += m6_field11_c;
                total1 += m6_f_5_c; total2 += m6_f_7_c;








                // Category 7 feeds the "Peat Oxidation" row.
                double m7_f_5_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "7", millAssessmentModel.MillAssessmentID);
                double m7_f_6_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "7", millAssessmentModel.MillAssessmentID);
                double m7_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "7", millAssessmentModel.MillAssessmentID);
                double m7_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "7", millAssessmentModel.MillAssessmentID);
                // Group peat oxidation tonnes fill Group1 of that row. m7_f_6_c above holds the
                // third-party tonnes shown in Outgrower1.
                double m7_f_7_c = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "7", millAssessmentModel.MillAssessmentID);
                

                double m7_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "7", millAssessmentModel.MillAssessmentID);
                double m7_field8_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "7", millAssessmentModel.MillAssessmentID);

                
                double m7_field10_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "7", millAssessmentModel.MillAssessmentID);
                double m7_field11_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "7", millAssessmentModel.MillAssessmentID);

                // Peat oxidation counts toward the Total row with the same mapping as category 1.
                own1 += m7_field5_calculation; own2 += m7_field7_calculation;
                group1 += m7_f_7_c; group2 += m7_field6_calculation; group3 += m7_field8_calculation;
                outgrower2 += m7_field10_calculation; outgrower3 += m7_field11_calculation;
                total1 += m7_f_5_c; total2 += m7_f_6_c;






                // Category 2 feeds the "Crop Sequestration" row under Sinks. Its values go into
                // the same accumulators as the emission categories.
                double m8_f_5_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "2", millAssessmentModel.MillAssessmentID);
                // m8_f_6_c holds the third-party crop sequestration tonnes from
                // cal_field_emission_tco2e2. It is shown in Outgrower1, added to total2 and used
                // in the bars.
                double m8_f_6_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "2", millAssessmentModel.MillAssessmentID);
                double m8_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "2", millAssessmentModel.MillAssessmentID);
                double m8_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "2", millAssessmentModel.MillAssessmentID);
                double m8_f_7_c = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "2", millAssessmentModel.MillAssessmentID);

                double m8_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "2", millAssessmentModel.MillAssessmentID);
                double m8_field8_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "2", millAssessmentModel.MillAssessmentID);
                double m8_f_10_c = summaryFinalMillFormula2.cal_field_emission_tco2e("3rd Party", "2", millAssessmentModel.MillAssessmentID);



                double m8_field10_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "2", millAssessmentModel.MillAssessmentID);
                double m8_field11_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "2", millAssessmentModel.MillAssessmentID);

                // Sink values are added, not subtracted, so their effect on the totals comes
                // entirely from the sign the formula methods return.
                own1 += m8_field5_calculation; own2 += m8_field7_calculation;
                group1 += m8_f_7_c; group2 += m8_field6_calculation; group3 += m8_field8_calculation;
                outgrower2 += m8_field10_calculation; outgrower3 += m8_field11_calculation;
                total1 += m8_f_5_c; total2 += m8_f_6_c;



                /// other
                double m9_F5_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("Own", "8", millAssessmentModel.MillAssessmentID);
                // Category 8 supplies the "Crop Sequestration in Conservation Areas" row. Unlike
                // the other category rows, that row rounds its Own tonnes cell to 2 decimals.
                double m9_f_6_c = summaryFinalMillFormula2.cal_field_emission_tco2e2("3rd Party", "8", millAssessmentModel.MillAssessmentID);
                double m9_field5_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Own", "8", millAssessmentModel.MillAssessmentID);
                double m9_field7_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Own", "8", millAssessmentModel.MillAssessmentID);
                double m9_f_7_c = summaryFinalMillFormula2.cal_field_emission_tco2e("Group", "8", millAssessmentModel.MillAssessmentID);

                double m9_field6_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("Group", "8", millAssessmentModel.MillAssessmentID);
                double m9_field8_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("Group", "8", millAssessmentModel.MillAssessmentID);



                double m9_field10_calculation = summaryFinalMillFormula2.cal_field_emission_tco2eha("3rd Party", "8", millAssessmentModel.MillAssessmentID);
                double m9_field11_calculation = summaryFinalMillFormula2.cal_field_emission_tco2effb("3rd Party", "8", millAssessmentModel.MillAssessmentID);

                // Category 8 is the last block added to the totals. The Total row and total_own_1
                // are built from the accumulators as they stand after this line.
                own1 += m9_field5_calculation; own2 += m9_field7_calculation;
                group1 += m9_f_7_c; group2 += m9_field6_calculation; group3 += m9_field8_calculation;
                outgrower2 += m9_field10_calculation; outgrower3 += m9_field11_calculation;
                total1 += m9_F5_c; total2 += m9_f_6_c;




                // Supplier type 1 is own, 2 is group and 3 is third party. Each query must return
                // at least one row, or indexing Rows[0] throws and the summary is abandoned.
                DataTable dt_own = millService.GetSumHaSumFFBByMillAssessmentAndSupplierType(millAssessmentModel.MillAssessmentID, 1);
                DataTable dt_group = millService.GetSumHaSumFFBByMillAssessmentAndSupplierType(millAssessmentModel.MillAssessmentID, 2);
                DataTable dt_3rd = millService.GetSumHaSumFFBByMillAssessmentAndSupplierType(millAssessmentModel.MillAssessmentID, 3);

                // These are the allocated totals per supplier type. They drive the pie chart, and
                // the third-party value also feeds total_own_1 and the Total row's Outgrower1
                // cell.
                double g1_own = dt_own.Rows[0]["TotalEmissionAllocated"].ToString() == "" ? 0 : double.Parse(dt_own.Rows[0]["TotalEmissionAllocated"].ToString());
                double g1_group = dt_group.Rows[0]["TotalEmissionAllocated"].ToString() == "" ? 0 : double.Parse(dt_group.Rows[0]["TotalEmissionAllocated"].ToString());
                // g1_3rd is the only one of these three allocated values that also enters the CPO
                // and PK allocation, through total_own_1. g1_own and g1_group go only to the pie
                // chart.
                double g1_3rd = dt_3rd.Rows[0]["TotalEmissionAllocated"].ToString() == "" ? 0 : double.Parse(dt_3rd.Rows[0]["TotalEmissionAllocated"].ToString());

                double total_own_calculation_a = dt_own.Rows[0]["totalEmissionPerFfb"].ToString() == "" ? 0 : double.Parse(dt_own.Rows[0]["totalEmissionPerFfb"].ToString());
                // An empty group per-FFB cell reads as 1, every other empty cell from these three
                // queries as 0.
                double total_group_calculation_a = dt_group.Rows[0]["totalEmissionPerFfb"].ToString() == "" ? 1 : double.Parse(dt_group.Rows[0]["totalEmissionPerFfb"].ToString());
                double total_3rd_calculation_a = dt_3rd.Rows[0]["totalEmissionPerFfb"].ToString() == "" ? 0 : double.Parse(dt_3rd.Rows[0]["totalEmissionPerFfb"].ToString());

                double total_own_calculation_b = dt_own.Rows[0]["totalEmissionPerHa"].ToString() == "" ? 0 : double.Parse(dt_own.Rows[0]["totalEmissionPerHa"].ToString());
                double total_group_calculation_b = dt_group.Rows[0]["totalEmissionPerHa"].ToString() == "" ? 0 : double.Parse(dt_group.Rows[0]["totalEmissionPerHa"].ToString());
                double total_3rd_calculation_b = dt_3rd.Rows[0]["totalEmissionPerHa"].ToString() == "" ? 0 : double.Parse(dt_3rd.Rows[0]["totalEmissionPerHa"].ToString());


                /// mill emission credits
                double dieselEmission = summaryFinalMillFormula2.cal_dieseltco2e(millAssessmentModel.MillAssessmentID, Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(),
                    int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()));
                // The imported electricity, mill electricity and shell figures are negated here so
                // they reduce the credit total. Diesel and EFB power keep the sign their own
                // calculation returns.
                double importedElectricityCredit = -summaryFinalMillFormula2.cal_imported_electricitytco2e(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                    millAssessmentModel.MillAssessmentID, Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
                double millElectricityCredit = -summaryFinalMillFormula2.cal_mill_electricitytco2e(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                    millAssessmentModel.MillAssessmentID, Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
                double shellCredit = -summaryFinalMillFormula2.cal_shell_credittco2e(int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()),
                    millAssessmentModel.MillAssessmentID, Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
                // The EFB power credit depends only on the conversion factor from EFB entry 6, or
                // on 2.0 when that entry can't be read.
                double efbPowerCredit = summaryFinalMillFormula2.cal_efbpower_credittco2e(mpob_eu_conversion);
                // All six arguments are doubles, so their order must match the parameters of
                // Total_tco2e_MillEmissionCredits, and a swap would still compile. The result
                // enters total_own_1, the CPO and PK allocation, the pie chart and the PKS method.
                double totalMillEmissionCredits = summaryFinalMillFormula2.Total_tco2e_MillEmissionCredits(e, dieselEmission, importedElectricityCredit, millElectricityCredit, shellCredit, efbPowerCredit);

                // Total PK crushed comes from rows 1 and 3 of the PK crushing table. The crusher
                // CPO and PK rates below divide rows 6 and 8 by this total.
                double total_pk_crushed = millInputPKCrushingFormula.TotalPKCrushed(Converters.getDoubleValue(dtPKCrushing.Rows[1]["DescriptionValue"]),
                    Converters.getDoubleValue(dtPKCrushing.Rows[3]["DescriptionValue"]));


                /// calculation extraction rates 1
                double crusher_CPO_extraction_rate = millInputPKCrushingFormula.ExtractionRate(Converters.getDoubleValue(dtPKCrushing.Rows[6]["DescriptionValue"]), total_pk_crushed);
                // Both crusher rates divide by the unrounded total_pk_crushed. The PKO and PKE
                // split further down receives the rounded f51 instead.
                double crusher_PK_extraction_rate = millInputPKCrushingFormula.ExtractionRate(Converters.getDoubleValue(dtPKCrushing.Rows[8]["DescriptionValue"]), total_pk_crushed);

                /// calculation extraction rates 2
                double mill_CPO_extraction_rate2 = dtPKCrushing.Rows[6]["DescriptionValue"].ToString() == "" ? 0 : double.Parse(dtPKCrushing.Rows[6]["DescriptionValue"].ToString());
                double mill_PK_extraction_rate2 = dtPKCrushing.Rows[8]["DescriptionValue"].ToString() == "" ? 0 : double.Parse(dtPKCrushing.Rows[8]["DescriptionValue"].ToString());

                /// calculation extraction rates 3
                double mill_CPO_production = double.Parse(dtMillInput.Rows[0]["DescriptionValue"].ToString());
                double mill_PK_production2 = double.Parse(dtMillInput.Rows[1]["DescriptionValue"].ToString());



                // total_own_1, set next, adds Own tonnes, Group tonnes, the allocated third-party
                // total and the credit total. For example, 100 + 50 + 30 + (-20) gives 160, which
                // calculateCPO and calculatePK receive along with the credit total, both mill
                // rates and the FFB weight.
                List<MillEmissionSummaryGrid> msGrid = new List<MillEmissionSummaryGrid>();

                /// total data
                double total_own_1 = total1 + group1 + g1_3rd + totalMillEmissionCredits;

                /// calculation CPO
                double CPO_tCO2_eco = summaryFinalMillFormula2.calculateCPO(total_own_1, totalMillEmissionCredits, mill_PK_extraction_rate, mill_CPO_extraction_rate, mill_weight_ISPO_on_ZENBEREL);

                /// calculation PK
                double PK_tCO2_eco = summaryFinalMillFormula2.calculatePK(total_own_1, totalMillEmissionCredits, mill_PK_extraction_rate, mill_CPO_extraction_rate, mill_weight_ISPO_on_ZENBEREL);


                /// save to mill_crusher_carry_forwards
                bool f22 = (dtPKCrushing.Rows[0]["Status"].ToString() == "1") ? true : false;
                // f37a is the FFB weight under another name and goes to the crusher save and to
                // loadMillSummaryEmissionCredits. f22 above is true only when Status in PK
                // crushing row 0 is exactly "1".
                double f37a = mill_weight_ISPO_on_ZENBEREL;
                // This save uses the PK figure just computed, so it must stay after calculatePK.
                summaryFinalMillFormula2.cal_crusher_carried_forward(millAssessmentModel.MillAssessmentID, Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString(), f22, PK_tCO2_eco, mill_CPO_extraction_rate,
                    mill_PK_extraction_rate, f37a, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), assessmentID);



                // f46 reads the same production row as mill_PK_production2, but through
                // Converters.getDoubleValue, and it is passed to the PKS method.
                double f46 = Converters.getDoubleValue(dtMillInput.Rows[1]["DescriptionValue"]);
                // _pkFromOwnMill takes the unrounded PK figure, so it has to run after
                // calculatePK.
                double f47 = summaryFinalMillFormula2._pkFromOwnMill(PK_tCO2_eco, millAssessmentModel.MillAssessmentID);
                double f48 = summaryFinalMillFormula2._pkFromOtherSource(millAssessmentModel.MillAssessmentID);
                // The fuel figure for the crusher pool is looked up with the assessment ID, then
                // the selected mill ID, then the language code.
                double f49 = summaryFinalMillFormula2._millFuelConsumption(millAssessmentModel.MillAssessmentID, int.Parse(Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDMILLID].ToString()), Application.Current.Properties[Constants.APP_PROPERTY_SELECTEDLANCODE].ToString());
                // The crusher's emission pool adds PK from the own mill, PK from other sources and
                // crusher fuel. PKO and PKE then divide this pool between them.
                double f50 = summaryFinalMillFormula2.Sum_Of_Emission_PK_Crusher(f47, f48, f49);
                // This recomputes the same crushed total rounded to 2 decimals, for example
                // 1234.567 becomes 1234.57. The PKO and PKE split uses this rounded figure.
                double f51 = Math.Round(millInputPKCrushingFormula.TotalPKCrushed(Converters.getDoubleValue(dtPKCrushing.Rows[1]["DescriptionValue"]),
                    Converters.getDoubleValue(dtPKCrushing.Rows[3]["DescriptionValue"])), 2);
                // PKO and PKE divide the pool f50 using the crusher PK rate, the crusher CPO rate
                // and the rounded crushed total f51, passed in that order.
                double f53 = summaryFinalMillFormula2.calculatePKO(f50, crusher_PK_extraction_rate, crusher_CPO_extraction_rate, f51);
                // f54 may come back infinite. The grid row and the saved row both turn that into
                // 0.
                double f54 = summaryFinalMillFormula2.calculatePKE(f50, crusher_PK_extraction_rate, crusher_CPO_extraction_rate, f51);

                // The product rows are rounded to 2 decimals for display. The crusher save and
                // _pkFromOwnMill have already received the unrounded PK figure.
                msGrid.Add(new MillEmissionSummaryGrid()
                {
                    Product = "CPO",
                    Value = Math.Round(CPO_tCO2_eco, 2)
                });
                msGrid.Add(new MillEmissionSummaryGrid()
                {
                    Product = "PK",
                    Value = Math.Round(PK_tCO2_eco, 2)
                });
                // The PKO and PKE values come from the crusher pool, while the CPO and PK values
                // come from the mill allocation.
                msGrid.Add(new MillEmissionSummaryGrid()
                {
                    Product = "PKO",
                    Value = Math.Round(f53, 2)
                });
                msGrid.Add(new MillEmissionSummaryGrid()
                {
                    Product = "PKE",
                    Value = double.IsInfinity(f54) ? 0 : Math.Round(f54, 2),
                });

                // The product grid is bound here, before the table save and the charts. It keeps
                // these rows even if a later step fails.
                gridMillSummaryEmission.ItemsSource = msGrid;
                /// end add summary grid


                /// begin add to table 1 - summary emission

                try
                {
                    // The saved row repeats the grid's rounding and infinity check, so stored and
                    // displayed figures match; for example, 12.3456 is stored as 12.35.
                    MillSummaryTable1 ms1 = new MillSummaryTable1()
                    {
                        cpo = Math.Round(Converters.getDoubleValue(CPO_tCO2_eco), 2),
                        pk = Math.Round(Converters.getDoubleValue(PK_tCO2_eco), 2),
                        pko = Math.Round(Converters.getDoubleValue(f53), 2),
                        pke = (double.IsInfinity(f54) ? 0 : Math.Round(Converters.getDoubleValue(f54), 2)),
                        mill_assessment_id = millAssessmentModel.MillAssessmentID
                    };
                    millSummarySaveService.InsertTable1(ms1);
                }
                catch (Exception ex)
                {
                    // This inner catch shows its own message and lets the method go on to the
                    // charts and the plantation grid, so a failed save does not stop the rest of
                    // the summary. The exception text is joined to the phrase before translation.
                    Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Record was not saved due to an error " + ex.Message));
                }

                /// end add to table 1 - summary emission



                loadMillSummaryEmissionCredits(e, f37a, dieselEmission, importedElectricityCredit, millElectricityCredit);

                // The pie chart's total is the mill credit total alone, alongside the three
                // allocated supplier totals.
                double totalAll = totalMillEmissionCredits;

                 // The credits and pie charts are drawn before the plantation rows are built, so a
                 // failure while building those rows leaves the charts updated but the grid
                 // unchanged.
                 loadMillSummaryPieChart(g1_own, g1_group, g1_3rd, totalAll);

                 // This is a section header with every cell blank. "Sinks" below does the same to
                 // separate sink rows from emission rows.
                 msedGrid.Add(new MillSummaryEmissionSinksGrid()
                 {
                     Description = languageTranslationService.TranslateString("Emission Source"),
                     Own1 = "",
                     Own2 = "",
                     Own3 = "",
                     Group1 = "",
                     Group2 = "",
                     Group3 = "",
                     Outgrower1 = "",
                     Outgrower2 = "",
                     Outgrower3 = ""
                 });
                // The tonnes columns (Own1, Group1, Outgrower1) are shown unrounded. The
                // per-hectare and per-FFB columns are rounded to 2 decimals.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Land Conservation"),
                    Own1 = energy_field5_calculation.ToString(),
                    Own2 = Math.Round(energy_field6_calculation, 2).ToString(),
                    Own3 = Math.Round(energy_field7_calculation, 2).ToString(),
                    Group1 = energy_field10_calculation.ToString(),
                    Group2 = Math.Round(energy_field11_calculation, 2).ToString(),
                    Group3 = Math.Round(energy_field12_calculation, 2).ToString(),
                    Outgrower1 = energy_field9_calculation.ToString(),
                    Outgrower2 = Math.Round(energy_field13_calculation, 2).ToString(),
                    Outgrower3 = Math.Round(energy_field14_calculation, 2).ToString()

                });


                // Each category row reads that block's variables directly. Renaming a variable in
                // a block means updating both the accumulator line and the matching initializer
                // here.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("CO2 Emission from Fertilizer"),
                    Own1 = m2_field5_calculation.ToString(),
                    Own2 = Math.Round(m2_field6_calculation, 2).ToString(),
                    Own3 = Math.Round(m2_field7_calculation, 2).ToString(),
                    Group1 = m2_field10_calculation.ToString(),
                    Group2 = Math.Round(m2_field11_calculation, 2).ToString(),
                    Group3 = Math.Round(m2_field12_calculation, 2).ToString(),
                    Outgrower1 = m2_field9_calculation.ToString(),
                    Outgrower2 = Math.Round(m2_field13_calculation, 2).ToString(),
                    Outgrower3 = Math.Round(m2_field14_calculation, 2).ToString()

                });

                // The peat row shows the category 4 values for all three supplier types.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("N2O Emissions from Peat"),
                    Own1 = m3_f_5_c_peat.ToString(),
                    Own2 = Math.Round(m3_field5_calculation_peat, 2).ToString(),
                    Own3 = Math.Round(m3_field6_calculation_peat, 2).ToString(),
                    Group1 = m3_f_6_c_g_peat.ToString(),
                    Group2 = Math.Round(m3_field6_calculation_g_peat, 2).ToString(),
                    Group3 = Math.Round(m3_field7_calculation_g_peat, 2).ToString(),
                    Outgrower1 = m3_f_6_c_3rd_peat.ToString(),
                    Outgrower2 = Math.Round(m3_field6_calculation_3rd_peat, 2).ToString(),
                    Outgrower3 = Math.Round(m3_field7_calculation_3rd_peat, 2).ToString(),
                });


                // The fertiliser row shows the category 5 values for all three supplier types.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("N2O Emissions from Fertilizer"),
                    Own1 = m3_f_6_c_peat.ToString(),
                    Own2 = Math.Round(m3_field5_calculation_peat2, 2).ToString(),
                    Own3 = Math.Round(m3_field6_calculation_peat2, 2).ToString(),
                    Group1 = m3_f_6_c_g_peat2.ToString(),
                    Group2 = Math.Round(m3_field6_calculation_g_peat2, 2).ToString(),
                    Group3 = Math.Round(m3_field7_calculation_g_peat2, 2).ToString(),
                    Outgrower1 = m3_f_6_c_3rd_peat2.ToString(),
                    Outgrower2 = Math.Round(m3_field6_calculation_3rd_peat2, 2).ToString(),
                    Outgrower3 = Math.Round(m3_field7_calculation_3rd_peat2, 2).ToString(),
                });

                // Fuel Consumption shows category 6. Like the other category rows, its three
                // tonnes cells are left unrounded.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Fuel Consumption"),
                    Own1 = m6_f_5_c.ToString(),
                    Own2 = Math.Round(m6_field5_calculation, 2).ToString(),
                    Own3 = Math.Round(m6_field7_calculation, 2).ToString(),
                    Group1 = m6_f_8_c.ToString(),
                    Group2 = Math.Round(m6_field6_calculation, 2).ToString(),
                    Group3 = Math.Round(m6_field8_calculation, 2).ToString(),
                    Outgrower1 = m6_f_7_c.ToString(),
                    Outgrower2 = Math.Round(m6_field10_c, 2).ToString(),
                    Outgrower3 = Math.Round(m6_field11_c, 2).ToString(),
                });

                // The three tonnes values in this row are the same ones that barchart_f_10 and the
                // bar field chart add up.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Peat Oxidation"),
                    Own1 = m7_f_5_c.ToString(),
                    Own2 = Math.Round(m7_field5_calculation, 2).ToString(),
                    Own3 = Math.Round(m7_field7_calculation, 2).ToString(),
                    Group1 = m7_f_7_c.ToString(),
                    Group2 = Math.Round(m7_field6_calculation, 2).ToString(),
                    Group3 = Math.Round(m7_field8_calculation, 2).ToString(),
                    Outgrower1 = m7_f_6_c.ToString(),
                    Outgrower2 = Math.Round(m7_field10_calculation, 2).ToString(),
                    Outgrower3 = Math.Round(m7_field11_calculation, 2).ToString(),
                });

                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Sinks"),
                    Own1 = "",
                    Own2 = "",
                    Own3 = "",
                    Group1 = "",
                    Group2 = "",
                    Group3 = "",
                    Outgrower1 = "",
                    Outgrower2 = "",
                    Outgrower3 = ""
                });

                // The three crop sequestration tonnes here are the same values summed into
                // barchart_f_6.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Crop Sequestration"),
                    Own1 = m8_f_5_c.ToString(),
                    Own2 = Math.Round(m8_field5_calculation, 2).ToString(),
                    Own3 = Math.Round(m8_field7_calculation, 2).ToString(),
                    Group1 = m8_f_7_c.ToString(),
                    Group2 = Math.Round(m8_field6_calculation, 2).ToString(),
                    Group3 = Math.Round(m8_field8_calculation, 2).ToString(),
                    Outgrower1 = m8_f_6_c.ToString(),
                    Outgrower2 = Math.Round(m8_field10_calculation, 2).ToString(),
                    Outgrower3 = Math.Round(m8_field11_calculation, 2).ToString(),
                });
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Crop Sequestration in Conservation Areas"),
                    Own1 = Math.Round(m9_F5_c, 2).ToString(),
                    Own2 = Math.Round(m9_field5_calculation, 2).ToString(),
                    Own3 = Math.Round(m9_field7_calculation, 2).ToString(),
                    Group1 = m9_f_7_c.ToString(),
                    Group2 = Math.Round(m9_field6_calculation, 2).ToString(),
                    Group3 = Math.Round(m9_field8_calculation, 2).ToString(),
                    Outgrower1 = m9_f_6_c.ToString(),
                    Outgrower2 = Math.Round(m9_field10_calculation, 2).ToString(),
                    Outgrower3 = Math.Round(m9_field11_calculation, 2).ToString()
                });
                // Own1, Own2 and Own3 come from the running totals. Outgrower1 shows the allocated
                // third-party total from the supplier query, not total2.
                msedGrid.Add(new MillSummaryEmissionSinksGrid()
                {
                    Description = languageTranslationService.TranslateString("Total"),
                    Own1 = Math.Round(total1, 2).ToString(),
                    Own2 = Math.Round(own1, 2).ToString(),
                    Own3 = Math.Round(own2, 2).ToString(),
                    Group1 = group1.ToString(),
                    Group2 = Math.Round(group2, 2).ToString(),
                    Group3 = Math.Round(group3, 2).ToString(),
                    Outgrower1 = g1_3rd.ToString(),
                    Outgrower2 = Math.Round(outgrower2, 2).ToString(),
                    Outgrower3 = Math.Round(outgrower3, 2).ToString()

                });





                // Clearing ItemsSource first empties the grid before the new list is attached, so
                // each run shows only the freshly built rows.
                GridMillSummaryPlantationEmissionSinks.ItemsSource = null;
                GridMillSummaryPlantationEmissionSinks.ItemsSource = msedGrid;



                /// barfield
                loadMillSummaryBarFieldEmissionAndSinkChart(
                           energy_field5_calculation, energy_field10_calculation, energy_field9_calculation, m2_field5_calculation, m2_field10_calculation, m2_field9_calculation,
                           m3_f_5_c, m3_f_6_c_g, m3_f_6_c_peat_3rd, m6_f_5_c, m6_f_8_c, m6_f_7_c, m7_f_5_c, m7_f_7_c, m7_f_6_c, m8_f_5_c, m8_f_7_c, m8_f_6_c,
                           m9_F5_c, m9_f_7_c, m9_f_6_c, total1, group1, total2);

                // The mill CPO and PK rates appear twice in this argument list, in two separate
                // positions. The list also holds the credit total, the three tonnes totals, the
                // crusher rates, f46, total_own_1 and the FFB weight.
                loadMillSUmmaryEmissionFromPKS(mill_CPO_extraction_rate,
                           mill_PK_extraction_rate, totalMillEmissionCredits, total1, total2, group1, crusher_CPO_extraction_rate, crusher_PK_extraction_rate, f46,
                           total_own_1, mill_PK_extraction_rate, mill_CPO_extraction_rate, mill_weight_ISPO_on_ZENBEREL);



                /// barChart1

                double barchart_f_5 = Math.Round(energy_field5_calculation + energy_field10_calculation + energy_field9_calculation, 2);
                // Each bar sums own, group and third-party tonnes for one category, rounded to 2
                // decimals. For example, 10.126 + 5 + 2.5 gives 17.63.
                double barchart_f_6 = Math.Round(m8_f_5_c + m8_f_7_c + m8_f_6_c, 2);
                double barchart_f_7 = Math.Round(m2_field5_calculation + m2_field10_calculation + m2_field9_calculation, 2);
                // The N2O bar uses the getTotalN2OFertiliser-based values, not the peat-fertiliser
                // values shown in the grid rows.
                double barchart_f_8 = Math.Round(m3_f_5_c + m3_f_6_c_g + m3_f_6_c_peat_3rd, 2);
                // The fuel, peat oxidation and conservation sequestration bars use the same
                // three-way sum and rounding.
                double barchart_f_9 = Math.Round(m6_f_5_c + m6_f_8_c + m6_f_7_c, 2);
                double barchart_f_10 = Math.Round(m7_f_5_c + m7_f_7_c + m7_f_6_c, 2);

                double barchart_f_11 = Math.Round(m9_F5_c + m9_f_7_c + m9_f_6_c, 2);

                // Mill electricity, EFB power and shell are shown as one "other" bar. The first
                // and third are already negative. Imported electricity and diesel are passed
                // separately.
                double otherCredits = millElectricityCredit + efbPowerCredit + shellCredit;

                // Eleven doubles are passed: seven category bars, then POME, diesel, imported
                // electricity and the combined other credits. The order must match the chart
                // method's parameters, because a swap still compiles.
                loadMillSummaryBarEmissionPalmKernalChart(barchart_f_5, barchart_f_6, barchart_f_7, barchart_f_8, barchart_f_9, barchart_f_10, barchart_f_11,
                    e, dieselEmission, importedElectricityCredit, otherCredits);


            }
            catch (Exception)
            {
                // A single message covers every failure in this method, whether a missing row, an
                // empty numeric cell or a failed calculation.
                Xceed.Wpf.Toolkit.MessageBox.Show(languageTranslationService.TranslateString("Please fill all required data in order to generate summary"));
            }
        }
    }
}
