/*
 * Keeps only a name, a consumption and one count, under the same property names used in
 * SupplierCalcSheetFertilizerApplicationVM.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetFertilizerUreaVM
    {
        public string shortName { get; set; }

        public double FertiliserConsumptionValue { get; set; }

        public double Count1x { get; set; }
    }
}
