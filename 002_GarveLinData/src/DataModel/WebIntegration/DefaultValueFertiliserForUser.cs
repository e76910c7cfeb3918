/*
 * User-level fertiliser defaults carry the same kinds of fields as the admin fertiliser class.
 * They add a desktop id, a Cu percentage, the mill assessment they apply to, and three
 * DefaultValueFertiliserNutrient links for N, P2O5 and K2O. The numeric percentages and the
 * material and loss values start at 0, while the source fields, dates and links start null.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueFertiliserForUser
    {
        public Nullable<Int64> id;
        /// <summary>
        /// desktopId is separate from id; both are nullable and start null.
        /// </summary>
        public Nullable<Int64> desktopId;
        public string shortName;
        public string commonName;
        public string scientificName;
        public string chemicalFormula;
        public string n;
        /// <summary>
        /// Percentages start at 0 rather than null, so unset values do not make lifted nullable
        /// arithmetic null: an unset percentageOfN plus a percentageOfMgO of 5 gives 5, where null
        /// would give null.
        /// </summary>
        public Nullable<double> percentageOfN = 0;
        public string mgO;
        public Nullable<double> percentageOfMgO = 0;
        public Nullable<double> percentageOfK2O = 0;
        public string k2O;
        public string p2O5;
        public Nullable<double> percentageOfP2O5 = 0;
        public Nullable<double> percentageOfCa = 0;
        public Nullable<double> percentageOfCu = 0;
        public Nullable<double> percentageOfS = 0;
        public Nullable<double> percentageOfCuO = 0;
        public Nullable<double> percentageOfFeSO4 = 0; // percentage of iron sulphate
        public Nullable<double> percentageOfB2O3 = 0;
        public Nullable<double> percentageOfZnO = 0;

        public Nullable<double> materialKgCO2et = 0; // Mineral kgCO2 eq/kg  material
        public Nullable<double> nLostThroughRunOff = 0;//  N lost through run-off
        public Nullable<double> nLostThroughVolatilisation = 0;// N lost through volatilisation
        public string reference;

        /// <summary>
        /// The source fields below have no initializer, so they stay null, unlike the percentages
        /// above.
        /// </summary>
        public Nullable<Int64> nFromUrea;
        public Nullable<Int64> nFromAmmoniumNitrate;
        public Nullable<Int64> nFromAmmoniumSulphate;
        public Nullable<Int64> nFromAmmoniumChloride;
        public Nullable<Int64> nFromDiammoniumPhosphate;
        public Nullable<Int64> p2O5FromDiammoniumPhosphate;
        public Nullable<Int64> p2O5FromTripleSuperPhosphate;
        public Nullable<Int64> p2O5FromRockPhosphate;
        public Nullable<Int64> k2OFromPotassiumChloride;
        public Nullable<Int64> k2OFromPotassiumSulphate;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public Mill mill;
        public MillAssessment millAssessment;
        /// <summary>
        /// These three nutrient links sit beside the numeric percentages, and nothing here keeps
        /// them in step.
        /// </summary>
        public DefaultValueFertiliserNutrient percentOfN;
        public DefaultValueFertiliserNutrient percentOfP2O5;
        public DefaultValueFertiliserNutrient percentOfK2o;
    }
}
