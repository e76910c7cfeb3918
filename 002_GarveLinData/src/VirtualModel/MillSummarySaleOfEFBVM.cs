/*
 * Holds one EFB sale row: volume, coefficient, energy production and credit, each set by the
 * caller.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummarySaleOfEFBVM
    {
        public string Description { get; set; }

        public double Volume { get; set; }

        public double ElecEmissionCooEf { get; set; }

        public double EnergyProduction { get; set; }

        public double ElecCredit { get; set; }
    }
}
