/*
 * Computes per-mill greenhouse-gas summary figures, mostly through plain arithmetic on values that
 * callers pass in. Only Oer and Ker read data themselves. They look up the assessment year, the
 * mill's stored extraction value, the FFB supply rows and a production value through the data
 * services. They then pass the production and extraction values to
 * MillInputExtractionFormula.ExtractionRate and divide the result by the FFB from own, group and
 * outgrower sources. FFB_to_CPO takes two such ratios and returns a percentage, which Sum_Of_CPO
 * applies to the combined emissions. The remaining methods are independent rate, sum and N2O
 * conversion steps that callers chain, and most round to two decimals with Math.Round's default
 * round-half-to-even rule.
 */
using System;
using GarveLin.Data.DataService;
using System.Data;
namespace GarveLin.Data.Formula
{
    public class SummaryFinalMillFormula
    {
        /// <summary>
        /// These service objects are created with each instance, so every new formula object builds
        /// its own data-service instances. Oer and Ker share millService, millInputFFBService,
        /// millInputProductionService and millInputExtractionFormula.
        /// </summary>
        IMillService millService = new MillService();
        IMillInputFFBService millInputFFBService = new MillInputFFBService();
        IMillInputProductionService millInputProductionService = new MillInputProductionService();
        MillInputExtractionFormula millInputExtractionFormula = new MillInputExtractionFormula();
        SummaryDraftMillFormula summaryDraftMillFormula = new SummaryDraftMillFormula();



        /// <summary>
        /// Applies the FFB_to_CPO percentage to the combined emissions and spreads the result over
        /// total crude palm oil tonnage, e.g. 1000 × 80 / 100 / 200 = 4. A total_tcpo of zero gives
        /// Infinity or NaN rather than an exception, because the arithmetic is in double.
        /// </summary>
        public double Sum_Of_CPO(double total_tCO2_mill_field_tCO2e, double FFB_to_CPO, double total_tcpo)
        {

            return Math.Round((total_tCO2_mill_field_tCO2e * FFB_to_CPO/100) / total_tcpo,2);
            
        }
      
        /// <summary>
        /// The sum is rounded again, so inputs that already carry two decimals stay at two.
        /// </summary>
        public double Total_tcpo(double tcpo_own, double tcpo_group, double tcpo_outgrower)
        {
            return Math.Round(tcpo_own + tcpo_group + tcpo_outgrower, 2);
        }


        /// <summary>
        /// Converts a tonnage with a percentage rate, e.g. 1000 × 20 / 100 = 200. tcpo_Group and
        /// tcpo_Outgrower use the same formula for their supply types.
        /// </summary>
        public double tcpo_Own(double v_tcpo_own, double v_Oer)
        {
            return Math.Round((v_tcpo_own * v_Oer / 100), 2);
          }

        public double tcpo_Group(double v_tcpo_group, double v_Oer)
        {
            return Math.Round((v_tcpo_group * v_Oer/100),2);
        }

        public double tcpo_Outgrower(double v_tcpo_outgrower, double v_Oer)
        {
            return Math.Round((v_tcpo_outgrower * v_Oer / 100),2);
        }

