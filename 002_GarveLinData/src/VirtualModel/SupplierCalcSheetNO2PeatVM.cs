/*
 * Holds a field's planted area, one count and peat hectares, all set by the caller.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetNO2PeatVM
    {
        public string FieldID { get; set; }

        public double PlantedArea { get; set; }

        public double Count1 { get; set; }

        public double peatHa { get; set; }
    }
}
