/*
 * Combines a planting row's field, peat share and planted area with a management parameter's name,
 * water depth and values, plus CO2 results. It stores whatever the caller sets; HalnPeat, TotalCO2
 * and CO2Emission are not derived from the inputs here.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class PeatManagementVM
    {
        public int PlantingDataID { get; set; }

        public string FieldID { get; set; }

        public double pPeat { get; set; }

        public double PlantedArea { get; set; }

        public double HalnPeat { get; set; }

        /// <summary>
        /// Kept separate from DefValue; neither property is set from the other inside this class.
        /// </summary>
        public double PeatDefaultValue { get; set; }

        public string ParameterName { get; set; }

        public double DefaultDeptOfWater { get; set; }

        public double PeatManagementValue { get; set; }

        public double DefValue { get; set; }
        
        public int ParameterId { get; set; }

        public double TotalCO2 { get; set; }
        
        public double CO2Emission { get; set; }
    }
}
