/*
 * Holds one fertiliser application row: name, consumption, N and five count columns. Count3x and
 * Count3xx are separate values, and none of the counts is computed inside the class.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetFertilizerApplicationVM
    {
        public string shortName { get; set; }

        public double FertiliserConsumptionValue { get; set; }

        public double N { get; set; }

        public double Count1x { get; set; }

        public double Count2x { get; set; }

        public double Count3x { get; set; }

        public double Count4x { get; set; }

        public double Count3xx { get; set; }
    }
}
