namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Default Value Peat Model
    /// </summary>
    public class DefaultValuePeatModel
    {
        /// <summary>
        /// ID variable
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// ParameterName variable
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// defValue variable
        /// </summary>
        public double defValue { get; set; }

        /// <summary>
        /// DefaultDepthOfWater veriable
        /// </summary>
        public double DefaultDepthOfWater { get; set;}

        /// <summary>
        /// Remarks variable
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// MillAssessmentId variable
        /// </summary>
        public int MillAssessmentId { get; set; }
    }
}
