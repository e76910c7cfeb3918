/*
 * Computes tco2e figures for a mill assessment. Small arithmetic helpers each apply one formula,
 * and the larger methods read mill, supplier, fertiliser and default-value tables through the
 * service fields and chain those helpers together. The four getTotalN2OFertiliser variants run the
 * same field pipeline: default factors, two fertiliser passes, supplier planted and mature
 * hectares, an EFB chain and a compost chain, closed by summing allocated emissions from the FFB
 * summary. Mill-side methods multiply an input quantity by a factor, taking the custom value when
 * its text is non-empty and the default otherwise, and usually divide by 1000. The *_ffb,
 * per-hectare and Summary_Emission/calculate* methods then divide or split those totals by
 * throughput, allocated amounts or extraction rates. No result is kept between calls, and methods
 * that need data call the services again on every invocation.
 */
using GarveLin.Data.DataService;
using System;
using System.Linq;
using System.Data;

namespace GarveLin.Data.Formula
{
    public class SummaryFinalMillFormula2
    {
        /// <summary>
        /// Each service and formula object is created once per SummaryFinalMillFormula2 instance
        /// and shared by every method below. The methods only call into these fields and never
        /// reassign them. No computed value is stored on the instance, so one call's result cannot
        /// leak into the next.
        /// </summary>
        ISupplierService supplierService = new SupplierService();
        IMillService millService = new MillService();
        IMillInputMIllFuelService millInputMillFuelService = new MillInputMillFuelService();
        IMillInputElectricityService millInputElectricityService = new MillInputElectricityService();
        IMillInputPKSService millInputPKSService = new MillInputPKSService();
        /// <summary>
        /// Its GetFFBValue table drives Throughput, cal_PK_From_Own_Mill and the supplier loops of
        /// the fertiliser methods. Those methods read its rows through the TypeName, MillAmount,
        /// SupplierListID, Type and CompleteDatasetForOutgrower columns, so all of these must be
        /// present and parseable where they are used.
        /// </summary>
        IMillInputFFBService millInputFFBService = new MillInputFFBService();
        IMillInputPKCrushingService millInputPKCrushingService = new MillInputPKCrushingService();
        IMillInputEFBService millInputEFBService = new MillInputEFBService();
        IMillInputCompostService millInputCompostService = new MillInputCompostService();
        /// <summary>
        /// Read by the fertiliser methods for factor rows 5, 6 and 7, and by the mill fuel and
        /// shell methods to look up a factor whose ID matches a TypeID or the fixed IDs 1 and 2.
        /// </summary>
        IDefaultValuePlantationService defaultValuePlantationService = new DefaultValuePlantationService();
        IDefaultValueMillService defaultValueMillService = new DefaultValueMillService();
        IDefaultValueFertiliserService defaultValueFertiliserService = new DefaultValueFertiliserService();
        /// <summary>
        /// Used only by cal_imported_electricitytco2e, which hands it the imported quantity and the
        /// mill default ID 12 factor.
        /// </summary>
        MillInputElectricityFormula millInputElectricityFormula = new MillInputElectricityFormula();

        #region SummaryFinalMill formula

        #region Field_GHG_Fertiliser Emission


        /// <summary>
        /// Adds the three supplier-group emissions with no scaling: 12 + 3 + 5 gives 20.
        /// </summary>
        public double Total_Field_Emission(double tco2e_own, double tco2e_group, double tco2e_outgrower)
        {
            return tco2e_own + tco2e_group + tco2e_outgrower;
        }

        #endregion Field_GHG_Fertiliser Emission

        #region Mill _GHG_Mill_Operation

        /// <summary>
        /// Every term is added. Credit terms therefore lower the total only if the caller passes
        /// them in as negative numbers.
        /// </summary>
        public double Cal_Total_tco2e(double v_cal_pome_tco2e, double v_cal_diesel_tco2e, double v_cal_mill_electricity_tco2e, double v_cal_pome_electricity_tco2e, double v_cal_shell_credit_tco2e, double v_cal_imported_electricity_tco2e, double v_cal_efbpower_credit_tco2e)
        {
            return v_cal_pome_tco2e + v_cal_diesel_tco2e + v_cal_mill_electricity_tco2e + v_cal_pome_electricity_tco2e + v_cal_shell_credit_tco2e + v_cal_imported_electricity_tco2e + v_cal_efbpower_credit_tco2e;
        }

        #endregion Mill _GHG_Mill_Operation

        #region Mill_GHG_Summary_Mill_tco2e

        /// <summary>
        /// Adds the field total to the mill operation total from Cal_Total_tco2e: 20 + 35 gives 55.
        /// </summary>
        public double Totaltco2e_mill_field_tco2e(double totalemission, double caltotaltco2e)
        {
            return totalemission + caltotaltco2e;
        }
        #endregion Mill_GHG_Summary_Mill_tco2e

        #region Results_CPO_Summary

        /// <summary>
        /// Returns CPO's share of the combined oil-plus-kernel rate as a percentage. The formula 1
        /// / (1 + ker / oer) × 100 equals oer / (oer + ker) × 100. With ker 5 and oer 20 it gives 1
        /// / 1.25 × 100 = 80.
        /// </summary>
        public double FFB_to_CPO(double ker, double oer)
        {
            double v_cal_ffb_to_cpo = 0;
            // A zero oer would make ker / oer infinite or NaN, so that case is handled before
            // dividing and returns a flat 100.
            if (oer != 0)
            {
                v_cal_ffb_to_cpo = ((1 / (1 + ker / oer)) * 100);
            }
            else
            {
                v_cal_ffb_to_cpo = 100;
            }

            return v_cal_ffb_to_cpo;
        }

        /// <summary>
        /// Applies a rate given in percent to a crop amount: crop 1000 with rate 20 gives 200.
        /// </summary>
        public double Get_tcpo_own_group_outgrower(double crop, double oer_ker)
        {
            return crop * oer_ker / 100;
        }

        /// <summary>
        /// Adds the own, group and outgrower amounts, for example from three
        /// Get_tcpo_own_group_outgrower results.
        /// </summary>
        public double Total_tcpo_tpk(double own, double group, double outgrower)
        {
            return own + group + outgrower;
        }

        #endregion Results_CPO_Summary

        #region Carbon_Intensity_Calulation

        /// <summary>
        /// Computes (val1 × val2 / 100) / val3. Summary_Emission passes the combined emission, the
        /// CPO percentage and the carried-forward crusher value. Example: 500 × 80 / 100 / 1000 =
        /// 0.4. A zero val3 yields infinity or NaN, as plain double division does, not an
        /// exception.
        /// </summary>
        public double Sum_Of_CPO(double val1, double val2, double val3)
        {
            return (val1 * val2 / 100) / val3;
        }

        /// <summary>
        /// Same formula as Sum_Of_CPO. Summary_Emission feeds it the remaining percentage (100
        /// minus the CPO share), so 500 × 20 / 100 / 1000 = 0.1.
        /// </summary>
        public double Sum_Of_PK(double val1, double val2, double val3)
        {
            return (val1 * val2 / 100) / val3;
        }

        /// <summary>
        /// Computes (val1 × val2) / val3 with no division by 100, so val2 counts at whatever scale
        /// the caller uses. Summary_Emission passes a percentage such as 45, and Summary_Emission2
        /// passes a fraction such as 0.45.
        /// </summary>
        public double Sum_Of_PKO(double val1, double val2, double val3)
        {
            return (val1 * val2) / val3;
        }

        /// <summary>
        /// Same arithmetic as Sum_Of_PKO; callers give it the PKE share and the PKE divisor
        /// instead.
        /// </summary>
        public double Sum_Of_PKE(double val1, double val2, double val3)
        {
            return (val1 * val2) / val3;
        }

        #endregion Carbon_Intensity_Calulation

        #region Field_GHG_Fertiliser Emission

        /// <summary>
        /// Returns total FFB received for the assessment, summed over MillAmount. Only rows whose
        /// TypeName is exactly "Own", "Group" or "3rd Party" count. Rows with any other TypeName
        /// are ignored, and an empty table returns 0.
        /// </summary>
        public double Throughput(int millID, int assessmentId, int millAssessmentID)
        {

            double own, group, outgrower;
            own = 0;
            group = 0;
            outgrower = 0;

            // Every counted row needs numeric MillAmount text; an empty or non-numeric value makes
            // double.Parse throw FormatException.
            DataTable dataFFB = millInputFFBService.GetFFBValue(millAssessmentID);

            double v_total_own, v_total_group, v_total_3rd_party;
            @v_total_own = 0;
            v_total_group = 0;
            v_total_3rd_party = 0;

            // The TypeName comparison is ordinal and case-sensitive, so a value such as "own" or
            // "Own " falls through all three branches and adds nothing.
            foreach (DataRow item in dataFFB.Rows)
            {

                if (item["TypeName"].ToString() == "Own")
                {
                    double val_total_own = double.Parse(item["MillAmount"].ToString());
                    v_total_own = v_total_own + val_total_own;
                }

                else if (item["TypeName"].ToString() == "Group")
                {
                    double val_total_group = double.Parse(item["MillAmount"].ToString());
                    v_total_group = v_total_group + val_total_group;
                }

                else if (item["TypeName"].ToString() == "3rd Party")
                {
                    double val_total_3rd_party = double.Parse(item["MillAmount"].ToString());
                    v_total_3rd_party = v_total_3rd_party + val_total_3rd_party;
                }

            }

            own = v_total_own;

            group = v_total_group;

            outgrower = v_total_3rd_party;

            // Example: Own 1000, Group 500 and 3rd Party 250 return 1750.
            return own + group + outgrower;
        }

        #endregion Field_GHG_Fertiliser Emission

        #region Mill_GHG_Mill_Operation

        #region Diesel

        /// <summary>
        /// Quantity times factor, divided by 1000: 2000 × 2.5 / 1000 = 5. Used by both diesel
        /// methods for each fuel row they price.
        /// </summary>
        public double Sum_Of_Dieseltco2e(double value_mill_diesel, double DV_diesel)
        {
            return (value_mill_diesel * DV_diesel) / 1000;
        }

        #endregion Diesel

        #region Electricity Credit

        /// <summary>
        /// Exported quantity times factor, divided by 1000: 5000 × 0.5 / 1000 = 2.5.
        /// </summary>
        public double Sum_Of_Electricity_Credit_Year(double Electricity_Export_Housing, double DV_Electricity)
        {
            return (Electricity_Export_Housing * DV_Electricity) / 1000;
        }

        #endregion Electricity Credit

        #region Shell Credit

        /// <summary>
        /// Computes the credit for the amount sold minus a road term and a sea term, each scaled by
        /// the same amount, all divided by 1000. With sale 100, credit factor 20, road 10 at factor
        /// 0.1 and sea 0: (2000 − 100 − 0) / 1000 = 1.9. If either transport input is 0, that term
        /// drops out.
        /// </summary>
        public double Sum_Of_ShellCredit(double temp_Sale_Of_Excess, double temp_Sea, double temp_Road, double DV_Credit_For_Export, double DV_Road_Transport, double DV_Sea_Transport)
        {
            return ((temp_Sale_Of_Excess * DV_Credit_For_Export) - (temp_Sale_Of_Excess * temp_Road * DV_Road_Transport) - (temp_Sale_Of_Excess * temp_Sea * DV_Sea_Transport)) / 1000;
        }

        #endregion Shell Credit

        #endregion Mill_GHG_Mill_Operation

        #region Field_GHG_Fertiliser Emission

        #region Fertilizer Outgrower

        /// <summary>
        /// Adds the allocated emission to a per-hectare figure scaled up by hectares: 50 + 0.2 ×
        /// 400 = 130. The fertiliser methods pass the fertiliser-pass total and all planted
        /// hectares as the last two arguments.
        /// </summary>
        public double Sum_Of_TotalAll_Fertiliser_Outgrower(double totalEmission, double totalEmissionOrganic, double totalMaturedHa)
        {
            return totalEmission + (totalEmissionOrganic * totalMaturedHa);
        }

        #endregion Fertilizer Outgrower

        #region Fertilizer Own + Group

        /// <summary>
        /// Identity: Own and Group results take the allocated supplier emission as it is, with no
        /// fertiliser term added.
        /// </summary>
        public double Sum_Of_TotalAll_Fertiliser_Own_Group(double totalEmission)
        {
            return totalEmission;
        }

        #endregion Fertilizer Own + Group

        #region Organic Fertilizer

        /// <summary>
        /// Adds the EFB N2O tco2e and the compost tco2e from the two chains in the fertiliser
        /// methods.
        /// </summary>
        public double Sum_Of_total_tco2e_compost_efb(double totaln2otco2e, double totaltco2ecompost)
        {
            return totaln2otco2e + totaltco2ecompost;
        }

        /// <summary>
        /// Computes kg × DV_GWP / 1000: 0.5 kg with DV_GWP 300 gives 0.15.
        /// </summary>
        public double Sum_Of_total_tco2e_compost_per_Supplier(double totalkg, double DV_GWP)
        {
            return (totalkg * DV_GWP) / 1000;
        }

        /// <summary>
        /// Adds the indirect and direct compost results; both come from the same appNincompost, so
        /// a zero compost amount makes the sum 0.
        /// </summary>
        public double Sum_Of_totalkg(double indirectperowncrop_ha, double directperowncrop_ha)
        {
            return indirectperowncrop_ha + directperowncrop_ha;
        }

        /// <summary>
        /// Computes appNincompost × 1.57 × DV_direct in decimal and returns it as a double: 30 ×
        /// 1.57 × 0.01 = 0.471. Each value travels through its text form, so inputs must be finite;
        /// decimal.Parse rejects the text of NaN or infinity with a FormatException.
        /// </summary>
        public double Sum_Of_Direct_Per_Own_Ha(double appNincompost, double DV_direct)
        {
            return double.Parse(((decimal.Parse(appNincompost.ToString()) * (decimal)1.57) * decimal.Parse(DV_direct.ToString())).ToString());
        }

        /// <summary>
        /// Computes compost per hectare × content percent / 100 × 1000. Compost 2 with content 1.5
        /// gives 2 × 0.015 × 1000 = 30.
        /// </summary>
        public double Sum_Of_AppNin_Compost(double compostperowncrop_ha, double content_of_compost)
        {
            return (compostperowncrop_ha * content_of_compost / 100) * 1000;
        }

        /// <summary>
        /// Computes appNincompost × (DV_NVolatil / 100 × DV_indirect_volatilization +
        /// DV_Nlostthrough / 100 × DV_indirect_runoff_leaching) × 1.57, in decimal. Example: 100 ×
        /// (20/100 × 0.01 + 30/100 × 0.0075) × 1.57 = 100 × 0.00425 × 1.57 = 0.66725. The same
        /// finite-input rule as the direct variant applies.
        /// </summary>
        public double Sum_Of_Indirect_Per_Own_Crop_Ha(double appNincompost, double DV_NVolatil, double DV_indirect_volatilization, double DV_Nlostthrough, double DV_indirect_runoff_leaching)
        {
            return double.Parse((decimal.Parse(appNincompost.ToString()) * (((decimal.Parse(DV_NVolatil.ToString()) / 100) * decimal.Parse(DV_indirect_volatilization.ToString())) + ((decimal.Parse(DV_Nlostthrough.ToString()) / 100) * decimal.Parse(DV_indirect_runoff_leaching.ToString()))) * (decimal)1.57).ToString());
        }

