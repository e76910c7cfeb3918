/*
 * PK crushing arithmetic: the own-PK share as an unrounded percentage, the total crushed from own
 * and other sources, and product yield as a percentage of that total, rounded to two decimals.
 */
using System;
namespace GarveLin.Data.Formula
{
    public class MillInputPKCrushingFormula
    {
        public double PersenOwnPKCrushed(double OwnPKCrushed, double TotalPKProduced)
        {
            return (OwnPKCrushed / TotalPKProduced ) * 100;
        }
        public double TotalPKCrushed(double OwnPKCrushed, double PKFromOtherSource)
        {
            return OwnPKCrushed + PKFromOtherSource; 
        }
        public double ExtractionRate(double Produced, double TotalPKCrushed)
        {
            return Math.Round(Produced / TotalPKCrushed * 100,2); 
        }
    }
}
