namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Production (extraction) value of a mill assessment.
    /// </summary>
    public class MillInputProductionModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
    }
}
