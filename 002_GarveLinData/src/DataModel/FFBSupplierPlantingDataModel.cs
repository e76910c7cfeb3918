/*
 * Describes one planting record of a supplier list: the area split into gross, conservation, other
 * and planted hectares, the planting year, peat and mineral shares, and land-use codes.
 */
namespace GarveLin.Data.DataModel
{
    public class FFBSupplierPlantingDataModel
    {
        public int PlantingDataID { get; set; }
        public int SupplierListID { get; set; }
        public string FieldID { get; set; }
        public double GrossHa { get; set; }
        public double ConservationHa { get; set; }
        public int ConservationType { get; set; }
        public double OtherLU { get; set; }
        public double PlantedArea { get; set; }
        /// <summary>
        /// Held as a long, like UserSelectedLUC, while the other codes are ints, so values beyond
        /// the int range still fit.
        /// </summary>
        public long PreviousLU { get; set; }
        public int YearPlanted { get; set; }
        public double PeatPercentage { get; set; }
        public double MineralPercentage { get; set; }
        public int PeatDefaultValue { get; set; }
        public double PeatManagementValue { get; set; }
        public long UserSelectedLUC { get; set; }
    }
}
