/*
 * Holds one field-fuel value for a supplier list, a fuel type and an assessment.
 */
namespace GarveLin.Data.DataModel
{
    public class FFBSupplierFieldFuelModel
    {
        public int FieldFuelID { get; set; }
        public int SupplierListID { get; set; }
        public int FuelType { get; set; }
        public int AssessmentID { get; set; }
        public double FieldFuelValue { get; set; }
        /// <summary>
        /// Has no setter, so every instance reports l/yr and callers cannot change it.
        /// </summary>
        public string Unit { get; } = "l/yr";
    }
}
