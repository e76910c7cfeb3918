/*
 * Holds four hectare totals as public fields rather than properties. Property-based binding and
 * reflection therefore do not see them, and each starts at 0.
 */
namespace GarveLin.Data.VirtualModel
{
    public class SupplierPlantingDataTotalsVM
    {
        public double GrossHa;

        public double PlantedHa;

        public double ConservationHa;

        public double OtherHa;


    }
}
