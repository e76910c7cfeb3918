/*
 * Holds one row of a crop sequestration profile: the profile's identity and source, a planting
 * year, figures for each component, yearly biomass and CO2e per hectare, 25-year averages, and the
 * owning mill.
 */
namespace GarveLin.Data.DataModel
{
    public class DefaultValueCropSequestrationModel
    {
        public int ProfileID { get; set; }

        public string ProfileName { get; set; }

        public string Criteria { get; set; }

        public string SourceReference { get; set; }
        public int ID { get; set; }

        public int PlantingYear { get; set; }

        public double PalmRoots { get; set; }

        public double GroundCover { get; set; }

        public double FrontPiles { get; set; }

        public double PalmLitter { get; set; }

        public double BiomassPerHaYear { get; set; }

        public double CO2ePerHaYear { get; set; }

        /// <summary>
        /// The two 25-year averages are stored as given; nothing here derives them from the yearly
        /// figures.
        /// </summary>
        public double tBiomassHaYear25Avg { get; set; }

        public double tCO2eHaYear25Avg { get; set; }

        public int MillID { get; set; }

    }
}
