/*
 * Holds one POME summary row. Emissions is stored independently of PomeProduced, the percentage,
 * CH4Emission and GWP100OfCH4, so callers keep them consistent.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryPOMEVM
    {
        public string Description { get; set; }

        public double PomeProduced { get; set; }

        public double PercentPomeToAnaerobic { get; set; }

        public double CH4Emission { get; set; }

        public double GWP100OfCH4 { get; set; }

        public double Emissions { get; set; }
    }
}
