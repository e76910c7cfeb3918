/*
 * Holds one field's planting record for a supplier: areas, conservation and previous land use as
 * codes plus names, planting year, peat and mineral shares, CO2 values and a comment. All members
 * are plain settable properties. Derived values such as Age or PlantedArea are not calculated from
 * the others inside the class, so callers must keep them consistent when editing.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class SupplierPlantingDataVM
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
        /// A long code beside the string PreviousLUName, and the class does not keep the two in
        /// step.
        /// </summary>
        public long PreviousLU { get; set; }

        public int YearPlanted { get; set; }

        public double pPeat { get; set; }

        public double pMineral { get; set; }

        public double PeatDefaultValue { get; set; }

        public double PeatManagementValue { get; set; }

        /// <summary>
        /// An int here, but a double in the sheet and grid view models.
        /// </summary>
        public int Age { get; set; }

        public string ConservationTypeName { get; set; }

        public string PreviousLUName { get; set; }

        public double TCO2Ha { get; set; }

        public double CustomTCO2Ha { get; set; }

        public string UserComment { get; set; }

        public double pOfOtherLand { get; set; }

        /// <summary>
        /// A long, unlike the string UserSelectedLUC in SupplierCalcSheetPlatingDataVM.
        /// </summary>
        public long UserSelectedLUC { get; set; }

    }
}
