/*
 * Holds a detail grid row: description, unit label and one double value.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
    public class MillSummaryEmissionDetailsGrid
    {
        public string Description { get; set; }

        public string Unit { get; set; }

        public double Value { get; set; }


    }
}
