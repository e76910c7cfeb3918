/*
 * Admin default fertiliser records: names and formula, each main nutrient both as a string and as
 * a nullable percentage, and the other nutrient percentages. They also hold material CO2e,
 * nitrogen losses, nullable long fields for nutrients from named sources, the creator and the
 * mill. A second class in the file declares no members.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueFertiliser
    {

    }
    public class DefaultValueFertiliserForAdmin
    {
        public Nullable<Int64> id;
        public string shotName;
        public string commonName;
        public string scientificName;
        public string chemicalFormula;
        /// <summary>
        /// Each of n, mgO, k2O and p2O5 is a string kept beside its numeric percentage, and nothing
        /// here keeps the two in step.
        /// </summary>
        public string n;
        /// <summary>
        /// There is no initializer, so an unset percentage is null, whereas the user-level
        /// fertiliser class starts its percentages at 0.
        /// </summary>
        public Nullable<double> percentageOfN;
        public string mgO;
        public Nullable<double> percentageOfMgO;
        public Nullable<double> percentageOfK2O;
        public string k2O;
        public string p2O5;
        public Nullable<double> percentageOfP2O5;
        public Nullable<double> percentageOfCa;
        public Nullable<double> percentageOfS;
        public Nullable<double> percentageOfCuO;
        public Nullable<double> percentageOfFeSO4;
        public Nullable<double> percentageOfB2O3;
        public Nullable<double> percentageOfZnO;
        public Nullable<double> materialKgCO2et;
        public Nullable<double> nLostThroughRunOff;
        public Nullable<double> nLostThroughVolatilisation;
        public string reference;
        /// <summary>
        /// The ten source fields are nullable longs, so they hold whole numbers only.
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

        /// <summary>
        /// Both flags start false, the reverse of CustomValPrevLandUseCategory, so a new instance
        /// reads false until set.
        /// </summary>
        public Nullable<bool> isEditable = false;
        public Nullable<bool> isDelete = false;
    }
}
