/*
 * Holds one peat sheet row: field, peat share, hectares in peat, water management text, a cm value
 * and CO2 results. None of these values is computed here.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetPeatVM
    {
        public string FieldID { get; set; }

        public double pPeat { get; set; }

        public double HaInPeat { get; set; }

        public string WaterManagement { get; set; }

        public double cm { get; set; }

        public double CO2Emission { get; set; }

        public double TotalCO2 { get; set; }
    }
}