        /// <summary>
        /// Returns an unrounded ratio. A blank "Value" in the mill detail row counts as zero, but
        /// GetFFBValue must return at least one row with a numeric SupplierProduction or the call
        /// throws.
        /// </summary>
        public double Oer(int SelectedMill, int assessmentId, int millAssessmentId)
        {
            GarveLin.Data.DataService.AssessmentService service = new GarveLin.Data.DataService.AssessmentService();
            int year = service.GetAssesmentYearById(assessmentId, SelectedMill);

            //variables

            double ffb = 0;
            double extraction_rate = 0;
            double extractionoil_value = 0;
            double productionoil_value = 0;
            double productionoil_value1 = 0;
            double millownffb_value = 0;
            double millgroupffb_value = 0;
            double outgroup_value3 = 0;


            // The mill detail is fetched for the assessment year, so the year lookup above must
            // run first.
            DataRow dr = millService.GetMillDetailByID(SelectedMill, year);

            if (dr["Value"].ToString() != "")
                extractionoil_value = double.Parse(dr["Value"].ToString());
            else
                extractionoil_value = 0;



            DataTable dt = millInputFFBService.GetFFBValue(millAssessmentId);
            ffb = double.Parse(dt.Rows[0]["SupplierProduction"].ToString());
            // Oer takes the first production row, while Ker reads the second row of the same
            // table, so the row order returned by GetProductionValue decides which value each
            // method uses.
            productionoil_value = double.Parse(millInputProductionService.GetProductionValue(SelectedMill).Rows[0]["DescriptionValue"].ToString());
          
            // ExtractionRate's result is turned to text and parsed back to double before use.
            extraction_rate = double.Parse(millInputExtractionFormula.ExtractionRate(double.Parse(productionoil_value.ToString()),double.Parse(extractionoil_value.ToString())).ToString());
      
           
             


            // TypeName matching is exact and case-sensitive, and rows with any other type name are
            // skipped. Repeated types accumulate, e.g. two Own rows of 300 and 200 give 500.
            foreach (System.Data.DataRow dataRow in dt.Rows)
            {
                if (dataRow["TypeName"].ToString() == "Own")
                    millownffb_value += double.Parse(dataRow["MillAmount"].ToString());
                else if (dataRow["TypeName"].ToString() == "Group")
                    millgroupffb_value += double.Parse(dataRow["MillAmount"].ToString());
                else if (dataRow["TypeName"].ToString() == "Outgrower")
                    outgroup_value3 += double.Parse(dataRow["MillAmount"].ToString());
            }


          
          
            
            productionoil_value1 =millownffb_value + millgroupffb_value + outgroup_value3; 


           // If no row matches one of the three types, the divisor is zero and the double division
           // yields Infinity or NaN instead of throwing.
           return (extraction_rate /productionoil_value1);

        }

        /// <summary>
        /// Follows the same steps as Oer but uses the second production row and rounds the ratio to
        /// a whole number, so a ratio of 0.46 comes back as 0.
        /// </summary>
        public double Ker(int SelectedMill, int assessmentId, int millAssessmentID)
        {
            GarveLin.Data.DataService.AssessmentService service = new GarveLin.Data.DataService.AssessmentService();
            int year = service.GetAssesmentYearById(assessmentId, SelectedMill);
            //variables

            double ffb = 0;
            double extraction_rate = 0;
            double extractionoil_value = 0;
            double productionoil_value = 0;
            double productionoil_value1 = 0;
            double millownffb_value = 0;
            double millgroupffb_value = 0;
            double outgroup_value3 = 0;


            DataRow dr = millService.GetMillDetailByID(SelectedMill, year);

            if (dr["Value"].ToString() != "")
                extractionoil_value = double.Parse(dr["Value"].ToString());
            else
                extractionoil_value = 0;


            DataTable dt = millInputFFBService.GetFFBValue(millAssessmentID);
            ffb = double.Parse(dt.Rows[0]["SupplierProduction"].ToString());
            productionoil_value = double.Parse(millInputProductionService.GetProductionValue(SelectedMill).Rows[1]["DescriptionValue"].ToString());
          
            extraction_rate = double.Parse(millInputExtractionFormula.ExtractionRate(double.Parse(productionoil_value.ToString()), double.Parse(extractionoil_value.ToString())).ToString());
      
            foreach (System.Data.DataRow dataRow in dt.Rows)
            {
                if (dataRow["TypeName"].ToString() == "Own")
                    millownffb_value += double.Parse(dataRow["MillAmount"].ToString());
                else if (dataRow["TypeName"].ToString() == "Group")
                    millgroupffb_value += double.Parse(dataRow["MillAmount"].ToString());
                else if (dataRow["TypeName"].ToString() == "Outgrower")
                    outgroup_value3 += double.Parse(dataRow["MillAmount"].ToString());
            }

            productionoil_value1 =millownffb_value + millgroupffb_value + outgroup_value3; 



            // Math.Round without a digit count rounds half to even, so 2.5 becomes 2 and 3.5
            // becomes 4.
            return Math.Round(extraction_rate / productionoil_value1);

        }
    

