/*
 * Pairs one mill parameter's default with its min and max, plus an optional custom value,
 * reference and mill. The setters accept any value, so range checks and the AllowCustomValue flag
 * must be applied by callers.
 */
using System.Windows;

namespace GarveLin.Data.VirtualModel
{
  public class DefMillVM
    {

        public int ID { get; set; }

        public string ParameterName { get; set; }

        public string UOM { get; set; }

        public double DefaultValue { get; set; }

        public double MinDefaultValue { get; set; }

        public double MaxDefaultValue { get; set; }

        public int AllowCustomValue { get; set; }

        /// <summary>
        /// Defaults to Visible until the caller assigns another value.
        /// </summary>
        public Visibility visible { get; set; }

        public string Reference { get; set; }

        public int CustomID { get; set; }

        public int MillID { get; set; }

        public double CustomValue { get; set; }

        public string CustomReference { get; set; }
    }
}
