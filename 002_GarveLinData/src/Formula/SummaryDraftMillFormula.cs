/*
 * Rounds every mill summary figure to two decimals: POME methane by route (pond, electricity,
 * flare), the energy-diversion and atmospheric-loss percentages, fuel and crushing emissions,
 * electricity and PKS credits, and the methane electricity credit. The loss percentages follow the
 * same formulas as MillInputPOMEFormula but are rounded. Passing Divert_Energy's rounded output
 * into TotalCH4LostToAtmosfer can therefore differ slightly from the unrounded chain.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class SummaryDraftMillFormula
    {
        /// <summary>
        /// Example: methane 100, 40% to the pond and DVMill_3 = 2 give 100 × 0.4 × 2 = 80.
        /// </summary>
        public double PomePond(double Result_Methane, double Conventional_Digestion_Persen,double DVMill_3)
        {
            return Math.Round(Result_Methane * Conventional_Digestion_Persen / 100 * DVMill_3, 2); 
        }
        /// <summary>
        /// Only the lost share of the electricity route counts: 100 × 50% × 12.34% × 2 ≈ 12.34.
        /// </summary>
        public double PomeElectricity(double Result_Methane, double Electricity_Generation_Persen,double Total_CH4_Lost_To_Atmosfer, double DVMill_3)
        {
            return Math.Round(Result_Methane * Electricity_Generation_Persen / 100 * Total_CH4_Lost_To_Atmosfer / 100 * DVMill_3, 2); 
        }
        public double PomeFlared(double Result_Methane, double Flared_Persen,double Lost_To_Atmosfer_Flare, double DVMill_3)
        {
            return Math.Round(Result_Methane * Flared_Persen / 100 * Lost_To_Atmosfer_Flare / 100 * DVMill_3, 2); 
        }
        public double Divert_Energy(double DVMill_5, double DVMill_6)
        {
            return Math.Round(100 - DVMill_5 - (100 - DVMill_5) * DVMill_6 / 100, 2); 
        }
        public double TotalCH4LostToAtmosfer(double DVMill_5, double DVMill_6, double DVMill_7, double DivertEnergy, double DVMill_8)
        {
            return Math.Round(DVMill_5 + ((100 - DVMill_5) * DVMill_6 / 100 * DVMill_7 / 100) + (DivertEnergy * DVMill_8 / 100), 2); 
        }
        /// <summary>
        /// Flare-route loss percentage: 10 lost plus 90 × 20 / 100 gives 28.
        /// </summary>
        public double Lost_To_Atmosfer_Flare(double DVMill_5, double DVMill_6)
        {
            return Math.Round(DVMill_5 + (100 - DVMill_5) * DVMill_6 / 100, 2); 
        }
        public double MillFuelEmission(double MillFuelConsumption, double DVPlantation_3)
        {
            return Math.Round(MillFuelConsumption * DVPlantation_3 / 1000,2); 
        }
        public double CrushingEmission(double CrushingConsumption, double DVPlantation_9)
        {
            return Math.Round(CrushingConsumption * DVPlantation_9 / 1000,2); 
        }
         
        /// <summary>
        /// Unlike MillInputElectricityFormula.ElectricityCredit, this multiplies by 3.6 and stays
        /// positive.
        /// </summary>
        public double ElectricityCredit(double ExportHousing, double DVMill_12)
        {
            return Math.Round(ExportHousing * 3.6 * DVMill_12 / 1000, 2); 
        }
        public double PKSCredit(double SaleOfPKS, double Road, double Sea)
        {
            return Math.Round(SaleOfPKS + Road + Sea,2); 
        }
        public double Sum_Of_Converted_to_Electricity(double Divert_To_Energy, double DV_Lost_In_GasMotor)
        {
            return Math.Round(Divert_To_Energy * DV_Lost_In_GasMotor / 100,2); 
        }


        /// <summary>
        /// Multiplies all six inputs, divides the two percentages by 100 and rounds to two
        /// decimals, so any zero input gives 0.
        /// </summary>
        public double Sum_Of_Methane_Electricyty_credit(double result_methane,double Electricity_Generation_Persen,double converted_to_electricity,double DV_Lower_Heating,double DV_Electricity_Emission, double electricity_exported_housing)
        {
            return Math.Round( result_methane * Electricity_Generation_Persen / 100 * converted_to_electricity / 100 * DV_Lower_Heating * DV_Electricity_Emission * electricity_exported_housing ,2);
        }

    }
}