        /// <summary>
        /// Rounds to a whole number, unlike the two-decimal sums nearby.
        /// </summary>
        public double  Throughput(double MillAmount_own, double MillAmount_group , double  MillAmount_outgrower  ) 
        {
            return Math.Round(MillAmount_own + MillAmount_group + MillAmount_outgrower);
        }

        /// <summary>
        /// Returns the share that Sum_Oer makes up of Sum_Oer plus Sum_Ker, as a percentage, since
        /// 1/(1 + K/O) equals O/(O + K). For example, Sum_Oer 20 and Sum_Ker 5 give 1 / 1.25 × 100
        /// = 80. A zero Sum_Oer short-circuits to 100 so the division never runs. The result is
        /// left unrounded.
        /// </summary>
        public double FFB_to_CPO(double Sum_Oer, double Sum_Ker)
        {
            double ffb_to_cpo = 0;
            if(Sum_Oer!=0)
                ffb_to_cpo = 1 / (1 + Sum_Ker / Sum_Oer) *100  ;
            else
                ffb_to_cpo =100 ;
            return ffb_to_cpo;
        
        }
        
        public double Total_Field_Emission(double total_tco2e_own, double total_tco2e_group, double total_tco2e_outgrower)
        {
            return Math.Round(total_tco2e_own + total_tco2e_group + total_tco2e_outgrower, 2);
        
        }

        public double TotaltCO2e_mill_field_tCO2e(double v_total_field_emission, double v_cal_total_tco2e)
        {
            v_total_field_emission = Total_Field_Emission();
            v_cal_total_tco2e = 0;
            return Math.Round(v_total_field_emission + v_cal_total_tco2e,2);
        }

     



        /// <summary>
        /// Adds the own, group and outgrower field totals from the three cal_ methods and rounds to
        /// two decimals.
        /// </summary>
        public double Total_Field_Emission()
        {
            double total_field_emissionOwn = 0;
            double total_field_emissionGroup = 0;
            double total_field_emissionOutgrower = 0;
            total_field_emissionOwn = cal_Total_tCO2e_owncrop();
            total_field_emissionGroup = cal_Total_tco2_group();
            total_field_emissionOutgrower = cal_Total_tco2_outgrower();



            return Math.Round((total_field_emissionOwn + total_field_emissionGroup + total_field_emissionOutgrower), 2);
       }
        public double cal_Total_tco2_outgrower()
        {
            return Math.Round((double)(0 + 1 + 2 + 3 + 4 + 5 + 6 + 7), 2);
        }
        public double cal_Total_tco2_group()
        {
            return Math.Round((double)(0 + 1 + 2 + 3 + 4 + 5 + 6 + 7), 2);
        
        }
        public double cal_Total_tCO2e_owncrop()
        {
            return Math.Round((double)(0 + 1 + 2 + 3 + 4 + 5 + 6 + 7), 2);
        }

        public double cal_total_tco2e(
            double v_cal_pome_tco2e,
        double v_cal_diesel_tco2e,
        double v_cal_mill_electricity_tco2e,
        double v_cal_pome_electricity_tco2e,
        double v_cal_shell_credit_tco2e,
        double v_cal_imported_electricity_tco2e,
    double v_cal_efbpower_credit_tco2e)
        {
            return 0;
        }
     



        /// <summary>
        /// Multiplies usage by the factor and divides by 1000, e.g. 5000 × 2.5 / 1000 = 12.5.
        /// </summary>
        public double Sum_Of_Dieseltco2e(double value_mill_diesel, double DV_diesel)
        {
            return Math.Round((value_mill_diesel * DV_diesel)/1000,2);
        }