        /// <summary>
        /// There is no zero guard here. The fertiliser methods in this class call it only after
        /// checking that mature hectares are non-zero; any other zero divisor gives infinity or
        /// NaN.
        /// </summary>
        public double Sum_Of_Compost_Per_Own_Ha(double compost_applied, double own_total_planted_year)
        {
            return compost_applied / own_total_planted_year;
        }

        #endregion Organic Fertilizer

        #region N2O Emissions

        /// <summary>
        /// Computes kg × DV_GWP / 1000, the same shape as Sum_Of_total_tco2e_compost_per_Supplier,
        /// here applied to the EFB N2O total.
        /// </summary>
        public double Sum_Of_Total_N2O_tco2e(double totaln2okg, double DV_GWP)
        {
            return (totaln2okg * DV_GWP) / 1000;
        }

        /// <summary>
        /// Adds the indirect and direct EFB results in kg before Sum_Of_Total_N2O_tco2e converts
        /// the total.
        /// </summary>
        public double Sum_Of_Total_N2O_KG(double indirectn2olost, double directn2olost)
        {
            return indirectn2olost + directn2olost;
        }

        /// <summary>
        /// Same decimal computation as Sum_Of_Direct_Per_Own_Ha, applied to the N in EFB instead of
        /// compost: 125 × 1.57 × 0.01 = 1.9625.
        /// </summary>
        public double Sum_Of_Direct_N2OLost(double appinefb, double DV_direct)
        {
            return double.Parse(((decimal.Parse(appinefb.ToString()) * (decimal)1.57) * decimal.Parse(DV_direct.ToString())).ToString());
        }

        /// <summary>
        /// Same formula as Sum_Of_Indirect_Per_Own_Crop_Ha. Each loss percentage is divided by 100
        /// before it weights its factor, then the sum is scaled by appinefb and 1.57.
        /// </summary>
        public double Sum_Of_Indirect_N2OLost(double appinefb, double DV_NVolatil, double DV_indirect_volatilization, double DV_Nlostthrough, double DV_indirect_runoff_leaching)
        {
            return double.Parse((decimal.Parse(appinefb.ToString()) * (((decimal.Parse(DV_NVolatil.ToString()) / 100) * decimal.Parse(DV_indirect_volatilization.ToString())) + ((decimal.Parse(DV_Nlostthrough.ToString()) / 100) * decimal.Parse(DV_indirect_runoff_leaching.ToString()))) * (decimal)1.57).ToString());
        }

        /// <summary>
        /// Computes EFB per hectare × 1000 × N percent / 100: 25 × 1000 × 0.5 / 100 = 125.
        /// </summary>
        public double Sum_Of_appinefb(double efbowncrop, double DV_N_EFB)
        {
            return efbowncrop * 1000 * DV_N_EFB / 100;
        }

        /// <summary>
        /// Takes temp_transported_efb as a percent of annualefb and spreads the result over the
        /// hectares: (1000 × 50 / 100) / 100 = 5.
        /// </summary>
        public double Sum_Of_efb_ownrop(double annualefb, double temp_transported_efb, double own_total_planted_year)
        {
            // Zero hectares return 0, so callers get no infinity or NaN from this step.
            if (own_total_planted_year == 0)
            {
                return 0;
            }
            else
            {
                return (annualefb * temp_transported_efb / 100) / own_total_planted_year;
            }

        }

        /// <summary>
        /// Computes temp_Efb × percent / 100: 10000 with 50 gives 5000.
        /// </summary>
        public double Sum_Of_Annualefb(double temp_Efb, double temp_transported_efb)
        {
            return temp_Efb * temp_transported_efb / 100;
        }

        #endregion N2O Emissions

        #region N fertilizer

        /// <summary>
        /// Computes per-hectare amount × 1000 × N percent / 100: 2 with 15 gives 300.
        /// </summary>
        public double Sum_Of_EmissionN2Okg(double perha, double npersen)
        {
            return (perha * 1000 * npersen) / 100;
        }

        /// <summary>
        /// Decimal arithmetic through text, as in Sum_Of_Direct_Per_Own_Ha: 300 × 1.57 × 0.01 =
        /// 4.71.
        /// </summary>
        public double Sum_Of_DirectEmission(double emissionN2Okg, double DV_direct)
        {
            return double.Parse(((decimal.Parse(emissionN2Okg.ToString()) * (decimal)1.57) * decimal.Parse(DV_direct.ToString())).ToString());
        }

        /// <summary>
        /// The two loss percentages are paired with factors in parameter order: nlostleaching with
        /// DV_indirect_runoff_leaching, and nlostvolatilization with DV_indirect_volatilization.
        /// </summary>
        public double Sum_Of_IndirectEmission(double emissionN2Okg, double nlostleaching, double DV_indirect_runoff_leaching, double nlostvolatilization, double DV_indirect_volatilization)
        {
            decimal emission;
            emission = 0;
            // Example: 300 × (30/100 × 0.0075 + 20/100 × 0.01) × 1.57 = 300 × 0.00425 × 1.57 =
            // 2.00175. The result is built in decimal and then converted back to a double through
            // its text.
            emission = decimal.Parse(emissionN2Okg.ToString()) * (((decimal.Parse(nlostleaching.ToString()) / 100) * decimal.Parse(DV_indirect_runoff_leaching.ToString())) + ((decimal.Parse(nlostvolatilization.ToString()) / 100) * decimal.Parse(DV_indirect_volatilization.ToString()))) * (decimal)1.57;

            return double.Parse(emission.ToString());
        }

        /// <summary>
        /// Adds the direct and indirect parts: 4.71 + 2.00175 = 6.71175.
        /// </summary>
        public double Sum_Of_Total_EmissionN2O(double directEmission, double indirectEmission)
        {
            return directEmission + indirectEmission;
        }

        /// <summary>
        /// Computes N2O total × DV_GWP / 1000: 6.71175 × 300 / 1000 ≈ 2.0135.
        /// </summary>
        public double Sum_Of_EmissionCO2(double totalEmissionN2O, double DV_GWP)
        {
            return (totalEmissionN2O * DV_GWP) / 1000;
        }

        /// <summary>
        /// There is no zero guard here. The fertiliser loops call it only when planted area is
        /// non-zero, passing TotalPomeYear as totalffbvalue: 500 over 250 ha gives 2.
        /// </summary>
        public double Sum_Of_PerHa(double totalffbvalue, double totalplanted)
        {
            return totalffbvalue / totalplanted;
        }

        #endregion N fertilizer
        #endregion Field_GHG_Fertiliser Emission

        #region Mill_GHG_Mill_Operation

        #region PK Crushing

        /// <summary>
        /// Plain product. cal_PK_From_Other_Sources passes the PK crushing values of row IDs 4 and
        /// 5: 200 × 0.5 gives 100.
        /// </summary>
        public double Sum_PK_From_Other_Sources(double v_PK_From_Other_Sources, double v_pkweighted)
        {
            return v_PK_From_Other_Sources * v_pkweighted;
        }
        #endregion PK Crushing

        #region PKSCrusher_Fuel_Consumption



        /// <summary>
        /// Computes diesel × factor / 1000, the same arithmetic as Sum_Of_Dieseltco2e.
        /// </summary>
        public double Sum_Of_Fuel_Crusher(double temp_diesel, double DV_Diesel)
        {
            return temp_diesel * DV_Diesel / 1000;
        }

        #endregion PKSCrusher_Fuel_Consumption

        #region GHG_Emission_PKS_Crushers_Mill

        /// <summary>
        /// Adds the three PK crusher components with no scaling.
        /// </summary>
        public double Sum_Of_Emission_PK_Crusher(double PK_Mill, double PK_Sources, double Fuel_Consumption)
        {
            return PK_Mill + PK_Sources + Fuel_Consumption;
        }
        #endregion GHG_Emission_PKS_Crushers_Mill

        #region Mill_GHG_Mill_Operation

        /// <summary>
        /// Six-term sum. Compared with Cal_Total_tco2e, it has no separate pome electricity term.
        /// </summary>
        public double Total_tco2e_MillEmissionCredits(double pome, double diesel, double imported_electricity, double mill_electricity, double shell, double efb_power)
        {
            return pome + diesel + imported_electricity + mill_electricity + shell + efb_power;
        }

        /// <summary>
        /// Divides the mill total by total FFB. A zero totalFFB yields infinity, or NaN when total
        /// is also 0, rather than throwing.
        /// </summary>
        public double Total_tco2e_ffb_MillEmissionCredits(double total, double totalFFB)
        {
            return total / totalFFB;
        }
        #endregion Mill_GHG_Mill_Operation
        #endregion Mill_GHG_Mill_Operation

        #region GHG_Emission_most_common_fertiliser_applications_N_only

        /// <summary>
        /// Returns the fertiliser emission figure for one Association. First it loads DV_GWP from
        /// mill default row ID 3 and the direct, run-off and volatilisation factors from plantation
        /// default rows 5, 6 and 7. It then runs two fertiliser passes, the EFB chain and the
        /// compost chain. The returned value is the TotalEmissionAllocated sum from
        /// GetSummaryFFB(Association, "4", ...), plus, for associations other than Own and Group,
        /// the fertiliser-pass total times all planted hectares.
        /// </summary>
        public double getTotalN2OFertiliser(string Association, int selectedMill, int millAssessmentID, string selectedLanguage, string StartingYear, double TotalPomeYear, double temp_EFB, int assessmentId)
        {
            AssessmentService assessmentService = new AssessmentService();
            // The assessment year filters every supplier planting list read below, in both the
            // planted-area and mature-hectare loops.
            int selectedYear = assessmentService.GetAssesmentYearById(assessmentId, selectedMill);

            // Accumulates tco2e from the fertiliser passes. It reaches the result only for
            // associations other than Own and Group.
            double total_fertiliser = 0;

            double result = 0, totalemision = 0;

            // Any factor whose row is missing stays 0, which zeroes every product it enters
            // further down.
            double v_val_DV_GWP = 0, v_val_DV_direct = 0, v_val_DV_indirect_volatilization = 0, v_val_DV_indirect_runoff_leaching = 0, v_val_NLost1 = 0, v_val_NLost2 = 0, v_val_NEFBin = 0, v_val_EFB_Annualy = 0, v_val_PomeTCO2e = 0, v_val_content_of_compost = 0;
            double v_val_ApplicationN = 0;

            #region loading data
            DataTable millDefaultValue01 = defaultValueMillService.GetDefaultValueMillForUser(selectedMill, selectedLanguage, millAssessmentID);
            // A non-empty CustomValue text wins over DefaultValue. If several rows carry ID 3, the
            // last one read is kept. Either chosen text must be numeric, or double.Parse throws.
            foreach (DataRow item in millDefaultValue01.Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_GWP = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_GWP = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }

            DataTable plantingDefaultValue = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);

            // Same custom-over-default rule for plantation rows 5, 6 and 7; rows with any other ID
            // are skipped.
            foreach (DataRow item in plantingDefaultValue.Rows)
            {
                if (item["ID"].ToString() == "5")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_direct = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_direct = double.Parse(item["DefaultValue"].ToString());
                    }
                }

