/*
 * A plain holder of settable properties with no logic of its own; the compost and EFB models share
 * the same six properties.
 */
namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Electricity value of a mill assessment.
    /// </summary>
    public class MillInputElectricityModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }
        public string UOM { get; set; }
        public double DescriptionValue { get; set; }
    }
}
