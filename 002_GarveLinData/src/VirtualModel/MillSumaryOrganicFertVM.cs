/*
 * Stores organic fertiliser summary figures exactly as given. AppliedN, both losses and Emission
 * are not derived from the volume or percentage here.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSumaryOrganicFertVM
    {

        public string Description { get; set; }

        public double AppliedVolume { get; set; }

        public double PercentN { get; set; }

        public double AppliedN { get; set; }

        public double DirectN2OLoss { get; set; }

        public double IndirectN2OLoss { get; set; }

        public double Emission { get; set; }
    }
}