        /// <summary>
        /// Multiplies by the fixed 3.6 factor before applying DV_Electricity and dividing by 1000,
        /// e.g. 100 × 3.6 × 0.5 / 1000 = 0.18.
        /// </summary>
        public double Sum_Of_Electricity_Credit_Year(double Electricity_Export_Housing , double DV_Electricity)
        {
                return Math.Round((Electricity_Export_Housing * (3.6) * DV_Electricity/1000),2);
        }



        /// <summary>
        /// Starts from the export credit on the incinerated PKS tonnage and subtracts two transport
        /// terms, each scaled by its share value, before dividing by 1000. For example, PKS 100,
        /// credit 10, sale 0.5, road 2, other 0.2 and sea 5 give (1000 − 100 − 100) / 1000 = 0.8.
        /// </summary>
        public double Sum_Of_ShellCredit(double temp_PKS_Incinerated, double temp_Sale_Of_PKS,double temp_other_Application,double DV_Credit_For_Export, double DV_Road_Transport, double DV_Sea_Transport)
         {

             return Math.Round((((temp_PKS_Incinerated * DV_Credit_For_Export) - (temp_PKS_Incinerated * temp_Sale_Of_PKS * DV_Road_Transport) - (temp_PKS_Incinerated * temp_other_Application * DV_Sea_Transport)) / 1000), 2);
        }



        /// <summary>
        /// Only the organic and compost terms are scaled by totalMaturedHa, and totalEmission is
        /// added as it stands, e.g. 50 + (0.2 + 0.3) × 100 = 100.
        /// </summary>
        public double Sum_Of_TotalAll_Fertiliser_Own_Group(double totalEmission, double totalEmissionOrganic, double totaltco2ecompost_efb, double totalMaturedHa)
        {
            return Math.Round(totalEmission + ((totalEmissionOrganic + totaltco2ecompost_efb) * totalMaturedHa),2);
        }

        /// <summary>
        /// Same as the own/group form, without the compost term.
        /// </summary>
        public double Sum_Of_TotalAll_Fertiliser_Outgrower(double totalEmission, double totalEmissionOrganic, double totalMaturedHa)
        {
            return Math.Round(totalEmission + (totalEmissionOrganic * totalMaturedHa),2);
        }
    
        /// <summary>
        /// Multiplies by DV_GWP and divides by 1000. Sum_Of_Total_N2O_tco2e and
        /// Sum_Of_total_tco2e_compost_per_Supplier use the same formula.
        /// </summary>
        public double Sum_Of_EmissionCO2(double totalEmissionN2O, double DV_GWP)
        {
            return Math.Round((totalEmissionN2O * DV_GWP) / 1000, 2);
        }
        /// <summary>
        /// Rounds the sum to a whole number rather than two decimals.
        /// </summary>
        public double Sum_Of_Total_EmissionN2O(double directEmission, double indirectEmission)
        {
            return Math.Round(directEmission + indirectEmission);
        
        }

        /// <summary>
        /// Works in decimal: each double is turned to text and parsed as decimal, multiplied by the
        /// fixed 1.57 factor, rounded to two places, then turned back through text to double.
        /// Decimal rounding is half to even on exact values, so 2.345 becomes 2.34. decimal.Parse
        /// rejects exponent notation, so an input whose ToString gives a form like 1E-05 throws, as
        /// do NaN and infinities.
        /// </summary>
        public double Sum_Of_DirectEmission(double emissionN2Okg, double DV_direct)
        {
             return double.Parse(Math.Round((decimal.Parse(emissionN2Okg.ToString())  * 1.57m * decimal.Parse(DV_direct.ToString())),2).ToString());
        }

        /// <summary>
        /// A six-term sum. Total_tco2e_ffb_MillEmissionCredits does the same for the per-FFB
        /// values.
        /// </summary>
        public double Total_tco2e_MillEmissionCredits(double pome, double diesel, double imported_electricity, double mill_electricity, double shell, double efb_power)
        {
            return Math.Round(pome + diesel + imported_electricity + mill_electricity + shell + efb_power,2);
        }

