/*
 * Holds a description, a unit label and a double for a planted data summary row.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierPlantedDataSummaryVM
    {
        public string description { get; set; }

        public string unit { get; set; }

        public double value { get; set; }
    }
}
