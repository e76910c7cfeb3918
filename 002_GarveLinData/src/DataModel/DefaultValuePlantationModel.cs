namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// Default Value Plantation Model
    /// </summary>
    public class DefaultValuePlantationModel
    {
        /// <summary>
        /// ID variable
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// EmissionSource variable
        /// </summary>
        public string EmissionSource { get; set; }

        /// <summary>
        /// UOM variable
        /// </summary>
        public string UOM { get; set; }

        /// <summary>
        /// DefaultValue variable
        /// </summary>
        public double  DefaultValue { get; set; }

        /// <summary>
        /// MinDefaultValue variable
        /// </summary>
        public double MinDefaultValue  { get; set; }

        /// <summary>
        /// MaxDefaultValue variable
        /// </summary>
        public double MaxDefaultValue { get; set; }

        /// <summary>
        /// AllowCustomValue variable
        /// </summary>
        public int AllowCustomValue { get; set; }

        /// <summary>
        /// Reference variable
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// CustomID
        /// </summary>
        public int CustomID { get; set; }

        /// <summary>
        /// MillID variable
        /// </summary>
        public int MillID { get; set; }

        /// <summary>
        /// CustomValue variable
        /// </summary>
        public double CustomValue { get; set; }

        /// <summary>
        /// CustomReference variable
        /// </summary>
        public string CustomReference { get; set; }

        /// <summary>
        /// MillAssessmentId variable
        /// </summary>
        public int MillAssessmentId { get; set; }
    }
}
