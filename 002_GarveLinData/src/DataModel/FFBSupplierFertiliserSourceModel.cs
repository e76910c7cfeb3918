/*
 * Carries one fertiliser source entry for a mill and a supplier list: the origin port, local port
 * and storage names, the shipping and road distances as doubles, a consumption value, and
 * FertiliserType held as a decimal.
 */
namespace GarveLin.Data.DataModel
{
    public class FFBSupplierFertiliserSourceModel
    {
        public int FertiliserSourceID { get; set; }
        public int MillID { get; set; }
        public string FertiliserSourceName { get; set; }
        public string OriginPort { get; set; }
        public string LocalPort { get; set; }
        public string FertiliserStorage { get; set; }
        public double ShippingDistance { get; set; }
        public double RoadTransportDistance { get; set; }
        public int SupplierListId { get; set; }
        public double FertiliserConsumptionValue { get; set; }
        public decimal FertiliserType { get; set; }
    }
}
