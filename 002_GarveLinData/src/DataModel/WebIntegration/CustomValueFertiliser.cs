/*
 * A custom fertiliser definition tied to a mill assessment: names and formula, nutrient
 * percentages, material CO2e, nitrogen losses and a reference.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValueFertiliser
    {
        /// <summary>
        /// Unlike most web records, the id, percentages and dates here are not nullable, so unset
        /// numbers read 0 and unset dates read DateTime.MinValue.
        /// </summary>
        public Int64 id;
        public string shortName;
        public string commonName;
        public string scientificName;
        public string chemicalFormula;
        public double percentageOfN;
        public double percentageOfMgO;
        public double percentageOfK2O;
        public double percentageOfP2O5;
        private double percentageOfCa;
        public double percentageOfS;
        public double percentageOfCuO;
        public double percentageOfFeSO4;
        public double percentageOfB2O3;
        public double percentageOfZnO;
        public double materialKgCO2et;
        public double nLostThroughRunOff;
        public double nLostThroughVolatilisation;
        public string reference;
        public DateTime createdDate;
        public DateTime modifiedDatetime;
        public MillAssessment millAssessment;
    }
}