                else if (item["ID"].ToString() == "6")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["DefaultValue"].ToString());
                    }
                }

                else if (item["ID"].ToString() == "7")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }
            #endregion end loading data

            #region conv kg per ha

            // Two passes, for fertiliser IDs 11 and 12. Each pass turns one fertiliser's %N and
            // loss shares into a tco2e figure. Pass 11 also keeps its %N and loss shares in
            // v_val_ApplicationN, v_val_NLost1 and v_val_NLost2, which the EFB and compost chains
            // use after the loop.
            for (int i = 11; i <= 12; i++)
            {
                double val_percent = 0;
                double val_NLostThroughVolatilisation = 0, val_NLostThroughRunOff = 0, val_compost_percent = 0;
                double val_PerHA_all, val_PerHA_per;
                DataTable fertiliser = defaultValueFertiliserService.GetDefaultValueFertiliserForUserByID(i);
                // If a fertiliser table has several rows, the values of the last row win. An empty
                // table leaves %N at 0, so that pass computes 0 at every step and adds nothing.
                foreach (DataRow item in fertiliser.Rows)
                {
                    val_percent = double.Parse(item["%N"].ToString());
                    val_NLostThroughVolatilisation = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    val_NLostThroughRunOff = double.Parse(item["NLostThroughRunOff"].ToString());
                    val_compost_percent = double.Parse(item["%N"].ToString());

                    if (i == 11)
                    {
                        v_val_ApplicationN = double.Parse(item["%N"].ToString());
                        v_val_NLost2 = double.Parse(item["NLostThroughRunOff"].ToString());
                        v_val_NLost1 = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    }
                }

                //set default for all fertiliser
                v_val_PomeTCO2e = TotalPomeYear;

                // Planted area restarts at 0 on each pass, so the two passes share no running
                // total.
                val_PerHA_all = 0;

                #region loading data

                // The FFB table is read again on each pass. Area is collected only from suppliers
                // whose TypeName equals Association exactly.
                DataTable ffbValueDt = millInputFFBService.GetFFBValue(millAssessmentID);

                foreach (DataRow item in ffbValueDt.Rows)
                {
                    if (Association == item["TypeName"].ToString())
                    {

                        // The planting list is fetched before the Type test, so the service is
                        // called even for rows whose area is then skipped. SupplierListID must
                        // parse as an int.
                        DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                        // Rows of Type "3" count only when CompleteDatasetForOutgrower is "1";
                        // rows of any other Type always count.
                        if ((item["Type"].ToString() == "3" && item["CompleteDatasetForOutgrower"].ToString() == "1") || item["Type"].ToString() != "3" )
                        {
                            foreach (DataRow itemPlanting in results.Rows)
                            {
                                double val_PlantedArea = 0;
                                val_PlantedArea = double.Parse(itemPlanting["PlantedArea"].ToString());
                                val_PerHA_all = val_PerHA_all + val_PlantedArea;
                            }
                        }
                       
                    }
                }


                double val_cal_emissionn20kg;

                val_PerHA_per = 0;

                // With no planted area the per-hectare amount stays 0 instead of being divided by
                // zero, and the whole pass then yields 0.
                if (val_PerHA_all != 0)
                {

                    // TotalPomeYear is spread over the planted area: 500 over 250 ha gives 2 per
                    // hectare.
                    val_PerHA_per = Sum_Of_PerHa(v_val_PomeTCO2e, val_PerHA_all);
                }

                // With 2 per hectare and %N 15: 2 × 1000 × 15 / 100 = 300. The direct and indirect
                // parts of that amount are then added and scaled by DV_GWP / 1000.
                val_cal_emissionn20kg = Sum_Of_EmissionN2Okg(val_PerHA_per, val_percent);

                double val_cal_directemission_year;

                val_cal_directemission_year = Sum_Of_DirectEmission(val_cal_emissionn20kg, v_val_DV_direct);
                double val_cal_indirect_direct_year;

                val_cal_indirect_direct_year = Sum_Of_IndirectEmission(val_cal_emissionn20kg, val_NLostThroughVolatilisation, v_val_DV_indirect_runoff_leaching, val_NLostThroughRunOff, v_val_DV_indirect_volatilization);
                double total_emission_n2o_year;

                total_emission_n2o_year = Sum_Of_Total_EmissionN2O(val_cal_directemission_year, val_cal_indirect_direct_year);
                double cal_emission_co2_year;

                cal_emission_co2_year = Sum_Of_EmissionCO2(total_emission_n2o_year, v_val_DV_GWP);
                // Own and Group add only the pass for ID 12; every other association adds both
                // passes.
                if (Association == "Own" || Association == "Group")
                {
                    if (i != 11)
                    {
                        total_fertiliser = total_fertiliser + cal_emission_co2_year;
                    }
                }
                else
                {
                    total_fertiliser = total_fertiliser + cal_emission_co2_year;
                }

                #endregion
            }
            #endregion 

            #region calculation

            #region cal EFB per own mil1

            // temp_EFB is the quantity entering the annual EFB step; it comes in from the caller
            // and is not read from a table.
            double v_rbn2otco2e_val = temp_EFB;

            // EFB input row ID 3 supplies the percentage v_val_NEFBin; empty text counts as 0.
            foreach (DataRow item in millInputEFBService.GetEFBValue(millAssessmentID).Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["DescriptionValue"] == null || item["DescriptionValue"].ToString() == "")
                    {
                        v_val_NEFBin = 0;
                    }
                    else
                    {
                        v_val_NEFBin = double.Parse(item["DescriptionValue"].ToString());
                    }
                }
            }
            // Example: temp_EFB 10000 with v_val_NEFBin 50 gives 5000 here. Sum_Of_efb_ownrop
            // below applies the same 50 percent again and divides by mature hectares: 5000 × 50 /
            // 100 / 100 ha = 25.
            v_val_EFB_Annualy = Sum_Of_Annualefb(double.Parse(v_rbn2otco2e_val.ToString()), v_val_NEFBin);

            double sumall_matureha = 0;
            double v_val_matureha = 0;

            // Third read of the FFB table. This loop applies no Type or
            // CompleteDatasetForOutgrower test, so every matching supplier's planting rows count.
            foreach (DataRow item in millInputFFBService.GetFFBValue(millAssessmentID).Rows)
            {
                if (Association == item["TypeName"].ToString())
                {

                    DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                    foreach (DataRow item2 in results.Rows)
                    {

                        double val_PlantedArea = double.Parse(item2["PlantedArea"].ToString());
                        // StartingYear is parsed once per planting row. Text that is not an
                        // integer throws FormatException, but only when at least one planting row
                        // exists.
                        int val_YearPlanted = int.Parse(StartingYear);

                        //get matureharvest
                        string date2 = "01/01/" + item2["YearPlanted"].ToString();

                        // Pads YearPlanted with leading zeros to four digits so that ParseExact
                        // can match "yyyy": "998" becomes "01/01/0998". Four-digit years reach the
                        // else branch and stay unchanged.
                        if (date2.Length == 9)
                        {
                            date2 = "01/01/0" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 8)
                        {
                            date2 = "01/01/00" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 7)
                        {
                            date2 = "01/01/000" + item2["YearPlanted"].ToString();
                        }
                        else
                        {
                            date2 = "01/01/" + item2["YearPlanted"].ToString();
                        }

                        DateTime result2;
                        // Any text ParseExact cannot read falls back to year 2000. That includes
                        // an empty YearPlanted, which leaves "01/01/", and a five-digit year.
                        try
                        {
                            result2 = DateTime.ParseExact(date2, "dd/MM/yyyy", null);
                        }
                        catch (Exception)
                        {

                            result2 = DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", null);
                        }

                        double val_MatureHA = 0;
                        // Area counts as mature when the planting year is not after StartingYear.
                        // With StartingYear 2015, a 2012 planting counts and a 2016 planting does
                        // not.
                        if (val_YearPlanted >= result2.Year)
                        {
                            val_MatureHA = double.Parse(item2["PlantedArea"].ToString());
                        }
                        v_val_matureha = v_val_matureha + val_MatureHA;

                        // sum all matured ha
                        double val_PlantedHa = double.Parse(item2["PlantedArea"].ToString());
                        // sumall_matureha collects every planted hectare of the matching
                        // suppliers, mature or not. It is the hectare multiplier in the result for
                        // associations other than Own and Group.
                        sumall_matureha = sumall_matureha + val_PlantedHa;
                    }
                }
            }

            double v_val_EFB_OWN = 0;

            // A zero annual EFB leaves v_val_EFB_OWN at 0 without calling Sum_Of_efb_ownrop. That
            // method in turn returns 0 when mature hectares are 0.
            if (v_val_EFB_Annualy != 0)
            {
                v_val_EFB_OWN = Sum_Of_efb_ownrop(v_val_EFB_Annualy, v_val_NEFBin, v_val_matureha);
            }

            #endregion


            double v_val_appinefb = 0;

            // EFB chain: N applied per hectare using %N from fertiliser 11, then indirect and
            // direct N2O in kg with the pass-11 loss shares, then their sum, then tco2e via
            // DV_GWP. With 25 per hectare and %N 0.5 the first step gives 125.
            v_val_appinefb = Sum_Of_appinefb(v_val_EFB_OWN, v_val_ApplicationN);
            double v_val_indirectn2olost = 0;

            v_val_indirectn2olost = Sum_Of_Indirect_N2OLost(v_val_appinefb, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);

            double v_val_directn2olost = 0;

            v_val_directn2olost = Sum_Of_Direct_N2OLost(v_val_appinefb, v_val_DV_direct);

            double v_val_totaln2okg = 0;

            v_val_totaln2okg = Sum_Of_Total_N2O_KG(v_val_indirectn2olost, v_val_directn2olost);

            double v_val_totaln2otco2e = 0;

            v_val_totaln2otco2e = Sum_Of_Total_N2O_tco2e(v_val_totaln2okg, v_val_DV_GWP);


            // The compost table is read by position: row 0 is the compost applied and row 1 its N
            // content percent. It must have at least two rows, or Rows[] throws
            // IndexOutOfRangeException. Empty text counts as 0.
            DataTable dt_mil_compost = millInputCompostService.GetCompostValue(millAssessmentID);
            double v_val_cal_compostperowncrop_total;

            if (dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == "")
            {
                v_val_cal_compostperowncrop_total = 0;
            }
            else
            {
                v_val_cal_compostperowncrop_total = double.Parse(dt_mil_compost.Rows[0]["DescriptionValue"].ToString());
            }
            if (dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == "")
            {
                v_val_content_of_compost = 0;
            }
            else
            {
                v_val_content_of_compost = double.Parse(dt_mil_compost.Rows[1]["DescriptionValue"].ToString());
            }

            double v_val_cal_compostperowncrop_year;

            v_val_cal_compostperowncrop_year = 0;
            // Compost per hectare is computed only when mature hectares are non-zero. Otherwise it
            // stays 0, and the whole compost chain below yields 0.
            if (v_val_matureha != 0)
            {
                v_val_cal_compostperowncrop_year = Sum_Of_Compost_Per_Own_Ha(v_val_cal_compostperowncrop_total, v_val_matureha);
            }

            double v_val_cal_appnincompost;

            // Compost chain mirroring the EFB chain. It reuses the fertiliser-11 loss shares and
            // the plantation factors: 2 per hectare at 1.5 percent gives 30, which then splits
            // into indirect and direct kg before DV_GWP scaling.
            v_val_cal_appnincompost = Sum_Of_AppNin_Compost(v_val_cal_compostperowncrop_year, v_val_content_of_compost);
            double v_val_indirectperowncrop_ha;

            v_val_indirectperowncrop_ha = Sum_Of_Indirect_Per_Own_Crop_Ha(v_val_cal_appnincompost, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);
            double v_val_directperowncrop_ha;

            v_val_directperowncrop_ha = Sum_Of_Direct_Per_Own_Ha(v_val_cal_appnincompost, v_val_DV_direct);
            double v_val_Total_kg;

            v_val_Total_kg = Sum_Of_totalkg(v_val_indirectperowncrop_ha, v_val_directperowncrop_ha);
            double v_val_total_tco2e_compost_per_Supplier;

            v_val_total_tco2e_compost_per_Supplier = Sum_Of_total_tco2e_compost_per_Supplier(v_val_Total_kg, v_val_DV_GWP);

            double Totaln2otco2e, Totaltco2ecompost;

            Totaln2otco2e = v_val_totaln2otco2e;
            Totaltco2ecompost = v_val_total_tco2e_compost_per_Supplier;

            double val_Total_tco2e_compost_efb;
            val_Total_tco2e_compost_efb = Sum_Of_total_tco2e_compost_efb(Totaln2otco2e, Totaltco2ecompost);

            // Summary id "4" is fixed in this variant, and no "Outgrower" retry is made. An empty
            // summary table leaves totalemision at 0.
            foreach (DataRow item in millService.GetSummaryFFB(Association, "4", millAssessmentID).Rows)
            {
                double EmissionBySupplier = double.Parse(item["TotalEmissionAllocated"].ToString());
                totalemision = totalemision + EmissionBySupplier;
            }


            //this for cal full fertiliser

            if (Association == "Own" || Association == "Group")
            {
                // Own and Group: the allocated total alone.
                result = Sum_Of_TotalAll_Fertiliser_Own_Group(totalemision);
            }
            else
            {
                // Other associations: totalemision 50, total_fertiliser 0.2 and 400 hectares give
                // 50 + 0.2 × 400 = 130.
                result = Sum_Of_TotalAll_Fertiliser_Outgrower(totalemision, total_fertiliser, sumall_matureha);
            }

            return result;
            #endregion 
        }
        #endregion 

        #region GHG_Emission_peat_fertiliser_applications_N_only
        /// <summary>
        /// Follows getTotalN2OFertiliser step for step. The only difference is the closing
        /// GetSummaryFFB query, which uses the caller's summaryId turned into text instead of the
        /// fixed "4".
        /// </summary>
        public double getTotalN2OFertiliserPeatFert(string Association, int selectedMill, int millAssessmentID, string selectedLanguage, string StartingYear, double TotalPomeYear, double temp_EFB, int assessmentId, int summaryId)
        {
            AssessmentService assessmentService = new AssessmentService();
            int selectedYear = assessmentService.GetAssesmentYearById(assessmentId, selectedMill);

            double total_fertiliser = 0;

            double result = 0, totalemision = 0;

            double v_val_DV_GWP = 0, v_val_DV_direct = 0, v_val_DV_indirect_volatilization = 0, v_val_DV_indirect_runoff_leaching = 0, v_val_NLost1 = 0, v_val_NLost2 = 0, v_val_NEFBin = 0, v_val_EFB_Annualy = 0, v_val_PomeTCO2e = 0, v_val_content_of_compost = 0;
            double v_val_ApplicationN = 0;

            #region loading data
            // Same custom-over-default rule for mill default row ID 3 as in getTotalN2OFertiliser.
            DataTable millDefaultValue01 = defaultValueMillService.GetDefaultValueMillForUser(selectedMill, selectedLanguage, millAssessmentID);
            foreach (DataRow item in millDefaultValue01.Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_GWP = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_GWP = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }

            DataTable plantingDefaultValue = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);

            foreach (DataRow item in plantingDefaultValue.Rows)
            {
                if (item["ID"].ToString() == "5")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_direct = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_direct = double.Parse(item["DefaultValue"].ToString());
                    }
                }

                else if (item["ID"].ToString() == "6")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["DefaultValue"].ToString());
                    }
                }

                else if (item["ID"].ToString() == "7")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }
            #endregion end loading data

            #region conv kg per ha

            // Same two fertiliser passes as getTotalN2OFertiliser. Pass 11 fills the shares used
            // by the EFB and compost chains, and Own and Group add only the pass for ID 12.
            for (int i = 11; i <= 12; i++)
            {
                double val_percent = 0;
                double val_NLostThroughVolatilisation = 0, val_NLostThroughRunOff = 0, val_compost_percent = 0;
                double val_PerHA_all, val_PerHA_per;
                DataTable fertiliser = defaultValueFertiliserService.GetDefaultValueFertiliserForUserByID(i);
                foreach (DataRow item in fertiliser.Rows)
                {
                    val_percent = double.Parse(item["%N"].ToString());
                    val_NLostThroughVolatilisation = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    val_NLostThroughRunOff = double.Parse(item["NLostThroughRunOff"].ToString());
                    val_compost_percent = double.Parse(item["%N"].ToString());

                    if (i == 11)
                    {
                        v_val_ApplicationN = double.Parse(item["%N"].ToString());
                        v_val_NLost2 = double.Parse(item["NLostThroughRunOff"].ToString());
                        v_val_NLost1 = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    }
                }

                //set default for all fertiliser
                v_val_PomeTCO2e = TotalPomeYear;

                val_PerHA_all = 0;

                #region loading data

                DataTable ffbValueDt = millInputFFBService.GetFFBValue(millAssessmentID);

                foreach (DataRow item in ffbValueDt.Rows)
                {
                    if (Association == item["TypeName"].ToString())
                    {

                        DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                        // Same Type "3" rule: such rows count only with
                        // CompleteDatasetForOutgrower "1".
                        if ((item["Type"].ToString() == "3" && item["CompleteDatasetForOutgrower"].ToString() == "1") || item["Type"].ToString() != "3" )
                        {
                            foreach (DataRow itemPlanting in results.Rows)
                            {
                                double val_PlantedArea = 0;
                                val_PlantedArea = double.Parse(itemPlanting["PlantedArea"].ToString());
                                val_PerHA_all = val_PerHA_all + val_PlantedArea;
                            }
                        }
                       
                    }
                }


                double val_cal_emissionn20kg;

                val_PerHA_per = 0;

                if (val_PerHA_all != 0)
                {

                    val_PerHA_per = Sum_Of_PerHa(v_val_PomeTCO2e, val_PerHA_all);
                }

                val_cal_emissionn20kg = Sum_Of_EmissionN2Okg(val_PerHA_per, val_percent);

                double val_cal_directemission_year;

                val_cal_directemission_year = Sum_Of_DirectEmission(val_cal_emissionn20kg, v_val_DV_direct);
                double val_cal_indirect_direct_year;

                val_cal_indirect_direct_year = Sum_Of_IndirectEmission(val_cal_emissionn20kg, val_NLostThroughVolatilisation, v_val_DV_indirect_runoff_leaching, val_NLostThroughRunOff, v_val_DV_indirect_volatilization);
                double total_emission_n2o_year;

                total_emission_n2o_year = Sum_Of_Total_EmissionN2O(val_cal_directemission_year, val_cal_indirect_direct_year);
                double cal_emission_co2_year;

                cal_emission_co2_year = Sum_Of_EmissionCO2(total_emission_n2o_year, v_val_DV_GWP);

                if (Association == "Own" || Association == "Group")
                {
                    if (i != 11)
                    {
                        total_fertiliser = total_fertiliser + cal_emission_co2_year;
                    }
                }
                else
                {
                    total_fertiliser = total_fertiliser + cal_emission_co2_year;
                }

                #endregion
            }
            #endregion 

            #region calculation

            #region cal EFB per own mil1

            double v_rbn2otco2e_val = temp_EFB;

            foreach (DataRow item in millInputEFBService.GetEFBValue(millAssessmentID).Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["DescriptionValue"] == null || item["DescriptionValue"].ToString() == "")
                    {
                        v_val_NEFBin = 0;
                    }
                    else
                    {
                        v_val_NEFBin = double.Parse(item["DescriptionValue"].ToString());
                    }
                }
            }
            v_val_EFB_Annualy = Sum_Of_Annualefb(double.Parse(v_rbn2otco2e_val.ToString()), v_val_NEFBin);

            double sumall_matureha = 0;
            double v_val_matureha = 0;

            // Mature and total hectares are gathered exactly as in getTotalN2OFertiliser, with
            // YearPlanted padded and a fallback year of 2000.
            foreach (DataRow item in millInputFFBService.GetFFBValue(millAssessmentID).Rows)
            {
                if (Association == item["TypeName"].ToString())
                {

                    DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                    foreach (DataRow item2 in results.Rows)
                    {

                        double val_PlantedArea = double.Parse(item2["PlantedArea"].ToString());
                        int val_YearPlanted = int.Parse(StartingYear);

                        //get matureharvest
                        string date2 = "01/01/" + item2["YearPlanted"].ToString();

                        if (date2.Length == 9)
                        {
                            date2 = "01/01/0" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 8)
                        {
                            date2 = "01/01/00" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 7)
                        {
                            date2 = "01/01/000" + item2["YearPlanted"].ToString();
                        }
                        else
                        {
                            date2 = "01/01/" + item2["YearPlanted"].ToString();
                        }

                        DateTime result2;
                        try
                        {
                            result2 = DateTime.ParseExact(date2, "dd/MM/yyyy", null);
                        }
                        catch (Exception)
                        {

                            result2 = DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", null);
                        }

                        double val_MatureHA = 0;
                        if (val_YearPlanted >= result2.Year)
                        {
                            val_MatureHA = double.Parse(item2["PlantedArea"].ToString());
                        }
                        v_val_matureha = v_val_matureha + val_MatureHA;

                        // sum all matured ha
                        double val_PlantedHa = double.Parse(item2["PlantedArea"].ToString());
                        sumall_matureha = sumall_matureha + val_PlantedHa;
                    }
                }
            }

            double v_val_EFB_OWN = 0;

            if (v_val_EFB_Annualy != 0)
            {
                v_val_EFB_OWN = Sum_Of_efb_ownrop(v_val_EFB_Annualy, v_val_NEFBin, v_val_matureha);
            }

            #endregion


            double v_val_appinefb = 0;

            v_val_appinefb = Sum_Of_appinefb(v_val_EFB_OWN, v_val_ApplicationN);
            double v_val_indirectn2olost = 0;

            v_val_indirectn2olost = Sum_Of_Indirect_N2OLost(v_val_appinefb, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);

            double v_val_directn2olost = 0;

            v_val_directn2olost = Sum_Of_Direct_N2OLost(v_val_appinefb, v_val_DV_direct);

            double v_val_totaln2okg = 0;

            v_val_totaln2okg = Sum_Of_Total_N2O_KG(v_val_indirectn2olost, v_val_directn2olost);

            double v_val_totaln2otco2e = 0;

            v_val_totaln2otco2e = Sum_Of_Total_N2O_tco2e(v_val_totaln2okg, v_val_DV_GWP);


            // Same positional compost read; the table needs at least two rows.
            DataTable dt_mil_compost = millInputCompostService.GetCompostValue(millAssessmentID);
            double v_val_cal_compostperowncrop_total;

            if (dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == "")
            {
                v_val_cal_compostperowncrop_total = 0;
            }
            else
            {
                v_val_cal_compostperowncrop_total = double.Parse(dt_mil_compost.Rows[0]["DescriptionValue"].ToString());
            }
            if (dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == "")
            {
                v_val_content_of_compost = 0;
            }
            else
            {
                v_val_content_of_compost = double.Parse(dt_mil_compost.Rows[1]["DescriptionValue"].ToString());
            }

            double v_val_cal_compostperowncrop_year;

            v_val_cal_compostperowncrop_year = 0;
            if (v_val_matureha != 0)
            {
                v_val_cal_compostperowncrop_year = Sum_Of_Compost_Per_Own_Ha(v_val_cal_compostperowncrop_total, v_val_matureha);
            }

            double v_val_cal_appnincompost;

            v_val_cal_appnincompost = Sum_Of_AppNin_Compost(v_val_cal_compostperowncrop_year, v_val_content_of_compost);
            double v_val_indirectperowncrop_ha;

            v_val_indirectperowncrop_ha = Sum_Of_Indirect_Per_Own_Crop_Ha(v_val_cal_appnincompost, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);
            double v_val_directperowncrop_ha;

            v_val_directperowncrop_ha = Sum_Of_Direct_Per_Own_Ha(v_val_cal_appnincompost, v_val_DV_direct);
            double v_val_Total_kg;

            v_val_Total_kg = Sum_Of_totalkg(v_val_indirectperowncrop_ha, v_val_directperowncrop_ha);
            double v_val_total_tco2e_compost_per_Supplier;

            v_val_total_tco2e_compost_per_Supplier = Sum_Of_total_tco2e_compost_per_Supplier(v_val_Total_kg, v_val_DV_GWP);

            double Totaln2otco2e, Totaltco2ecompost;

            Totaln2otco2e = v_val_totaln2otco2e;
            Totaltco2ecompost = v_val_total_tco2e_compost_per_Supplier;

            double val_Total_tco2e_compost_efb;
            val_Total_tco2e_compost_efb = Sum_Of_total_tco2e_compost_efb(Totaln2otco2e, Totaltco2ecompost);

            // summaryId + "" turns the int into its text, so 4 becomes "4". As in
            // getTotalN2OFertiliser there is no retry with "Outgrower", and the
            // TotalEmissionAllocated column is summed.
            foreach (DataRow item in millService.GetSummaryFFB(Association, summaryId + "", millAssessmentID).Rows)
            {
                double EmissionBySupplier = double.Parse(item["TotalEmissionAllocated"].ToString());
                totalemision = totalemision + EmissionBySupplier;
            }


            //this for cal full fertiliser

            if (Association == "Own" || Association == "Group")
            {
                result = Sum_Of_TotalAll_Fertiliser_Own_Group(totalemision);
            }
            else
            {
                result = Sum_Of_TotalAll_Fertiliser_Outgrower(totalemision, total_fertiliser, sumall_matureha);
            }

            return result;
            #endregion 
        }
        #endregion 

        #region GHG_Emission_peat_fertiliser_applications_N_only
        /// <summary>
        /// Same pipeline as getTotalN2OFertiliser with summary id "4", except for the final sum.
        /// For associations other than Own and Group, an empty first GetSummaryFFB result is
        /// retried with "Outgrower". This variant also sums the TotalEmission column instead of
        /// TotalEmissionAllocated.
        /// </summary>
        public double getTotalN2OFertiliser2(string Association, int selectedMill, int millAssessmentID, string selectedLanguage, string StartingYear, double TotalPomeYear, double temp_EFB, int assessmentId)
        {
            AssessmentService assessmentService = new AssessmentService();
            int selectedYear = assessmentService.GetAssesmentYearById(assessmentId, selectedMill);

            double total_fertiliser = 0;

            double result = 0, totalemision = 0;

            double v_val_DV_GWP = 0, v_val_DV_direct = 0, v_val_DV_indirect_volatilization = 0, v_val_DV_indirect_runoff_leaching = 0, v_val_NLost1 = 0, v_val_NLost2 = 0, v_val_NEFBin = 0, v_val_EFB_Annualy = 0, v_val_PomeTCO2e = 0, v_val_content_of_compost = 0;
            double v_val_ApplicationN = 0;

            #region loading data
            DataTable millDefaultValue01 = defaultValueMillService.GetDefaultValueMillForUser(selectedMill, selectedLanguage, millAssessmentID);
            foreach (DataRow item in millDefaultValue01.Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_GWP = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_GWP = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }
            DataTable plantingDefaultValue = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);
            foreach (DataRow item in plantingDefaultValue.Rows)
            {
                if (item["ID"].ToString() == "5")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_direct = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_direct = double.Parse(item["DefaultValue"].ToString());
                    }
                }
                else if (item["ID"].ToString() == "6")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["DefaultValue"].ToString());
                    }
                }
                else if (item["ID"].ToString() == "7")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }
            #endregion end loading data

            #region conv kg per ha

            #region for calculation Fertiliser , N only and  2 type of peat

            // Same two fertiliser passes and the same Own/Group rule as the other variants.
            for (int i = 11; i <= 12; i++)
            {
                double val_percent = 0;
                double val_NLostThroughVolatilisation = 0, val_NLostThroughRunOff = 0, val_compost_percent = 0;
                double val_PerHA_all, val_PerHA_per;
                DataTable fertiliser = defaultValueFertiliserService.GetDefaultValueFertiliserForUserByID(i);
                foreach (DataRow item in fertiliser.Rows)
                {
                    val_percent = double.Parse(item["%N"].ToString());
                    val_NLostThroughVolatilisation = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    val_NLostThroughRunOff = double.Parse(item["NLostThroughRunOff"].ToString());
                    val_compost_percent = double.Parse(item["%N"].ToString());

                    if (i == 11)
                    {
                        v_val_ApplicationN = double.Parse(item["%N"].ToString());
                        v_val_NLost2 = double.Parse(item["NLostThroughRunOff"].ToString());
                        v_val_NLost1 = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    }
                }

                //set default for all fertiliser
                v_val_PomeTCO2e = TotalPomeYear;

                val_PerHA_all = 0;

                #region loading data

                DataTable ffbValueDt = millInputFFBService.GetFFBValue(millAssessmentID);

                foreach (DataRow item in ffbValueDt.Rows)
                {
                    if (Association == item["TypeName"].ToString())
                    {

                        DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                        if ((item["Type"].ToString() == "3" && item["CompleteDatasetForOutgrower"].ToString() == "1") || item["Type"].ToString() != "3" )
                        {
                            foreach (DataRow itemPlanting in results.Rows)
                            {
                                double val_PlantedArea = 0;
                                val_PlantedArea = double.Parse(itemPlanting["PlantedArea"].ToString());
                                val_PerHA_all = val_PerHA_all + val_PlantedArea;
                            }
                        }
                        
                    }
                }

                double val_cal_emissionn20kg;

                val_PerHA_per = 0;

                if (val_PerHA_all != 0)
                {

                    val_PerHA_per = Sum_Of_PerHa(v_val_PomeTCO2e, val_PerHA_all);
                }

                val_cal_emissionn20kg = Sum_Of_EmissionN2Okg(val_PerHA_per, val_percent);

                double val_cal_directemission_year;

                val_cal_directemission_year = Sum_Of_DirectEmission(val_cal_emissionn20kg, v_val_DV_direct);
                double val_cal_indirect_direct_year;

                val_cal_indirect_direct_year = Sum_Of_IndirectEmission(val_cal_emissionn20kg, val_NLostThroughVolatilisation, v_val_DV_indirect_runoff_leaching, val_NLostThroughRunOff, v_val_DV_indirect_volatilization);
                double total_emission_n2o_year;

                total_emission_n2o_year = Sum_Of_Total_EmissionN2O(val_cal_directemission_year, val_cal_indirect_direct_year);
                double cal_emission_co2_year;

                cal_emission_co2_year = Sum_Of_EmissionCO2(total_emission_n2o_year, v_val_DV_GWP);

                if (Association == "Own" || Association == "Group")
                {
                    if (i != 11)
                    {
                        total_fertiliser = total_fertiliser + cal_emission_co2_year;
                    }
                }
                else
                {
                    total_fertiliser = total_fertiliser + cal_emission_co2_year;
                }

                #endregion
            }

            #endregion
            #endregion 

            #region calculation

            #region cal EFB per own mil1

            double v_rbn2otco2e_val = temp_EFB;

            foreach (DataRow item in millInputEFBService.GetEFBValue(millAssessmentID).Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    // Empty DescriptionValue text counts as 0 here as well, leaving the annual EFB
                    // and the EFB chain at 0.
                    if (item["DescriptionValue"].ToString() == "" || item["DescriptionValue"] == null)
                    {
                        v_val_NEFBin = 0;
                    }
                    else
                    {
                        v_val_NEFBin = double.Parse(item["DescriptionValue"].ToString());
                    }
                }
            }
            v_val_EFB_Annualy = Sum_Of_Annualefb(double.Parse(v_rbn2otco2e_val.ToString()), v_val_NEFBin);

            double sumall_matureha = 0;
            double v_val_matureha = 0;

            // Mature and total hectares are gathered as in getTotalN2OFertiliser; the Type "3"
            // test does not apply here.
            foreach (DataRow item in millInputFFBService.GetFFBValue(millAssessmentID).Rows)
            {
                if (Association == item["TypeName"].ToString())
                {

                    DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                    foreach (DataRow item2 in results.Rows)
                    {

                        double val_PlantedArea = double.Parse(item2["PlantedArea"].ToString());
                        int val_YearPlanted = int.Parse(StartingYear);

                        //get matureharvest
                        string date2 = "01/01/" + item2["YearPlanted"].ToString();

                        if (date2.Length == 9)
                        {
                            date2 = "01/01/0" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 8)
                        {
                            date2 = "01/01/00" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 7)
                        {
                            date2 = "01/01/000" + item2["YearPlanted"].ToString();
                        }
                        else
                        {
                            date2 = "01/01/" + item2["YearPlanted"].ToString();
                        }

                        DateTime result2;
                        try
                        {
                            result2 = DateTime.ParseExact(date2, "dd/MM/yyyy", null);
                        }
                        catch (Exception)
                        {

                            result2 = DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", null);
                        }

                        double val_MatureHA = 0;
                        if (val_YearPlanted >= result2.Year)
                        {
                            val_MatureHA = double.Parse(item2["PlantedArea"].ToString());
                        }
                        v_val_matureha = v_val_matureha + val_MatureHA;

                        // sum all matured ha
                        double val_PlantedHa = double.Parse(item2["PlantedArea"].ToString());
                        sumall_matureha = sumall_matureha + val_PlantedHa;
                    }
                }
            }

            double v_val_EFB_OWN = 0;

            if (v_val_EFB_Annualy != 0)
            {
                v_val_EFB_OWN = Sum_Of_efb_ownrop(v_val_EFB_Annualy, v_val_NEFBin, v_val_matureha);
            }

            #endregion


            double v_val_appinefb = 0;

            v_val_appinefb = Sum_Of_appinefb(v_val_EFB_OWN, v_val_ApplicationN);
            double v_val_indirectn2olost = 0;

            v_val_indirectn2olost = Sum_Of_Indirect_N2OLost(v_val_appinefb, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);

            double v_val_directn2olost = 0;

            v_val_directn2olost = Sum_Of_Direct_N2OLost(v_val_appinefb, v_val_DV_direct);

            double v_val_totaln2okg = 0;

            v_val_totaln2okg = Sum_Of_Total_N2O_KG(v_val_indirectn2olost, v_val_directn2olost);

            double v_val_totaln2otco2e = 0;

            v_val_totaln2otco2e = Sum_Of_Total_N2O_tco2e(v_val_totaln2okg, v_val_DV_GWP);

            // The compost table is read by position with the same two-row requirement.
            DataTable dt_mil_compost = millInputCompostService.GetCompostValue(millAssessmentID);
            double v_val_cal_compostperowncrop_total;

            if (dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == "")
            {
                v_val_cal_compostperowncrop_total = 0;
            }
            else
            {
                v_val_cal_compostperowncrop_total = double.Parse(dt_mil_compost.Rows[0]["DescriptionValue"].ToString());
            }
            if (dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == "")
            {
                v_val_content_of_compost = 0;
            }
            else
            {
                v_val_content_of_compost = double.Parse(dt_mil_compost.Rows[1]["DescriptionValue"].ToString());
            }

            double v_val_cal_compostperowncrop_year;

            v_val_cal_compostperowncrop_year = 0;
            if (v_val_matureha != 0)
            {
                v_val_cal_compostperowncrop_year = Sum_Of_Compost_Per_Own_Ha(v_val_cal_compostperowncrop_total, v_val_matureha);
            }

            double v_val_cal_appnincompost;

            v_val_cal_appnincompost = Sum_Of_AppNin_Compost(v_val_cal_compostperowncrop_year, v_val_content_of_compost);
            double v_val_indirectperowncrop_ha;

            v_val_indirectperowncrop_ha = Sum_Of_Indirect_Per_Own_Crop_Ha(v_val_cal_appnincompost, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);
            double v_val_directperowncrop_ha;

            v_val_directperowncrop_ha = Sum_Of_Direct_Per_Own_Ha(v_val_cal_appnincompost, v_val_DV_direct);
            double v_val_Total_kg;

            v_val_Total_kg = Sum_Of_totalkg(v_val_indirectperowncrop_ha, v_val_directperowncrop_ha);
            double v_val_total_tco2e_compost_per_Supplier;

            v_val_total_tco2e_compost_per_Supplier = Sum_Of_total_tco2e_compost_per_Supplier(v_val_Total_kg, v_val_DV_GWP);

            DataTable dt_get_Summary_FFB;

            double Totaln2otco2e, Totaltco2ecompost;

            Totaln2otco2e = v_val_totaln2otco2e;
            Totaltco2ecompost = v_val_total_tco2e_compost_per_Supplier;

            double val_Total_tco2e_compost_efb;
            val_Total_tco2e_compost_efb = Sum_Of_total_tco2e_compost_efb(Totaln2otco2e, Totaltco2ecompost);

            dt_get_Summary_FFB = millService.GetSummaryFFB(Association, "4", millAssessmentID);
            // The retry happens only for associations other than Own and Group, and only when the
            // first query returns no rows. An empty Own or Group result keeps totalemision at 0.
            if (Association != "Own" && Association != "Group" && dt_get_Summary_FFB.Rows.Count < 1)
            {
                dt_get_Summary_FFB = millService.GetSummaryFFB("Outgrower", "4", millAssessmentID);
            }
            foreach (DataRow item in dt_get_Summary_FFB.Rows)
            {
                // This variant reads TotalEmission; the other three variants read
                // TotalEmissionAllocated.
                double EmissionBySupplier = double.Parse(item["TotalEmission"].ToString());
                totalemision = totalemision + EmissionBySupplier;
            }


            //this for cal full fertiliser

            if (Association == "Own" || Association == "Group")
            {
                result = Sum_Of_TotalAll_Fertiliser_Own_Group(totalemision);
            }
            else
            {
                result = Sum_Of_TotalAll_Fertiliser_Outgrower(totalemision, total_fertiliser, sumall_matureha);
            }

            return result;
            #endregion 
        }
        #endregion 

        #region GHG_Emission_peat_fertiliser_applications_N_only
        /// <summary>
        /// Combines the other variants' differences: the caller's summaryId as in
        /// getTotalN2OFertiliserPeatFert, and the "Outgrower" retry of getTotalN2OFertiliser2. It
        /// sums TotalEmissionAllocated.
        /// </summary>
        public double getTotalN2OFertiliser2PeatFert(string Association, int selectedMill, int millAssessmentID, string selectedLanguage, string StartingYear, double TotalPomeYear, double temp_EFB, int assessmentId, int summaryId)
        {
            AssessmentService assessmentService = new AssessmentService();
            int selectedYear = assessmentService.GetAssesmentYearById(assessmentId, selectedMill);

            double total_fertiliser = 0;

            double result = 0, totalemision = 0;

            double v_val_DV_GWP = 0, v_val_DV_direct = 0, v_val_DV_indirect_volatilization = 0, v_val_DV_indirect_runoff_leaching = 0, v_val_NLost1 = 0, v_val_NLost2 = 0, v_val_NEFBin = 0, v_val_EFB_Annualy = 0, v_val_PomeTCO2e = 0, v_val_content_of_compost = 0;
            double v_val_ApplicationN = 0;

            #region loading data
            DataTable millDefaultValue01 = defaultValueMillService.GetDefaultValueMillForUser(selectedMill, selectedLanguage, millAssessmentID);
            foreach (DataRow item in millDefaultValue01.Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_GWP = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_GWP = double.Parse(item["DefaultValue"].ToString());
                    }
                }
            }
            DataTable plantingDefaultValue = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);
            foreach (DataRow item in plantingDefaultValue.Rows)
            {
                if (item["ID"].ToString() == "5")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_direct = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_direct = double.Parse(item["DefaultValue"].ToString());
                    }
                }
                else if (item["ID"].ToString() == "6")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_runoff_leaching = double.Parse(item["DefaultValue"].ToString());
                    }
                }
                else if (item["ID"].ToString() == "7")
                {
                    if (item["CustomValue"].ToString() != "")
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["CustomValue"].ToString());
                    }
                    else
                    {
                        v_val_DV_indirect_volatilization = double.Parse(item["DefaultValue"].ToString());
                    }
                }




            }
            #endregion end loading data

            #region conv kg per ha

            #region for calculation Fertiliser , N only and  2 type of peat

            // Same two fertiliser passes as the other variants. Pass 11 sets the shares used
            // later, and Own and Group add only the pass for ID 12.
            for (int i = 11; i <= 12; i++)
            {
                double val_percent = 0;
                double val_NLostThroughVolatilisation = 0, val_NLostThroughRunOff = 0, val_compost_percent = 0;
                double val_PerHA_all, val_PerHA_per;
                DataTable fertiliser = defaultValueFertiliserService.GetDefaultValueFertiliserForUserByID(i);
                foreach (DataRow item in fertiliser.Rows)
                {
                    val_percent = double.Parse(item["%N"].ToString());
                    val_NLostThroughVolatilisation = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    val_NLostThroughRunOff = double.Parse(item["NLostThroughRunOff"].ToString());
                    val_compost_percent = double.Parse(item["%N"].ToString());

                    if (i == 11)
                    {
                        v_val_ApplicationN = double.Parse(item["%N"].ToString());
                        v_val_NLost2 = double.Parse(item["NLostThroughRunOff"].ToString());
                        v_val_NLost1 = double.Parse(item["NLostThroughVolatilisation"].ToString());
                    }
                }

                //set default for all fertiliser
                v_val_PomeTCO2e = TotalPomeYear;

                val_PerHA_all = 0;

                #region loading data

                DataTable ffbValueDt = millInputFFBService.GetFFBValue(millAssessmentID);

                foreach (DataRow item in ffbValueDt.Rows)
                {
                    if (Association == item["TypeName"].ToString())
                    {

                        DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                        if ((item["Type"].ToString() == "3" && item["CompleteDatasetForOutgrower"].ToString() == "1") || item["Type"].ToString() != "3" )
                        {
                            foreach (DataRow itemPlanting in results.Rows)
                            {
                                double val_PlantedArea = 0;
                                val_PlantedArea = double.Parse(itemPlanting["PlantedArea"].ToString());
                                val_PerHA_all = val_PerHA_all + val_PlantedArea;
                            }
                        }
                        
                    }
                }

                double val_cal_emissionn20kg;

                val_PerHA_per = 0;

                if (val_PerHA_all != 0)
                {

                    val_PerHA_per = Sum_Of_PerHa(v_val_PomeTCO2e, val_PerHA_all);
                }

                val_cal_emissionn20kg = Sum_Of_EmissionN2Okg(val_PerHA_per, val_percent);

                double val_cal_directemission_year;

                val_cal_directemission_year = Sum_Of_DirectEmission(val_cal_emissionn20kg, v_val_DV_direct);
                double val_cal_indirect_direct_year;

                val_cal_indirect_direct_year = Sum_Of_IndirectEmission(val_cal_emissionn20kg, val_NLostThroughVolatilisation, v_val_DV_indirect_runoff_leaching, val_NLostThroughRunOff, v_val_DV_indirect_volatilization);
                double total_emission_n2o_year;

                total_emission_n2o_year = Sum_Of_Total_EmissionN2O(val_cal_directemission_year, val_cal_indirect_direct_year);
                double cal_emission_co2_year;

                cal_emission_co2_year = Sum_Of_EmissionCO2(total_emission_n2o_year, v_val_DV_GWP);

                if (Association == "Own" || Association == "Group")
                {
                    if (i != 11)
                    {
                        total_fertiliser = total_fertiliser + cal_emission_co2_year;
                    }
                }
                else
                {
                    total_fertiliser = total_fertiliser + cal_emission_co2_year;
                }

                #endregion
            }

            #endregion
            #endregion 


            #region calculation

            #region cal EFB per own mil1

            double v_rbn2otco2e_val = temp_EFB;

            foreach (DataRow item in millInputEFBService.GetEFBValue(millAssessmentID).Rows)
            {
                if (item["ID"].ToString() == "3")
                {
                    if (item["DescriptionValue"].ToString() == "" || item["DescriptionValue"] == null)
                    {
                        v_val_NEFBin = 0;
                    }
                    else
                    {
                        v_val_NEFBin = double.Parse(item["DescriptionValue"].ToString());
                    }
                }
            }
            v_val_EFB_Annualy = Sum_Of_Annualefb(double.Parse(v_rbn2otco2e_val.ToString()), v_val_NEFBin);

            double sumall_matureha = 0;
            double v_val_matureha = 0;

            // Same mature-hectare rule: area counts when the padded planting year is not after
            // StartingYear.
            foreach (DataRow item in millInputFFBService.GetFFBValue(millAssessmentID).Rows)
            {
                if (Association == item["TypeName"].ToString())
                {

                    DataTable results = supplierService.GetPlantingDataList(int.Parse(item["SupplierListID"].ToString()), selectedYear);
                    foreach (DataRow item2 in results.Rows)
                    {

                        double val_PlantedArea = double.Parse(item2["PlantedArea"].ToString());
                        int val_YearPlanted = int.Parse(StartingYear);

                        //get matureharvest
                        string date2 = "01/01/" + item2["YearPlanted"].ToString();

                        if (date2.Length == 9)
                        {
                            date2 = "01/01/0" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 8)
                        {
                            date2 = "01/01/00" + item2["YearPlanted"].ToString();
                        }
                        else if (date2.Length == 7)
                        {
                            date2 = "01/01/000" + item2["YearPlanted"].ToString();
                        }
                        else
                        {
                            date2 = "01/01/" + item2["YearPlanted"].ToString();
                        }

                        DateTime result2;
                        try
                        {
                            result2 = DateTime.ParseExact(date2, "dd/MM/yyyy", null);
                        }
                        catch (Exception)
                        {

                            result2 = DateTime.ParseExact("01/01/2000", "dd/MM/yyyy", null);
                        }

                        double val_MatureHA = 0;
                        if (val_YearPlanted >= result2.Year)
                        {
                            val_MatureHA = double.Parse(item2["PlantedArea"].ToString());
                        }
                        v_val_matureha = v_val_matureha + val_MatureHA;

                        // sum all matured ha
                        double val_PlantedHa = double.Parse(item2["PlantedArea"].ToString());
                        sumall_matureha = sumall_matureha + val_PlantedHa;
                    }
                }
            }

            double v_val_EFB_OWN = 0;

            if (v_val_EFB_Annualy != 0)
            {
                v_val_EFB_OWN = Sum_Of_efb_ownrop(v_val_EFB_Annualy, v_val_NEFBin, v_val_matureha);
            }

            #endregion


            double v_val_appinefb = 0;

            v_val_appinefb = Sum_Of_appinefb(v_val_EFB_OWN, v_val_ApplicationN);
            double v_val_indirectn2olost = 0;

            v_val_indirectn2olost = Sum_Of_Indirect_N2OLost(v_val_appinefb, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);

            double v_val_directn2olost = 0;

            v_val_directn2olost = Sum_Of_Direct_N2OLost(v_val_appinefb, v_val_DV_direct);

            double v_val_totaln2okg = 0;

            v_val_totaln2okg = Sum_Of_Total_N2O_KG(v_val_indirectn2olost, v_val_directn2olost);

            double v_val_totaln2otco2e = 0;

            v_val_totaln2otco2e = Sum_Of_Total_N2O_tco2e(v_val_totaln2okg, v_val_DV_GWP);


            DataTable dt_mil_compost = millInputCompostService.GetCompostValue(millAssessmentID);
            double v_val_cal_compostperowncrop_total;

            if (dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[0]["DescriptionValue"].ToString() == "")
            {
                v_val_cal_compostperowncrop_total = 0;
            }
            else
            {
                v_val_cal_compostperowncrop_total = double.Parse(dt_mil_compost.Rows[0]["DescriptionValue"].ToString());
            }
            if (dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == null || dt_mil_compost.Rows[1]["DescriptionValue"].ToString() == "")
            {
                v_val_content_of_compost = 0;
            }
            else
            {
                v_val_content_of_compost = double.Parse(dt_mil_compost.Rows[1]["DescriptionValue"].ToString());
            }

            double v_val_cal_compostperowncrop_year;

            v_val_cal_compostperowncrop_year = 0;
            if (v_val_matureha != 0)
            {
                v_val_cal_compostperowncrop_year = Sum_Of_Compost_Per_Own_Ha(v_val_cal_compostperowncrop_total, v_val_matureha);
            }

            double v_val_cal_appnincompost;

            v_val_cal_appnincompost = Sum_Of_AppNin_Compost(v_val_cal_compostperowncrop_year, v_val_content_of_compost);
            double v_val_indirectperowncrop_ha;

            v_val_indirectperowncrop_ha = Sum_Of_Indirect_Per_Own_Crop_Ha(v_val_cal_appnincompost, v_val_NLost1, v_val_DV_indirect_volatilization, v_val_NLost2, v_val_DV_indirect_runoff_leaching);
            double v_val_directperowncrop_ha;

            v_val_directperowncrop_ha = Sum_Of_Direct_Per_Own_Ha(v_val_cal_appnincompost, v_val_DV_direct);
            double v_val_Total_kg;

            v_val_Total_kg = Sum_Of_totalkg(v_val_indirectperowncrop_ha, v_val_directperowncrop_ha);
            double v_val_total_tco2e_compost_per_Supplier;

            v_val_total_tco2e_compost_per_Supplier = Sum_Of_total_tco2e_compost_per_Supplier(v_val_Total_kg, v_val_DV_GWP);

            DataTable dt_get_Summary_FFB;

            double Totaln2otco2e, Totaltco2ecompost;

            Totaln2otco2e = v_val_totaln2otco2e;
            Totaltco2ecompost = v_val_total_tco2e_compost_per_Supplier;

            double val_Total_tco2e_compost_efb;
            val_Total_tco2e_compost_efb = Sum_Of_total_tco2e_compost_efb(Totaln2otco2e, Totaltco2ecompost);

            // Queries with the caller's summaryId first. For associations other than Own and
            // Group, an empty result is retried with "Outgrower" and the same id.
            dt_get_Summary_FFB = millService.GetSummaryFFB(Association, summaryId + "", millAssessmentID);
            if (Association != "Own" && Association != "Group" && dt_get_Summary_FFB.Rows.Count < 1)
            {
                dt_get_Summary_FFB = millService.GetSummaryFFB("Outgrower", summaryId + "", millAssessmentID);
            }
            foreach (DataRow item in dt_get_Summary_FFB.Rows)
            {
                // Sums TotalEmissionAllocated, matching getTotalN2OFertiliser and
                // getTotalN2OFertiliserPeatFert rather than getTotalN2OFertiliser2.
                double EmissionBySupplier = double.Parse(item["TotalEmissionAllocated"].ToString());
                totalemision = totalemision + EmissionBySupplier;
            }


            //this for cal full fertiliser

            if (Association == "Own" || Association == "Group")
            {
                result = Sum_Of_TotalAll_Fertiliser_Own_Group(totalemision);
            }
            else
            {
                result = Sum_Of_TotalAll_Fertiliser_Outgrower(totalemision, total_fertiliser, sumall_matureha);
            }

            return result;
            #endregion
        }
        #endregion

        #region GHG_Emission_most_common_fertiliser_applications_N_only (MyRegion)

        /// <summary>
        /// Divides val_cal_n2o_tco2e_by_Association by the hectares allocated in the FFB summary.
        /// The summary is read with the usual "Outgrower" retry for associations other than Own and
        /// Group.
        /// </summary>
        public double cal_field_n20_emission_tco2eha(string Association, string SummaryID, int millAssessmentId, double val_cal_n2o_tco2e_by_Association)
        {
            double PlantedHaAllocate_temp = 0;
            double PlantedHaAllocate_Total = 0;

            double val_cal_n20_emission_tco2eha = 0;

            DataTable ds_unlocodealloname_ffbin_mil = millService.GetSummaryFFB(Association, SummaryID, millAssessmentId);
            if (Association != "Own" && Association != "Group" && ds_unlocodealloname_ffbin_mil.Rows.Count < 1)
            {
                // A null SummaryID becomes "" for the retry only; the first query receives it as
                // given.
                ds_unlocodealloname_ffbin_mil = millService.GetSummaryFFB("Outgrower", SummaryID ?? "", millAssessmentId);
            }
            foreach (DataRow item in ds_unlocodealloname_ffbin_mil.Rows)
            {
                PlantedHaAllocate_temp = double.Parse(item["PlantedHaAllocated"].ToString());
                PlantedHaAllocate_Total += PlantedHaAllocate_temp;
            }

            val_cal_n20_emission_tco2eha = val_cal_n2o_tco2e_by_Association;
            // Example: 40 tco2e over 200 allocated hectares gives 0.2. A zero total returns the
            // last row's PlantedHaAllocated instead, which is 0 when the table has no rows.
            if (PlantedHaAllocate_Total != 0)
            {
                PlantedHaAllocate_Total = val_cal_n20_emission_tco2eha / PlantedHaAllocate_Total;
            }
            else
            {
                PlantedHaAllocate_Total = PlantedHaAllocate_temp;
            }

            return PlantedHaAllocate_Total;
        }

        /// <summary>
        /// Same as cal_field_n20_emission_tco2eha, but divides by the summed FFBAllocated: 40 over
        /// 8000 gives 0.005.
        /// </summary>
        public double cal_field_n20_emission_tco2effb(string Association, string SummaryID, int millAssessmentId, double val_cal_n2o_tco2e_by_Association)
        {
            double _total_FFBAllocated = 0;
            double _temp_FFBAllocated = 0;

            double tco2effb;

            DataTable ds_unlocodealloname_ffbin_mil = millService.GetSummaryFFB(Association, SummaryID, millAssessmentId);
            if (Association != "Own" && Association != "Group" && ds_unlocodealloname_ffbin_mil.Rows.Count < 1)
            {
                ds_unlocodealloname_ffbin_mil = millService.GetSummaryFFB("Outgrower", SummaryID ?? "", millAssessmentId);
            }

            foreach (DataRow item in ds_unlocodealloname_ffbin_mil.Rows)
            {
                _temp_FFBAllocated = double.Parse(item["FFBAllocated"].ToString());
                _total_FFBAllocated += _temp_FFBAllocated;

            }

            tco2effb = val_cal_n2o_tco2e_by_Association;

            // A zero FFB total returns the last row's FFBAllocated, or 0 when no rows were read.
            if (_total_FFBAllocated != 0)
            {
                _total_FFBAllocated = tco2effb / _total_FFBAllocated;
            }
            else
            {
                _total_FFBAllocated = _temp_FFBAllocated;
            }

            return _total_FFBAllocated;
        }

        #endregion

        #region Mill_GHG_Others_MIlls
        /// <summary>
        /// Plain product of the two arguments.
        /// </summary>
        public double cal_mill_carried_forward(double a, double b)
        {
            return a * b;
        }

        /// <summary>
        /// Plain product; cal_mill_carried_forward_other uses it to multiply the row ID 4 value by
        /// the row ID 5 value.
        /// </summary>
        public double pk_fromother(double temp, double pkweighted)
        {
            return (temp * pkweighted);
        }
        #endregion

        #region Mill_GHG_PKS_Crushers_Mill and Total_Conv_Factor_by_Mill

        /// <summary>
        /// Reads the PK crushing table by position and multiplies the sum of the DescriptionValue
        /// in rows 1 and 3 by pk rounded to three decimals. Math.Round rounds midpoints to even.
        /// Example: 600 + 400 with pk 0.12345 gives 1000 × 0.123 = 123. The table must have at
        /// least four rows.
        /// </summary>
        public double _pkFromOwnMill(double pk, int millAssessmentId)
        {
            DataTable dt = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentId);
            // Each DescriptionValue used must be numeric text, or double.Parse throws
            // FormatException.
            double own = dt.Rows[1] != null && dt.Rows[1]["DescriptionValue"] != null ? double.Parse(dt.Rows[1]["DescriptionValue"].ToString()) : 0;
            double group = dt.Rows[1] != null && dt.Rows[3]["DescriptionValue"] != null ? double.Parse(dt.Rows[3]["DescriptionValue"].ToString()) : 0;
            return (own + group) * Math.Round(pk, 3);
        }

        /// <summary>
        /// Multiplies the DescriptionValue in rows 4 and 3 of the PK crushing table, read by
        /// position: 0.5 × 200 gives 100. The table must have at least five rows.
        /// </summary>
        public double _pkFromOtherSource(int millAssessmentId)
        {
            DataTable dt = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentId);
            double per3rdparty = dt.Rows[1] != null && dt.Rows[4]["DescriptionValue"] != null ? double.Parse(dt.Rows[4]["DescriptionValue"].ToString()) : 0;
            double ownGroup = dt.Rows[1] != null && dt.Rows[3]["DescriptionValue"] != null ? double.Parse(dt.Rows[3]["DescriptionValue"].ToString()) : 0;
            return ownGroup * per3rdparty;
        }

        /// <summary>
        /// For each mill fuel row with ID "2", looks up the plantation default whose ID equals the
        /// row's TypeID and adds quantity × factor / 1000. Example: 2000 × 3 / 1000 = 6. The
        /// defaults table is fetched once before the loop and reused for every fuel row.
        /// </summary>
        public double _millFuelConsumption(int millAssessmentId, int selectedMill, string selectedLanguage)
        {
            double fuelConsumption = 0;
            double defaultValue = 0;
            double descriptionValue = 0;
            DataTable millFuelValueDt = millInputMillFuelService.GetMillFuelValue(millAssessmentId);
            DataTable defaultValuePlantationTable = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentId);
            foreach (DataRow dataRow in millFuelValueDt.Rows)
            {
                if (dataRow["ID"].ToString() == "2")
                {
                    //get default value of millfuel by typeid 
                    defaultValue = _extractPlantingDefaultValue(defaultValuePlantationTable, dataRow["TypeID"].ToString());
                    // A fuel row with no matching TypeID gets factor 0 from
                    // _extractPlantingDefaultValue and adds 0.
                    descriptionValue = dataRow["DescriptionValue"] != null ? double.Parse(dataRow["DescriptionValue"].ToString()) : 0;
                    fuelConsumption += ((descriptionValue * defaultValue) / 1000);
                }
            }
            return fuelConsumption;
        }

        /// <summary>
        /// Returns the CustomValue of the row whose ID equals TypeID when that text is non-empty,
        /// otherwise its DefaultValue. If several rows match, the last one wins; no match returns
        /// 0.
        /// </summary>
        public double _extractPlantingDefaultValue(DataTable dt_DefVal_Plantation, string TypeID)
        {
            double defaultValue = 0;
            foreach (DataRow row in dt_DefVal_Plantation.Rows)
            {
                if (row["ID"].ToString() == TypeID)
                {
                    if (row["CustomValue"] != null && row["CustomValue"].ToString() != "")
                    {
                        defaultValue = double.Parse(row["CustomValue"].ToString());
                    }
                    else
                    {
                        defaultValue = double.Parse(row["DefaultValue"].ToString());
                    }
                }
            }

            return defaultValue;
        }

        #endregion

        #region GHG_Emission_PKS_Crushers_Mill
        /// <summary>
        /// Sums MillAmount per TypeName as Throughput does, takes Ker percent of each group's
        /// total, adds the three and multiplies by PK. With Own 1000, Group 500, 3rd Party 500 and
        /// Ker 5: 50 + 25 + 25 = 100, and PK 0.2 gives 20.
        /// </summary>
        public double cal_PK_From_Own_Mill(double PK, double val_Throughput, int millAssessmentID, double Oer, double Ker, int assessmentId)
        {

            #region Total Mill Addition for Own, Group and Outgrower

            DataTable dataFFB = millInputFFBService.GetFFBValue(millAssessmentID);

            double v_total_own, v_total_group, v_total_3rd_party;

            v_total_own = 0;

            v_total_group = 0;

            v_total_3rd_party = 0;

            // Only the exact TypeName values "Own", "Group" and "3rd Party" count; other rows add
            // nothing.
            foreach (DataRow item in dataFFB.Rows)
            {
                if (item["TypeName"].ToString() == "Own")
                {
                    double val_total_own = double.Parse(item["MillAmount"].ToString());
                    v_total_own = v_total_own + val_total_own;
                }

                else if (item["TypeName"].ToString() == "Group")
                {
                    double val_total_group = double.Parse(item["MillAmount"].ToString());
                    v_total_group = v_total_group + val_total_group;
                }

                else if (item["TypeName"].ToString() == "3rd Party")
                {
                    double val_total_3rd_party = double.Parse(item["MillAmount"].ToString());
                    v_total_3rd_party = v_total_3rd_party + val_total_3rd_party;
                }

            }

            #endregion

            double v_cal_row_addition_own, v_cal_row_addition_group, v_cal_row_addition_3rd_party;

            // Applying Ker to each group before adding gives the same total as Ker × (sum of the
            // three) / 100, up to floating-point rounding.
            v_cal_row_addition_own = (Ker * v_total_own) / 100;
            v_cal_row_addition_group = (Ker * v_total_group) / 100;
            v_cal_row_addition_3rd_party = (Ker * v_total_3rd_party) / 100;

            double v_cal_total_addition;

            v_cal_total_addition = v_cal_row_addition_own + v_cal_row_addition_group + v_cal_row_addition_3rd_party;

            return PK * v_cal_total_addition;

        }

        /// <summary>
        /// Reads PK crushing rows by their ID column rather than by position. A missing row or
        /// empty text leaves its value at 0, which makes the product 0.
        /// </summary>
        public double cal_PK_From_Other_Sources(int millAssessmentID)
        {
            double per_eq_own_group, per_eq_3rd_party;

            per_eq_own_group = 0;

            per_eq_3rd_party = 0;

            DataTable mill3 = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentID);

            foreach (DataRow item in mill3.Rows)
            {

                if (item["ID"].ToString() == "4")
                {
                    if (item["DescriptionValue"].ToString() == "" || item["DescriptionValue"] == null)
                    {
                        per_eq_own_group = 0;
                    }
                    else
                    {
                        per_eq_own_group = double.Parse(item["DescriptionValue"].ToString());
                    }
                    
                }
                else if (item["ID"].ToString() == "5")
                {
                    if (item["DescriptionValue"].ToString() == "" || item["DescriptionValue"] == null)
                    {
                        per_eq_3rd_party = 0;
                    }
                    else
                    {
                        per_eq_3rd_party = double.Parse(item["DescriptionValue"].ToString());
                    }
                }
            }

            //Total pk
            return Sum_PK_From_Other_Sources(per_eq_own_group, per_eq_3rd_party);
        }

        /// <summary>
        /// Sums quantity × factor / 1000 over mill fuel rows with ID "2". The plantation defaults
        /// are fetched again for every such row, and each plantation row whose ID equals TypeID
        /// adds its own term. A fuel row with no match adds nothing.
        /// </summary>
        public double cal_crusher_diesel(int millAssessmentID, string selectedLanguage, int selectedMill)
        {
            double fuel_consumption_diesel_return, v_cal_dieseltco2e_val;

            double v_val_millfuel_description, v_val_DV_Diesel;

            fuel_consumption_diesel_return = 0;
            v_cal_dieseltco2e_val = 0;

            v_val_millfuel_description = 0;
            v_val_DV_Diesel = 0;

            DataTable millfuel = millInputMillFuelService.GetMillFuelValue(millAssessmentID);

            foreach (DataRow item in millfuel.Rows)
            {

                if (item["ID"].ToString() == "2")
                {
                    // Parsed before any factor is matched, so a non-numeric DescriptionValue
                    // throws FormatException even when no plantation row would match.
                    v_val_millfuel_description = double.Parse(item["DescriptionValue"].ToString());
                    DataTable mill2 = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);

                    foreach (DataRow item1 in mill2.Rows)
                    {

                        if (item1["ID"].ToString() == item["TypeID"].ToString())
                        {
                            if (item1["CustomValue"] != null && item1["CustomValue"].ToString() != "")
                            {
                                v_val_DV_Diesel = double.Parse(item1["CustomValue"].ToString());
                            }
                            else
                            {
                                v_val_DV_Diesel = double.Parse(item1["DefaultValue"].ToString());
                            }


                            v_cal_dieseltco2e_val = Sum_Of_Dieseltco2e(v_val_millfuel_description, v_val_DV_Diesel);
                            fuel_consumption_diesel_return = fuel_consumption_diesel_return + v_cal_dieseltco2e_val;

                        }

                    }
                }
            }

            return fuel_consumption_diesel_return;

        }

        /// <summary>
        /// When rbPKYes is true, returns the own-mill PK emission plus crusher diesel plus the
        /// other-source value; when false, returns 0. All three parts are computed, and their
        /// services called, in both cases.
        /// </summary>
        public double cal_crusher_carried_forward(int millAssessmentID, string selectedLanguage, bool rbPKYes, double PK, double Oer, double Ker, double val_Throughput, int selectedMill, int assessmentId)
        {
            double v_Fuel_Consumption;

            v_Fuel_Consumption = 0;

            double v_PK_Own_Mill, v_Fuel_ConsumptionDiesel, v_rbPK_Emission_CO2_Other_Sources_tCO2e_val;

            v_PK_Own_Mill = 0;
            v_Fuel_ConsumptionDiesel = 0;
            v_rbPK_Emission_CO2_Other_Sources_tCO2e_val = 0;

            //tab own mill
            v_PK_Own_Mill = cal_PK_From_Own_Mill(PK, val_Throughput, millAssessmentID, Oer, Ker, assessmentId);

            v_Fuel_ConsumptionDiesel = cal_crusher_diesel(millAssessmentID, selectedLanguage, selectedMill);

            v_rbPK_Emission_CO2_Other_Sources_tCO2e_val = 0;

            // The other-source figure comes back as text. It is used only when it parses as a
            // double; otherwise the term stays 0.
            string val_mill_carried_forward_other_txt = cal_mill_carried_forward_other(millAssessmentID);

            double ONTemp_val_mill_carried_forward_other;
            if (double.TryParse(val_mill_carried_forward_other_txt, out ONTemp_val_mill_carried_forward_other))
            {
                v_rbPK_Emission_CO2_Other_Sources_tCO2e_val = double.Parse(val_mill_carried_forward_other_txt);
            }

            if (rbPKYes)
            {
                v_Fuel_Consumption = v_PK_Own_Mill + v_Fuel_ConsumptionDiesel + v_rbPK_Emission_CO2_Other_Sources_tCO2e_val;
            }
            else
            {
                v_Fuel_Consumption = 0;
            }

            return v_Fuel_Consumption;
        }

        /// <summary>
        /// Returns, as text for the caller to parse, the kernel purchased (row ID 4) times its
        /// emission factor (row ID 5) when the row ID 5 text parses as a number, and "0" otherwise.
        /// </summary>
        private string cal_mill_carried_forward_other(int millAssessmentID)
        {
            string val_Mill_Carried_Forward_4_1_1_1_2_val = "0";
            string val_Mill_Carried_Forward_4_1_1_2_2_val = "0";
            string _return = "0";

            DataTable millPKCrushing = millInputPKCrushingService.GetPKCrushingValueByMillID(millAssessmentID);

            // IDs that are absent from the table keep the text "0". If an ID appears twice, the
            // last row read wins.
            foreach (DataRow item in millPKCrushing.Rows)
            {

                if (item["ID"].ToString() == "4")
                {
                    val_Mill_Carried_Forward_4_1_1_1_2_val = item["DescriptionValue"].ToString();
                }
                else if (item["ID"].ToString() == "5")
                {
                    val_Mill_Carried_Forward_4_1_1_2_2_val = item["DescriptionValue"].ToString();
                }
            }

            double val;

            // Only the row ID 5 text is tested. The row ID 4 text goes straight to double.Parse,
            // which throws FormatException if it is not numeric.
            if (double.TryParse(val_Mill_Carried_Forward_4_1_1_2_2_val.ToString(), out val))
            {
                _return = pk_fromother(double.Parse(val_Mill_Carried_Forward_4_1_1_1_2_val), double.Parse(val_Mill_Carried_Forward_4_1_1_2_2_val)).ToString();
            }
            else
            {
                _return = 0 + "";
            }

            return _return;
        }
        #endregion

        #region Results_CPO_Summary

        /// <summary>
        /// Adds Total_Own, Total_Outgrower, Total_Group and PometCO2e into one total. It then
        /// splits that total by CPO and PK percentages derived from Ker and Oer, each divided by
        /// val_cal_crusher_carried_forward. id 1 returns the CPO figure and id 2 the PK figure; any
        /// other id returns 0.
        /// </summary>
        public double Summary_Emission(int id, double Oer, double Ker, double PometCO2e, double Total_Own, double Total_Outgrower, double Total_Group, double val_cal_crusher_carried_forward, double PKO_Rate, double PKE_Rate)
        {
            double _return = 0;

            double v_QCal;
            double v_QCal_7;
            double v_Total_Conv_Factor_by_Mill, val_Total_Conv_Factor_by_Mill;
            double v_Cal_per_pke_usage, v_Cal_per_pko_usage, v_Cal_ffb_to_cpo, Cal_ffb_to_cpo_dev, temp_PKO_Rate, temp_PKE_Rate;
            double Total_Emission_All, Temp_Carried_Forward, CalPKO, CalPKE;

            v_QCal = 0;
            v_QCal_7 = 0;
            v_Total_Conv_Factor_by_Mill = 0;
            Total_Emission_All = 0;
            v_Cal_per_pke_usage = 0;
            v_Cal_per_pko_usage = 0;
            v_Cal_ffb_to_cpo = 0;
            Cal_ffb_to_cpo_dev = 0;
            temp_PKO_Rate = 0;
            temp_PKE_Rate = 0;
            Temp_Carried_Forward = 0;
            CalPKO = 0;
            CalPKE = 0;

            Total_Emission_All = Total_Own + Total_Outgrower + Total_Group;

            Temp_Carried_Forward = val_cal_crusher_carried_forward;
            v_Total_Conv_Factor_by_Mill = PometCO2e;

            // Example: own 100 + outgrower 50 + group 50 + PometCO2e 300 gives 500.
            val_Total_Conv_Factor_by_Mill = Total_Emission_All + v_Total_Conv_Factor_by_Mill;

            // Ker 5 and Oer 20 give 80, so the PK share is 20. Oer 0 with Ker 5 makes the ratio
            // infinite and the CPO share 0. Ker and Oer both 0 give NaN, which carries into both
            // results.
            v_Cal_ffb_to_cpo = (1 / (1 + Ker / Oer)) * 100;
            Cal_ffb_to_cpo_dev = 100 - v_Cal_ffb_to_cpo;

            temp_PKO_Rate = 0;

            // PKO share as a percentage: PKO 45 and PKE 55 give 45. A zero PKO_Rate keeps it at 0,
            // which makes temp_PKE_Rate 100.
            if (PKO_Rate != 0)
            {
                temp_PKO_Rate = (1 / (1 + PKE_Rate / PKO_Rate)) * 100;
            }

            temp_PKE_Rate = 100 - temp_PKO_Rate;

            // CalPKO and CalPKE only gate the PKO and PKE steps: a zero Total_Own or a zero rate
            // skips the matching step, leaving its value at 0.
            CalPKO = Total_Own * PKO_Rate / 100;
            CalPKE = Total_Own * PKE_Rate / 100;

            #region Carbon Intensity Calulation

            // 500 × 80 / 100 / 1000 = 0.4 with a carried-forward value of 1000. A carried-forward
            // value of 0 gives infinity or NaN.
            v_QCal = Sum_Of_CPO(val_Total_Conv_Factor_by_Mill, v_Cal_ffb_to_cpo, val_cal_crusher_carried_forward);

            #endregion Carbon Intensity Calulation

            #region PK Intensity Calculation

            // Same total times the PK percentage: 500 × 20 / 100 / 1000 = 0.1.
            v_QCal_7 = Sum_Of_PK(val_Total_Conv_Factor_by_Mill, Cal_ffb_to_cpo_dev, val_cal_crusher_carried_forward);

            #endregion PK Intensity Calculation

            #region PKO Intensity Calculation

            v_Cal_per_pko_usage = 0;
            if (CalPKO != 0)
            {
                // The divisor is CalPKO, which the guard keeps non-zero. Example: carried 100, PKO
                // share 45 and CalPKO 45 give 100 × 45 / 45 = 100.
                v_Cal_per_pko_usage = Sum_Of_PKO(Temp_Carried_Forward, temp_PKO_Rate, CalPKO);
            }


            #endregion PKO Intensity Calculation

            #region PKE Intensity Calculation

            v_Cal_per_pke_usage = 0;
            if (CalPKE != 0)
            {
                v_Cal_per_pke_usage = Sum_Of_PKE(Temp_Carried_Forward, temp_PKE_Rate, CalPKE);
            }


            #endregion PKE Intensity Calculation

            #region assign value

            // Only ids 1 and 2 are mapped; ids 3 and 4 are served by Summary_Emission2.
            switch (id)
            {
                case 1:
                    _return = v_QCal;
                    break;
                case 2:
                    _return = v_QCal_7;
                    break;
                default:
                    break;
            }

            #endregion

            return _return;
        }
        #endregion

        #region Copy_Result_run_from_Summary

        /// <summary>
        /// Allocates totalCo2FromField to CPO by the fraction oer / (oer + ker), then divides by
        /// the CPO output ffbProcessed × oer / 100. Example: ker 5, oer 20, ffb 10000 and 1000
        /// tco2e give 1000 × 0.8 / 2000 = 0.4.
        /// </summary>
        public double calculateCPO(double totalCo2FromField, double totalCo2FromMill, double ker, double oer, double ffbProcessed)
        {
            double temp1 = (1 / (1 + ker / oer)) * 100 / 100;
            // oer 0 makes this 0, so the result is NaN or infinite. This method does not map NaN
            // to 0.
            double temp2 = ffbProcessed * oer / 100;

            return totalCo2FromField * temp1 / temp2;
        }

        /// <summary>
        /// Takes the kernel fraction, 1 minus the CPO fraction, and divides by kernel output
        /// ffbProcessed × ker / 100. Example: ker 5, oer 20, ffb 10000 and 1000 tco2e give 1000 ×
        /// 0.2 / 500 = 0.4.
        /// </summary>
        public double calculatePK(double totalCo2FromField, double totalCo2FromMill, double ker, double oer, double ffbProcessed)
        {
            double temp1 = ker / oer;
            double temp2 = (100 - (1 / (1 + temp1) * 100)) / 100;

            double temp3 = ffbProcessed * ker / 100;
            return totalCo2FromField * temp2 / temp3;
        }

        /// <summary>
        /// Allocates by the fraction pkoRate / (pkoRate + pkeRate), then divides by PKO output
        /// totalPkCrushed × pkoRate / 100. Example: pkeRate 55, pkoRate 45, 1000 crushed and 200
        /// tco2e give 200 × 0.45 / 450 = 0.2.
        /// </summary>
        public double calculatePKO(double totalEmissionFromPkCrusher, double pkeRate, double pkoRate, double totalPkCrushed)
        {
            double temp1 = (1 / (1 + pkeRate / pkoRate)) * 100 / 100;
            double temp2 = totalPkCrushed * (pkoRate / 100);

            double result = totalEmissionFromPkCrusher * (temp1 / temp2);

            // A NaN result, such as 0 emission with 0 crushed (0 × infinity), returns 0. An
            // infinite result is returned unchanged.
            return double.IsNaN(result) ? 0 : result;
        }

        /// <summary>
        /// Uses the complementary fraction and PKE output: 200 × 0.55 / (1000 × 0.55) = 0.2 with
        /// the same inputs as calculatePKO.
        /// </summary>
        public double calculatePKE(double totalEmissionFromPkCrusher, double pkeRate, double pkoRate, double totalPkCrushed)
        {
            double temp1 = (100 - (1 / (1 + pkeRate / pkoRate) * 100)) / 100;
            double temp2 = totalPkCrushed * (pkeRate / 100);

            double result = totalEmissionFromPkCrusher * (temp1 / temp2);

            // Same NaN-to-0 rule as calculatePKO; infinity passes through.
            return double.IsNaN(result) ? 0 : result;
        }

        #endregion

        #region Result Process

        /// <summary>
        /// Returns a PKO figure for id 3 or a PKE figure for id 4: val_cal_crusher_carried_forward
        /// times the share as a fraction, divided by Rate. Any other id returns 0. PKO 45, PKE 55,
        /// carried 100 and Rate 20 give 100 × 0.45 / 20 = 2.25 for id 3 and 2.75 for id 4.
        /// </summary>
        public double Summary_Emission2(int id, double Oer, double Ker, double PometCO2e, double Total_Own, double Total_Outgrower, double val_cal_crusher_carried_forward, double PKO_Rate, double PKE_Rate, double Rate)
        {
            double _return = 0;

            double v_Total_Conv_Factor_by_Mill, val_Total_Conv_Factor_by_Mill;
            double v_Cal_per_pke_usage, v_Cal_per_pko_usage, v_Cal_ffb_to_cpo, Cal_ffb_to_cpo_dev, temp_PKO_Rate, temp_PKE_Rate;
            double Total_Emission_All, Temp_Carried_Forward, CalPKO, CalPKE;

            v_Total_Conv_Factor_by_Mill = 0;
            Total_Emission_All = 0;
            v_Cal_per_pke_usage = 0;
            v_Cal_per_pko_usage = 0;
            v_Cal_ffb_to_cpo = 0;
            Cal_ffb_to_cpo_dev = 0;
            temp_PKO_Rate = 0;
            temp_PKE_Rate = 0;
            Temp_Carried_Forward = 0;
            CalPKO = 0;
            CalPKE = 0;

            //For Hidden Extra Own Outgrower Group 20141124

            Total_Emission_All = Total_Own + Total_Outgrower;

            //end For Hidden Extra Own Outgrower Group 20141124

            Temp_Carried_Forward = val_cal_crusher_carried_forward;

            v_Total_Conv_Factor_by_Mill = PometCO2e;

            // The carried-forward path does not use this total; only the PKO and PKE branches
            // below feed the result.
            val_Total_Conv_Factor_by_Mill = v_Total_Conv_Factor_by_Mill;

            v_Cal_ffb_to_cpo = (1 / (1 + Ker / Oer)) * 100;

            temp_PKO_Rate = 0;

            if (PKO_Rate != 0)
            {
                // The share is a fraction here, not a percentage as in Summary_Emission, and
                // Sum_Of_PKO uses it unscaled.
                temp_PKO_Rate = 1 / (1 + PKE_Rate / PKO_Rate);
            }

            // Computed outside the PKO_Rate guard. PKO_Rate 0 with PKE_Rate 55 gives 1 − 0 = 1,
            // and both rates 0 give NaN. CalPKE then decides whether this value reaches the
            // result.
            temp_PKE_Rate = 1 - (1 / (1 + PKE_Rate / PKO_Rate));

            // Tested only for being non-zero; the PKO and PKE results divide by Rate, not by these
            // amounts.
            CalPKO = Total_Own * PKO_Rate / 100;
            CalPKE = Total_Own * PKE_Rate / 100;

            Cal_ffb_to_cpo_dev = Oer * 100 / 100;

            //For Hidden Extra Own Outgrower Group 20141124
            v_Cal_ffb_to_cpo = 0;
            //end For Hidden Extra Own Outgrower Group 20141124

            #region PKO Intensity Calculation

            if (CalPKO != 0)
            {
                // Rate 0 gives an infinite or NaN result, because Sum_Of_PKO divides by it without
                // a check.
                v_Cal_per_pko_usage = Sum_Of_PKO(Temp_Carried_Forward, temp_PKO_Rate, Rate);
            }
            else
            {
                v_Cal_per_pko_usage = 0;
            }
            #endregion PKO Intensity Calculation

            #region PKE Intensity Calculation

            if (CalPKE != 0)
            {
                v_Cal_per_pke_usage = Sum_Of_PKE(Temp_Carried_Forward, temp_PKE_Rate, Rate);
            }
            else
            {
                v_Cal_per_pke_usage = 0;
            }

            #endregion PKE Intensity Calculation

            #region assign value

            switch (id)
            {
                case 3:
                    _return = v_Cal_per_pko_usage;
                    break;
                case 4:
                    _return = v_Cal_per_pke_usage;
                    break;
                default:
                    break;
            }

            #endregion

            return _return;
        }
        #endregion Result Process

        #region GHG_Emission_most_common_fertiliser_applications_N_only

        #region convert_output_to_tco2e_ffb

        /// <summary>
        /// Divides a tco2e total by throughput. A zero val_Throughput yields infinity, or NaN for a
        /// zero total; the other *_ffb helpers below behave the same way.
        /// </summary>
        public double cal_pometco2e_ffb(double PometCO2e, double val_Throughput)
        {
            return PometCO2e / val_Throughput;
        }

        /// <summary>
        /// Same pattern as cal_crusher_diesel, but for mill fuel rows with ID "1", and it stops at
        /// the first plantation row whose ID matches TypeID. If no row matches, DV_Diesel keeps the
        /// value from the previous fuel row (0 for the first), and the term is still added.
        /// </summary>
        public double cal_dieseltco2e(int millAssessmentID, string selectedLanguage, int selectedMill)
        {
            double millFuel_Description, DV_Diesel, val_dieseltco2e_val;

            double _return = 0;

            millFuel_Description = 0;
            DV_Diesel = 0;

            val_dieseltco2e_val = 0;

            DataTable millfuel = millInputMillFuelService.GetMillFuelValue(millAssessmentID);

            foreach (DataRow itemMF in millfuel.Rows)
            {
                if (itemMF["ID"].ToString() == "1")
                {
                    // Parsed before the factor lookup, so non-numeric text throws FormatException
                    // before anything is added.
                    millFuel_Description = double.Parse(itemMF["DescriptionValue"].ToString());

                    //get value plantation
                    DataTable dataPlant = defaultValuePlantationService.GetDefaultValuePlantationForUser(selectedMill, selectedLanguage, millAssessmentID);
                    foreach (DataRow itemP in dataPlant.Rows)
                    {
                        if (itemP["ID"].ToString() == itemMF["TypeID"].ToString())
                        {
                            if (itemP["CustomValue"].ToString() != "")
                            {
                                DV_Diesel = double.Parse(itemP["CustomValue"].ToString());
                                break;
                            }
                            else
                            {
                                DV_Diesel = double.Parse(itemP["DefaultValue"].ToString());
                                break;
                            }
                        }
                    }

                    val_dieseltco2e_val = Sum_Of_Dieseltco2e(millFuel_Description, DV_Diesel);
                    _return = _return + val_dieseltco2e_val;
                }
            }

            return _return;
        }

        /// <summary>
        /// Divides diesel tco2e by throughput, with the same zero-divisor behaviour as
        /// cal_pometco2e_ffb.
        /// </summary>
        public double cal_dieseltco2e_ffb(double Fuel_ConsumptiontCO2e, double val_Throughput)
        {
            return Fuel_ConsumptiontCO2e / val_Throughput;
        }

        /// <summary>
        /// Takes the quantity from row 0 of the electricity table and the factor from mill default
        /// ID 12, custom over default. The combination is left to
        /// millInputElectricityFormula.ElectricityCredit.
        /// </summary>
        public double cal_imported_electricitytco2e(int millId, int millAssessmentID, string selectedLanguage)
        {
            double millElectricity_Description;

            double DV_Grid_Electricity_Emissions_Factor;

            double _return;

            millElectricity_Description = 0;

            DV_Grid_Electricity_Emissions_Factor = 0;

            _return = 0;

            DataTable millelectricity = millInputElectricityService.GetElectricityValue(millAssessmentID);
            // The electricity table must have at least one row, and that row's DescriptionValue
            // must be numeric text.
            millElectricity_Description = double.Parse(millelectricity.Rows[0]["DescriptionValue"].ToString());

            //get default value mill 12
            DataTable datamill = defaultValueMillService.GetDefaultValueMillForUser(millId, selectedLanguage, millAssessmentID);
            foreach (DataRow itemM in datamill.Rows)
            {
                if (itemM["ID"].ToString() == "12")
                {
                    string divalue = itemM["CustomValue"].ToString();
                    if (itemM["CustomValue"].ToString() != "")
                    {
                        DV_Grid_Electricity_Emissions_Factor = double.Parse(itemM["CustomValue"].ToString());
                    }
                    else
                    {
                        DV_Grid_Electricity_Emissions_Factor = double.Parse(itemM["DefaultValue"].ToString());
                    }
                }
            }


            _return = millInputElectricityFormula.ElectricityCredit(millElectricity_Description, DV_Grid_Electricity_Emissions_Factor);

            return _return;
        }

        /// <summary>
        /// Divides by throughput, with the same zero-divisor behaviour as the other *_ffb helpers.
        /// </summary>
        public double cal_imported_electricitytco2e_ffb(double Grid_Electricity_UtilisationtCO2e, double val_Throughput)
        {
            return Grid_Electricity_UtilisationtCO2e / val_Throughput;
        }

        /// <summary>
        /// Uses the same mill default ID 12 factor as cal_imported_electricitytco2e, stored here in
        /// DV_GWP, applied to row 1 of the electricity table: 5000 × 0.5 / 1000 = 2.5.
        /// </summary>
        public double cal_mill_electricitytco2e(int millId, int millAssessmentID, string selectedLanguage)
        {
            double DV_GWP, Electricity_Export_Housing, _return;

            DV_GWP = 0;

            Electricity_Export_Housing = 0;

            _return = 0;

            //get default value mill 12
            DataTable datamill = defaultValueMillService.GetDefaultValueMillForUser(millId, selectedLanguage, millAssessmentID);

            foreach (DataRow itemM in datamill.Rows)
            {
                if (itemM["ID"].ToString() == "12")
                {
                    if (itemM["CustomValue"].ToString() != "")
                    {
                        DV_GWP = double.Parse(itemM["CustomValue"].ToString());
                    }
                    else
                    {
                        DV_GWP = double.Parse(itemM["DefaultValue"].ToString());
                    }
                }
            }

            // Read by position, so the electricity table must have at least two rows.
            Electricity_Export_Housing = double.Parse(millInputElectricityService.GetElectricityValue(millAssessmentID).Rows[1]["DescriptionValue"].ToString());
            _return = Sum_Of_Electricity_Credit_Year(Electricity_Export_Housing, DV_GWP);

            return _return;
        }

        /// <summary>
        /// Divides by throughput, with the same zero-divisor behaviour as the other *_ffb helpers.
        /// </summary>
        public double cal_mill_electricitytco2e_ffb(double Exports_HousingtCO2e, double val_Throughput)
        {
            return Exports_HousingtCO2e / val_Throughput;
        }

        /// <summary>
        /// Reads the excess amount from PKS row ID 2, the credit factor from mill default ID 11,
        /// and the sea and road factors from plantation defaults ID 1 and 2, then prices them with
        /// Sum_Of_ShellCredit.
        /// </summary>
        public double cal_shell_credittco2e(int millId, int millAssessmentID, string selectedLanguage)
        {
            double sale_Of_Excess, temp_Sea = 0, temp_Road = 0, DV_Credit_For_Export = 0, DV_Road_Transport = 0, DV_Sea_Transport = 0, _return = 0;

            //get the value from pks
            sale_Of_Excess = 0;
            DataTable pks = millInputPKSService.GetPKSValue(millAssessmentID);
            // If several rows carry ID 2, the last one wins; no such row leaves the amount at 0
            // and the result 0.
            foreach (DataRow itemPKS in pks.Rows)
            {
                if (itemPKS["ID"].ToString() == "2")
                {
                    sale_Of_Excess = double.Parse(itemPKS["DescriptionValue"].ToString());
                }
            }

            //get default value mill 11
            DataTable datamill = defaultValueMillService.GetDefaultValueMillForUser(millId, selectedLanguage, millAssessmentID);
            foreach (DataRow itemM in datamill.Rows)
            {
                if (itemM["ID"].ToString() == "11")
                {
                    if (itemM["CustomValue"].ToString() != "")
                    {
                        DV_Credit_For_Export = double.Parse(itemM["CustomValue"].ToString());
                    }
                    else
                    {
                        DV_Credit_For_Export = double.Parse(itemM["DefaultValue"].ToString());
                    }
                }
            }

            //get default value plantation 1 AND 2
            DataTable datap = defaultValuePlantationService.GetDefaultValuePlantationForUser(millAssessmentID, selectedLanguage, millAssessmentID);
            foreach (DataRow itemP in datap.Rows)
            {
                if (itemP["ID"].ToString() == "1")
                {
                    if (itemP["CustomValue"].ToString() != "")
                    {
                        DV_Sea_Transport = double.Parse(itemP["CustomValue"].ToString());
                    }
                    else
                    {
                        DV_Sea_Transport = double.Parse(itemP["DefaultValue"].ToString());
                    }

                }
                else if (itemP["ID"].ToString() == "2")
                {
                    if (itemP["CustomValue"].ToString() != "")
                    {
                        DV_Road_Transport = double.Parse(itemP["CustomValue"].ToString());
                    }
                    else
                    {
                        DV_Road_Transport = double.Parse(itemP["DefaultValue"].ToString());
                    }
                }
            }

            // temp_Sea and temp_Road stay 0, so both transport terms vanish and the result is
            // sale_Of_Excess × DV_Credit_For_Export / 1000: 100 × 20 / 1000 = 2.
            _return = Sum_Of_ShellCredit(sale_Of_Excess, temp_Sea, temp_Road, DV_Credit_For_Export, DV_Road_Transport, DV_Sea_Transport);

            return _return;
        }

        /// <summary>
        /// Divides by throughput, with the same zero-divisor behaviour as the other *_ffb helpers.
        /// </summary>
        public double cal_shell_credittco2e_ffb(double Sheel_credittCO2e, double val_Throughput)
        {
            return Sheel_credittCO2e / val_Throughput;
        }

        /// <summary>
        /// Identity: returns its argument unchanged, so callers get the EFB power credit in the
        /// same form as the other *tco2e methods.
        /// </summary>
        public double cal_efbpower_credittco2e(double efb_power_credit_tco2e)
        {
            return efb_power_credit_tco2e;
        }

        /// <summary>
        /// Divides by throughput, with the same zero-divisor behaviour as the other *_ffb helpers.
        /// </summary>
        public double cal_efbpower_credittco2e_ffb(double Sale_Of_EFBtCO2e, double val_Throughput)
        {
            return Sale_Of_EFBtCO2e / val_Throughput;
        }

        #endregion

        #region Field_GHG_Fertiliser Emission
        /// <summary>
        /// Sums TotalEmissionAllocated over the FFB summary rows. There is no "Outgrower" retry
        /// here, so an empty table gives 0.
        /// </summary>
        public double cal_field_emission_tco2e(string Association, string SummaryID, int selectedMill)
        {
            double Emission_temp = 0;
            double Total_Emission_All = 0;

            DataTable dataMill = millService.GetSummaryFFB(Association, SummaryID, selectedMill);
            foreach (DataRow item in dataMill.Rows)
            {
                Emission_temp = double.Parse(item["TotalEmissionAllocated"].ToString());
                Total_Emission_All = Total_Emission_All + Emission_temp;
            }
            return Total_Emission_All;
        }

        /// <summary>
        /// For associations other than Own and Group, an empty table is retried with "Outgrower"
        /// before summing; a null SummaryID becomes "" for that retry.
        /// </summary>
        public double cal_field_emission_tco2e2(string Association, string SummaryID, int millAssessmentId)
        {
            double Emission_temp = 0;
            double Total_Emission_All = 0;

            DataTable dataMill = millService.GetSummaryFFB(Association, SummaryID, millAssessmentId);
            if (Association != "Own" && Association != "Group" && dataMill.Rows.Count < 1)
            {
                dataMill = millService.GetSummaryFFB("Outgrower", SummaryID ?? "", millAssessmentId);
            }
            foreach (DataRow item in dataMill.Rows)
            {
                Emission_temp = double.Parse(item["TotalEmissionAllocated"].ToString());
                Total_Emission_All = Total_Emission_All + Emission_temp;
            }
            return Total_Emission_All;
        }

        /// <summary>
        /// Per-hectare field emission: summed TotalEmissionAllocated divided by summed
        /// PlantedHaAllocated. Example: 40 over 200 gives 0.2.
        /// </summary>
        public double cal_field_emission_tco2eha(string Association, string SummaryID, int selectedMill)
        {
            double PlantedHaAllocate_temp = 0;
            double PlantedHaAllocate_Total = 0;

            DataTable dataMill = millService.GetSummaryFFB(Association, SummaryID, selectedMill);
            if (Association != "Own" && Association != "Group" && dataMill.Rows.Count < 1)
            {
                dataMill = millService.GetSummaryFFB("Outgrower", SummaryID ?? "", selectedMill);
            }
            foreach (DataRow item in dataMill.Rows)
            {
                PlantedHaAllocate_temp = double.Parse(item["PlantedHaAllocated"].ToString());
                PlantedHaAllocate_Total = PlantedHaAllocate_Total + PlantedHaAllocate_temp;
            }

            // Every association takes its numerator from the fallback-enabled variant; a zero
            // hectare total returns 0.
            if (PlantedHaAllocate_Total != 0)
            {
                // The numerator comes from cal_field_emission_tco2e2, which runs the same
                // GetSummaryFFB query and retry again.
                if ("Own".Equals(Association))
                {
                    return cal_field_emission_tco2e2(Association, SummaryID, selectedMill) / PlantedHaAllocate_Total;
                }
                else
                {
                    return cal_field_emission_tco2e2(Association, SummaryID, selectedMill) / PlantedHaAllocate_Total;
                }
            }
            else
            {
                return PlantedHaAllocate_Total;
            }
        }


        /// <summary>
        /// Same as cal_field_emission_tco2eha, but divides by the summed FFBAllocated: 40 over 8000
        /// gives 0.005.
        /// </summary>
        public double cal_field_emission_tco2effb(string Association, string SummaryID, int selectedMill)
        {
            double FFBAllocated_temp = 0;
            double FFBAllocated_Total = 0;

            DataTable dataMill = millService.GetSummaryFFB(Association, SummaryID, selectedMill);
            if (Association != "Own" && Association != "Group" && dataMill.Rows.Count < 1)
            {
                dataMill = millService.GetSummaryFFB("Outgrower", SummaryID ?? "", selectedMill);
            }
            foreach (DataRow item in dataMill.Rows)
            {
                FFBAllocated_temp = double.Parse(item["FFBAllocated"].ToString());
                FFBAllocated_Total = FFBAllocated_Total + FFBAllocated_temp;
            }
            if (FFBAllocated_Total != 0)
            {
                if ("Own".Equals(Association))
                {
                    return cal_field_emission_tco2e2(Association, SummaryID, selectedMill) / FFBAllocated_Total;
                }
                else
                {
                    return cal_field_emission_tco2e2(Association, SummaryID, selectedMill) / FFBAllocated_Total;
                }
            }
            else
            {
                // Reached only when the FFB total is 0, so this returns 0.
                return FFBAllocated_Total;
            }
        }
        #endregion

        #endregion

        #endregion SummaryFinalMill formula
    }
}
