namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Palm kernel shell value of a mill assessment, with the free-text description of its use.
    /// </summary>
    public class MillInputPKSModel
    {
        public int ID { get; set; }
        public int MillAssessmentID { get; set; }
        public double Value { get; set; }
        public string DescInfo { get; set; }
    }
}
