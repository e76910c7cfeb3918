/*
 * Returns production as a percentage of FFB processed, rounded to two decimals.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class MillInputExtractionFormula
    {
        public double ExtractionRate(double Production, double TotalFFBProcessed)
        {
            return Math.Round(Production / TotalFFBProcessed * 100,2); 
        }
    }
}
