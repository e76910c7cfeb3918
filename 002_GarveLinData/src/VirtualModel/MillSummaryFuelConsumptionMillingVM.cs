/*
 * Holds an emission source with entered, default and sum values; sumResult is stored, not totalled
 * here.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryFuelConsumptionMillingVM
    {
        public string EmissionSource { get; set; }

        public double DescriptionValue { get; set; }

        public double defaultValue { get; set; }

        public double sumResult { get; set; }
    }
}