        public double Total_tco2e_ffb_MillEmissionCredits(double pome_ffb, double diesel_ffb, double imported_electricity_ffb, double mill_electricity_ffb, double shell_ffb, double efb_power_ffb)
        {
            return Math.Round(pome_ffb + diesel_ffb + imported_electricity_ffb + mill_electricity_ffb + shell_ffb + efb_power_ffb,2);
        }

        /// <summary>
        /// A zero v_pkweighted yields Infinity or NaN rather than an exception.
        /// </summary>
        public double Sum_PK_From_Other_Sources(double v_PK_From_Other_Sources, double v_pkweighted)
        {
            return Math.Round(v_PK_From_Other_Sources / v_pkweighted,2);
        }

        public double Sum_Of_Fuel_Crusher(double v_pk_crushing, double DV_Diesel)
        {
            return Math.Round((v_pk_crushing * DV_Diesel)/1000,2);
        }

        public double Sum_Of_Emission_PK_Crusher(double PK_Mill, double PK_Sources, double Fuel_Consumption)
        {
            return Math.Round(PK_Mill + PK_Sources + Fuel_Consumption,2);
        }

        /// <summary>
        /// Scales emissionN2Okg by the two loss percentages, each divided by 100 and multiplied by
        /// its factor, then by 1.57. For example, 100 × (20/100 × 0.0075 + 10/100 × 0.01) × 1.57 =
        /// 0.3925, which rounds to 0.39. Uses the same decimal round-trip and parse limits as
        /// Sum_Of_DirectEmission.
        /// </summary>
        public double Sum_Of_IndirectEmission(double emissionN2Okg,double nlostleaching, double DV_indirect_runoff_leaching, double nlostvolatilization, double DV_indirect_volatilization)
        {
            return double.Parse(Math.Round((decimal.Parse(emissionN2Okg.ToString()) * ((decimal.Parse(nlostleaching.ToString()) / 100) * decimal.Parse(DV_indirect_runoff_leaching.ToString()) + (decimal.Parse(nlostvolatilization.ToString()) / 100) * decimal.Parse(DV_indirect_volatilization.ToString())) * 1.57m),2).ToString());
        }

        /// <summary>
        /// Computes perha × 1000 × npersen / 100, e.g. 2 × 1000 × 5 / 100 = 100.
        /// </summary>
        public double Sum_Of_EmissionN2Okg(double perha, double npersen)
        {
            return Math.Round(perha * (1000) * npersen / 100, 2);
        }
        /// <summary>
        /// A zero totalplanted yields Infinity or NaN.
        /// </summary>
        public double Sum_Of_PerHa(double totalffbvalue, double totalplanted)
        {
            return Math.Round(totalffbvalue / totalplanted, 2);
        
        }
        public double Sum_Of_Total_N2O_tco2e(double totaln2okg, double DV_GWP)
        {
            return Math.Round((totaln2okg * DV_GWP) / 1000, 2);
        }


        public double Sum_Of_Total_N2O_KG(double indirectn2olost, double directn2olost)
        {
            return Math.Round(indirectn2olost + directn2olost, 2);
        }


        /// <summary>
        /// Same formula as Sum_Of_DirectEmission and Sum_Of_Direct_Per_Own_Ha, applied to the EFB
        /// nitrogen amount.
        /// </summary>
        public double Sum_Of_Direct_N2OLost(double appinefb, double DV_direct)
        {
            return double.Parse(Math.Round(decimal.Parse(appinefb.ToString()) * 1.57m  *  decimal.Parse(DV_direct.ToString()), 2).ToString());
        }

