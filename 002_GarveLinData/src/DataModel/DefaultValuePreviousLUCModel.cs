using System;

namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Default Value Previous LUC Model
    /// </summary>
    public class DefaultValuePreviousLUCModel
    {
        /// <summary>
        /// ID variable
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Type variable
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Reference
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// tCHa variable
        /// </summary>
        public double tCHa { get; set; }

        /// <summary>
        /// tCO2Ha variable
        /// </summary>
        public double tCO2Ha { get; set; }

        /// <summary>
        /// AllowCustomValue
        /// </summary>
        public int AllowCustomValue { get; set; }

        /// <summary>
        /// CustomID variable
        /// </summary>
        public int CustomID { get; set; }

        /// <summary>
        /// MillID variable
        /// </summary>
        public int MillID { get; set; }

        /// <summary>
        /// MillAssessmentId variable
        /// </summary>
        public int MillAssessmentId { get; set; }
    }
}
