/*
 * Holds one crop sequestration grid row with no logic. Age is a double and YearPlanted an int, so
 * moving values between them needs explicit conversion.
 */
using GarveLin.Data.VirtualModel;


namespace GarveLin.Data.VirtualModel
{
   public class CropSequestrationGridVM
    {
        public double Age { get; set; }

        public int YearPlanted { get; set; }

        public double TotalHa { get; set; }

        public double CO2ePerHaYear { get; set; }

        public double TotalCO2ePerHaYear { get; set; }

        public double TotalCO2ePerHaYearX { get; set; }

        /// <summary>
        /// An int that stays 0 until the caller sets it.
        /// </summary>
        public int palmGHGOption { get; set; }

    }
}
