/*
 * Holds one supplier summary row: a description and four emission figures, total, per hectare, per
 * t and allocated to mill, each assigned by the caller.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierSummeryGridVM
    {
        public string description { get; set; }

        public double totalEmmissiontCO2e { get; set; }

        public double co2ePerHa { get; set; }

        public double co2ePerT { get; set; }

        public double emmissionAllocatedToMillCO2e { get; set; }
    }
}
