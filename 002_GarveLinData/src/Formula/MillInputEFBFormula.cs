/*
 * Chains EFB quantities into a credit. SumOfEFB scales FFB processed, EnergyProduction and
 * GrossCredit turn inputs into a credit, NetCredit divides by 1000, and EFBCredit folds sale
 * share, EFB sum and energy into one negative value.
 */
namespace GarveLin.Data.Formula
{
    public class MillInputEFBFormula
    {
        public double SumOfEFB(double TotalFFBProcessed,double DV_4)
        {
            return TotalFFBProcessed * DV_4; 
        }
        public double EnergyProduction(double DV_13, double DV_14, double DV_15)
        {
            return (DV_13) * 1000 * (DV_14) / 100 * (DV_15) / 100; 
        }
        public double GrossCredit(double EnergyProduction,double DV_12)
        {
            return EnergyProduction * DV_12 / 3.6; 
        }
        public double NetCredit(double GrossCredit)
        {
            return GrossCredit / 1000; 
        }
        public double EFBCredit(double SaleOfEFB, double SumOfEFB, double EnergyProduction, double DV_12)
        {
            return -SaleOfEFB / 100 * SumOfEFB * EnergyProduction * DV_12 / 3.6 / 1000;
             
        }
    }
}
