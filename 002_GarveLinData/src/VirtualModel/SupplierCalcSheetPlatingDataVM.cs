/*
 * Holds one planting sheet row of field, age, areas, land-use labels, crop cycle and CO2 figures.
 * It does no arithmetic, so the per-year and total figures are whatever the caller set.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierCalcSheetPlatingDataVM
    {
        public string FieldID { get; set; }

        public double Age { get; set; }

        public int YearPlanted { get; set; }

        public double PlantedArea { get; set; }

        public double MineralHa { get; set; }

        public double PeatHa { get; set; }

        /// <summary>
        /// A string here, while SupplierPlantingDataVM stores PreviousLU as long, so copying
        /// between them needs conversion.
        /// </summary>
        public string PreviousLU { get; set; }

        public int CropCycle { get; set; }

        public double tCO2Ha { get; set; }

        public double TotaltCO2Ha { get; set; }

        public double tCO2HaPerYear { get; set; }

        public double tCO2HaPerYearIncludeOtherLand { get; set; }

        /// <summary>
        /// Text here, but a long in SupplierPlantingDataVM.
        /// </summary>
        public string UserSelectedLUC { get; set; }


    }
}
