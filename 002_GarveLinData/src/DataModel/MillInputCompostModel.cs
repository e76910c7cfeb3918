namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Compost value of a mill assessment.
    /// </summary>
    public class MillInputCompostModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }
        public string UOM { get; set; }
        public double DescriptionValue { get; set; }
    }
}
