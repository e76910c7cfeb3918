/*
 * Stores yearly kWh, a coefficient and an emission figure. emission is not computed from the other
 * two here.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryElectricityVM
    {
        public string Description { get; set; }

        public double kwhYr { get; set; }

        public double elecEmissionCoEf { get; set; }

        public double emission { get; set; }
    }
}
