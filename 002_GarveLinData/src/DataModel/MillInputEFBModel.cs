namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Empty fruit bunch value of a mill assessment.
    /// </summary>
    public class MillInputEFBModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public string Description { get; set; }
        public string UOM { get; set; }
        public double DescriptionValue { get; set; }
        public bool visible { get; set; }
    }
}
