/*
 * Works out yearly crop sequestration: the biomass gained in a planting year, then that gain as
 * CO2, each rounded to two decimals.
 */
using System;

namespace GarveLin.Data.Formula
{
    public class DefaultValueCropSequestrationFormula
    {
        public double CropSeqBiomass(int plantingYear, double totalBiomass, double totalBiomassBefore)
        {
            double value = 0;
            // Year 1 counts all biomass, and later years count only the growth since the year
            // before; for example, 10.5 and 8.25 give 2.25.
            if (plantingYear == 1)
            {
                value = totalBiomass;
            }
            else
            {
                value = totalBiomass - totalBiomassBefore;
            }
            return Math.Round( value, 2);
        }

        public double CropSeqCO2(double cropSeqBiomass)
        {
            return Math.Round((cropSeqBiomass * 0.45 * 44 / 12), 2);
        }

    }
}
