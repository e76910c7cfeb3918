/*
 * Holds one plantation emission-source row with default, range and custom values. It does no
 * validation, so keeping CustomValue within MinDefaultValue and MaxDefaultValue is the caller's
 * job.
 */
using System.Windows;

namespace GarveLin.Data.VirtualModel
{
   public class DefPlantationVM
    {
        /// <summary>
        /// ID is a double, so equality tests on it are floating-point comparisons.
        /// </summary>
        public  double ID { get; set; }

        public string EmissionSource { get; set; }

        public string UOM { get; set; }

        public string Reference { get; set; }

        public string CustomReference { get; set; }

        public int AllowCustomValue { get; set; }

        public double DefaultValue { get; set; }

        public double CustomValue { get; set; }

        public double MaxDefaultValue { get; set; }

        public double MinDefaultValue { get; set; }

        public int CustomID { get; set; }

        public int MillID { get; set; }

        /// <summary>
        /// Defaults to Visible unless set.
        /// </summary>
        public Visibility visible { get; set; }
    }
}
