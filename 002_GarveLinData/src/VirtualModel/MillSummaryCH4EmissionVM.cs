/*
 * Stores a description with percent, COD removed and CH4 emission values, with no computation.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryCH4EmissionVM
    {
        public string Description { get; set; }

        public double Percent { get; set; } 

        public double CODRemoved { get; set; }

        public double CH4Emission { get; set; }
    }
}
