/*
 * Holds one fuel entry for a mill assessment: a row counter, four identifiers, a numeric value and
 * text labels. All are plain settable properties.
 */
using System.Windows;
using System.Windows.Controls;
namespace GarveLin.Data.VirtualModel
{
    public class MillFuelVM
    {
        /// <summary>
        /// Only stores the number. Nothing in the class numbers rows, so the caller assigns it.
        /// </summary>
        public int RowCount { get; set; }

        public int MillAssessmentID { get; set; }

        public int ID { get; set; }

        public int MillFuelID { get; set; }

        public int TypeID { get; set; }       

        public double DescriptionValue { get; set; }

        public string Description { get; set; }

        public string EmissionSource { get; set; }

        public string UOM { get; set; }

    }
}