        /// <summary>
        /// Same structure as Sum_Of_IndirectEmission but with the volatilisation term first. The
        /// sum does not depend on term order, so only the parameter order differs.
        /// </summary>
        public double Sum_Of_Indirect_N2OLost(double appinefb, double DV_NVolatil, double DV_indirect_volatilization, double DV_Nlostthrough, double DV_indirect_runoff_leaching)
        {
            return double.Parse(Math.Round(decimal.Parse(appinefb.ToString()) * ((decimal.Parse(DV_NVolatil.ToString()) / 100 * decimal.Parse(DV_indirect_volatilization.ToString())) + (decimal.Parse(DV_Nlostthrough.ToString()) / 100 * decimal.Parse(DV_indirect_runoff_leaching.ToString()))) * 1.57m, 2).ToString());
        }

        public double Sum_Of_appinefb(double efbowncrop, double DV_N_EFB)
        {
            // Computes efbowncrop × 1000 × DV_N_EFB / 100, e.g. 3 × 1000 × 0.5 / 100 = 15.
            return Math.Round(efbowncrop * (1000) * DV_N_EFB / 100, 2);
        }

        /// <summary>
        /// Applies the percentage before dividing by planted hectares, e.g. 1000 × 40 / 100 / 200 =
        /// 2.
        /// </summary>
        public double Sum_Of_efb_ownrop(double annualefb, double temp_transported_efb, double own_total_planted_year)
        {
            return Math.Round(annualefb * temp_transported_efb / 100 / own_total_planted_year, 2);
        }

        /// <summary>
        /// The same percentage step as Sum_Of_efb_ownrop, without the division by hectares.
        /// </summary>
        public double Sum_Of_Annualefb(double temp_Efb, double temp_transported_efb)
        {
            return Math.Round(temp_Efb * temp_transported_efb / 100, 2);
        }


        /// <summary>
        /// A zero own_total_planted_year yields Infinity or NaN.
        /// </summary>
        public double Sum_Of_Compost_Per_Own_Ha(double compost_applied, double own_total_planted_year)
        {
            return Math.Round(compost_applied / own_total_planted_year, 2);
        }

        /// <summary>
        /// Same formula as Sum_Of_Indirect_N2OLost, applied to compost nitrogen, with the same
        /// decimal round-trip.
        /// </summary>
        public double Sum_Of_Indirect_Per_Own_Crop_Ha(double appNincompost, double DV_NVolatil, double DV_indirect_volatilization, double DV_Nlostthrough, double DV_indirect_runoff_leaching)
        {
            return double.Parse(Math.Round(decimal.Parse(appNincompost.ToString()) * (decimal.Parse(DV_NVolatil.ToString()) / 100 * decimal.Parse(DV_indirect_volatilization.ToString()) + decimal.Parse(DV_Nlostthrough.ToString()) / 100 * decimal.Parse(DV_indirect_runoff_leaching.ToString())) * 1.57m , 2).ToString());
        }

        public double Sum_Of_AppNin_Compost(double compostperowncrop_ha, double content_of_compost)
        {
            // Computes compost per hectare × content percentage / 100 × 1000, e.g. 2 × 1.5 / 100 ×
            // 1000 = 30.
            return Math.Round(compostperowncrop_ha * content_of_compost / 100 * 1000, 2);
        }

        public double Sum_Of_Direct_Per_Own_Ha(double appNincompost, double DV_direct)
        {
            return double.Parse(Math.Round(decimal.Parse(appNincompost.ToString()) * 1.57m * decimal.Parse(DV_direct.ToString()), 2).ToString());
        }

        /// <summary>
        /// Adds the indirect and direct per-hectare amounts. The result is the totalkg input for
        /// Sum_Of_total_tco2e_compost_per_Supplier.
        /// </summary>
        public double Sum_Of_totalkg(double indirectperowncrop_ha, double directperowncrop_ha)
        {
            return Math.Round(indirectperowncrop_ha + directperowncrop_ha, 2);
        }

        public double Sum_Of_total_tco2e_compost_per_Supplier(double totalkg, double DV_GWP)
        {
            return Math.Round(totalkg * DV_GWP / 1000, 2);
        }

        public double Sum_Of_total_tco2e_compost_efb(double totaln2otco2e, double totaltco2ecompost)
        {
            return Math.Round(totaln2otco2e + totaltco2ecompost, 2);
        }
    }
}
