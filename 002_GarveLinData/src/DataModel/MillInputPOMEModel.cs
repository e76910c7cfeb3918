namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// POME value of a mill assessment, with the status that selects the treatment branch.
    /// </summary>
    public class MillInputPOMEModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public int Status { get; set; }
    }
}
