/*
 * Converts tonnes of carbon per hectare to CO2 using 44/12, rounded to two decimals: 3 gives 11.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class DefaultValuePreviousLUCFormula
    {
        public double MineralCO2tHa(double mineralCtHa)
        {
            return Math.Round( mineralCtHa * 44 / 12, 2);
        }
    }
}
