namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Palm kernel crushing value of a mill assessment, with its status flag.
    /// </summary>
    public class MillInputPKCrushingModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public int Status { get; set; }
    }
}
