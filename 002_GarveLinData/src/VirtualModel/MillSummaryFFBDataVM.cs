/*
 * Stores one supplier's production, supplied amount and percentage supplied, all as given.
 */
namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryFFBDataVM
    {
       /// <summary>
       /// A public field rather than a property, so property-based binding and reflection skip it.
       /// </summary>
       public int millAssessmentId;

        public int index { get; set; }

        public string supplierName { get; set; }

        public double productionByPlantation { get; set; }

        public double ffbSuppliedByPlantation { get; set; }

        public double percentOfFFBSuppliedByPlantation { get; set; }
    }
}
