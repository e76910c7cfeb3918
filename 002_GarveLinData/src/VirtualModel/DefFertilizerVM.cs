/*
 * Holds one fertiliser definition row for display: two names, composition and loss figures, a
 * material value and UI state. It has no logic.
 */
using GarveLin.Data.VirtualModel;
using System.Windows;


namespace GarveLin.Data.VirtualModel
{
    public class DefFertilizerVM
    {
        /// <summary>
        /// ID is decimal, unlike the int IDs in sibling view models, so comparisons with those need
        /// conversion.
        /// </summary>
        public decimal ID { get; set; }

        public string ShortName { get; set; }

        public string CommonName { get; set; }

        public double pN { get; set; }

        public double pMgO { get; set; }

        public double pK2O { get; set; }

        public double pP2OS { get; set; }

        public double NLostThroughRunOff { get; set; }

        public double NLostThroughVolatilisation { get; set; }

        public double MaterialKgCO2et { get; set; }

        public int ShowControl { get; set; }
       
        /// <summary>
        /// WPF Visibility defaults to Visible, so a new row shows unless the caller sets this. The
        /// int ShowControl is not linked to it.
        /// </summary>
        public Visibility visible { get; set; }  
    }
}
