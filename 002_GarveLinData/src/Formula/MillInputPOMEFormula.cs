/*
 * Computes POME volume and methane from mill inputs. Volume is FFB processed × a default ratio,
 * optionally further scaled by 13.1 / 1000. Methane comes either from percentage splits of POME
 * across three shares (CH4_t_year_No) or from COD removed and treatment shares (CH4_t_year_Yes),
 * and ch4TotalEmission sums per-item emissions. Diverted_To_Energy and
 * Total_CH4_lost_to_atmosphere split methane percentages between loss, flaring and energy.
 */
using System.Collections.Generic;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using System;

namespace GarveLin.Data.Formula
{
    public class MillInputPOMEFormula
    {
        public double POME_t_year(double FFBProcessed, double DefaultValue)
        {
            return FFBProcessed * DefaultValue * 13.1 / 1000; 
        }

        public double POME_t_yearNo(double FFBProcessed, double DefaultValue)
        {
            return FFBProcessed * DefaultValue; 
        }

        /// <summary>
        /// Temp_ID_4 uses the full ratio, while Temp_ID_5 and Temp_ID_6 scale it by the
        /// FlaringMethane and MethaneElectricity percentages. Example: 1000 POME with ratio 12, all
        /// of it in share 4 at 100%, gives 1000 × 12 / 1000 = 12.
        /// </summary>
        public double CH4_t_year_No(double Temp_ID_4, double Temp_ID_6, double Temp_ID_5, double TotalPomeYear, double DV_CH4_to_POME_Ratio, double Total_CH4_lost_to_atmosphere, double FlaringMethane, double MethaneElectricity)
        {
            return TotalPomeYear * (Temp_ID_4 / 100 * DV_CH4_to_POME_Ratio / 1000 + (Temp_ID_5 / 100) * (DV_CH4_to_POME_Ratio / 1000 * FlaringMethane) / 100 + (Temp_ID_6 / 100 * (DV_CH4_to_POME_Ratio / 1000 * (MethaneElectricity / 100))));  
        }

        public double ch4TotalEmission(List<MillSummaryCH4EmissionVM> millSummaryCH4EmissionVMList)
        {
           double _ch4TotalEmission = 0;
           foreach (var item in millSummaryCH4EmissionVMList)
           {
            _ch4TotalEmission = _ch4TotalEmission + item.CH4Emission;
           }
            return _ch4TotalEmission;
        }

        public double CH4_t_year_Yes(double pomeProduced,
                                     double CodRemovedDuringDigestion,
                                     double PomeToAnAerobicPond,
                                     double PomeToMethaneCaptureFlaring,
                                     double PomeToMethaneCaptureEleGenration)
        {
            // COD removed is rounded to two decimals first, so any value below 0.005 becomes 0 and
            // makes every step 0.
            CodRemovedDuringDigestion = Math.Round(CodRemovedDuringDigestion, 2);
            // All three steps share the factor pomeProduced × COD × 0.8 × 0.25 × 0.89. The flaring
            // and electricity steps scale it further by their own constants, and each step is
            // scaled by its POME share percentage.
            double stepone = pomeProduced * CodRemovedDuringDigestion * 0.8 * 0.25 * 0.89 * (PomeToAnAerobicPond / 100);
            double steptwo = pomeProduced * CodRemovedDuringDigestion * 0.8 * 0.25 * 0.89 * 0.18899999999999997
                             * (PomeToMethaneCaptureFlaring / 100);

            double stepthree = pomeProduced * CodRemovedDuringDigestion * 0.8 * 0.25 * 0.89 * 0.10400000000000001
                                * (PomeToMethaneCaptureEleGenration / 100);

            return stepone + steptwo + stepthree;
        }

        public double COD_Removed_During_Digestion(double Temp_ID_8, double Temp_ID_9)
        {
            // Takes the difference of the two inputs and scales it by one millionth: 50000 − 2000
            // gives 0.048.
            return (Temp_ID_8 - Temp_ID_9) * 0.000001; 
        }
        public double Diverted_To_Energy(double DV_Lost_From_Digestion, double DV_Converted_To_Flare)
        {
            // Example: 10 lost and 20 converted give 100 − 10 − 90 × 20 / 100 = 72.
            return 100 - DV_Lost_From_Digestion - (100 - DV_Lost_From_Digestion) * DV_Converted_To_Flare / 100; 
        }
        public double Total_CH4_lost_to_atmosphere(double DV_Lost_From_Digestion, double DV_Converted_To_Flare, double DV_Lost_In_Flare, double Diverted_To_Energy, double DV_Lost_In_Gas_Motor)
        {
            // Using the same 10 and 20, a flare loss of 5 and a gas-motor loss of 2 on 72 diverted
            // give 10 + 18 × 5 / 100 + 72 × 2 / 100 = 12.34.
            return DV_Lost_From_Digestion + ((100 - DV_Lost_From_Digestion) * DV_Converted_To_Flare / 100 * DV_Lost_In_Flare / 100) + (Diverted_To_Energy * DV_Lost_In_Gas_Motor / 100); 
        }
    }
}
