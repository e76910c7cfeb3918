/*
 * Holds one fertiliser row with distances, N content, loss figures and several emission values,
 * all stored as given.
 */
using System;
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetFertilizerTMVM
    {
        public string Type { get; set; }

        public string Unit { get; set; }

        public string Source { get; set; }

        public double SeaDistance { get; set; }

        public double LandDistance { get; set; }

        public double pN { get; set; }

        public double NLostThroughRunOff { get; set; }

        public double NLostThroughVolatilisation { get; set; }

        public double SeaEmission { get; set; }

        public double LandEmission { get; set; }

        public double MaterialEmission { get; set; }

        public double PerUnitEmission { get; set; }

        /// <summary>
        /// Stored independently: the class does not add SeaEmission, LandEmission and
        /// MaterialEmission together, so callers must keep TotalEmission consistent with them.
        /// </summary>
        public double TotalEmission { get; set; }

        public double Value { get; set; }
    }
}
