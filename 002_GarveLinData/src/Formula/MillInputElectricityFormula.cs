/*
 * Turns electricity use into an emission and exported electricity into a negative credit, each as
 * amount × factor / 1000 rounded to two decimals.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class MillInputElectricityFormula
    {
        public double GridElectricity(double ElecricityUtilisation, double DefaultValue)
        {
            return Math.Round(ElecricityUtilisation * DefaultValue / 1000,2); 
        }
        public double ElectricityCredit(double ExportElectricity, double DefaultValue)
        {
            return -Math.Round(ExportElectricity * DefaultValue / 1000, 2); 
        }
    }
}
