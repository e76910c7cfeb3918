/*
 * Holds one fertiliser consumption entry, which links a supplier list, a fertiliser group, a
 * source and an assessment to an amount used.
 */
namespace GarveLin.Data.DataModel
{
    public class FFBSupplierFertiliserConsumptionModel
    {
        public int FertiliserConsumptionID { get; set; }
        public int SupplierListID { get; set; }
        public int FertiliserGroupID { get; set; }
        public int FertiliserSourceID { get; set; }
        public decimal FertiliserType { get; set; }
        public int AssessmentID { get; set; }
        public double FertiliserConsumptionValue { get; set; }
        /// <summary>
        /// Unit has no setter and is fixed at t/yr, so every consumption value is read in tonnes
        /// per year.
        /// </summary>
        public string Unit { get; } = "t/yr";
    }
}
