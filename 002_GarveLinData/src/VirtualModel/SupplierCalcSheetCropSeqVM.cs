/*
 * Holds a crop sequestration row for the supplier sheet. YearPlanted is a double here but an int
 * in CropSequestrationGridVM, so copying between the two converts types.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetCropSeqVM
    {
        public double Age { get; set; }

        public double YearPlanted { get; set; }

        public double TotalHa { get; set; }

        public double CO2ePerHaYear { get; set; }

        public double TotalCO2ePerHaYear { get; set; }

    }
}
