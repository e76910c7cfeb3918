/*
 * Holds one crop profile row keyed by ProfileID and PlantingYear. Every member is a settable
 * auto-property with no logic, so any totals or averages it carries are whatever the caller
 * assigned.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class CropProfileVM
    {
        public int ID { get; set; }

        public int ProfileID { get; set; }

        public int PlantingYear { get; set; }

        public double PalmRoots { get; set; }

        public double GroundCover { get; set; }

        public double FrontPiles { get; set; }

        public double PalmLitter { get; set; }

        public double BiomassPerHaYear { get; set; }

        public double CO2ePerHaYear { get; set; }

        public double tBiomassHaYear25Avg { get; set; }

        public double tCO2eHaYear25Avg { get; set; }

        public double TotalBiomass { get; set; }
    }
}
