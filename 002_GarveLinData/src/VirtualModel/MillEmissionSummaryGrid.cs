/*
 * Pairs a product label with one numeric value for a summary grid row.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
   public class MillEmissionSummaryGrid
    {
        public string Product { get; set; }

        public double Value { get; set; }

        
    }
}
