/*
 * Holds one previous land-use row with tcHa, tCO2Ha, a custom tC value, a flag and UI state.
 * tCO2Ha is not derived from tcHa here.
 */
using System;
using GarveLin.Data.VirtualModel;
using System.Windows;


namespace GarveLin.Data.VirtualModel
{
    public class PreviousLucVM
    {
        public int ID { get; set; }

        public string Type { get; set; }

        public string reference { get; set; }

        public double tcHa { get; set; }

        public double tCO2Ha { get; set; }

        public string ReferenceTranslation { get; set; }

        public double CustomtCHa { get; set; }

        /// <summary>
        /// An int flag with no link to visible or CustomtCHa inside this class.
        /// </summary>
        public int AllowCustom { get; set; }

        /// <summary>
        /// Defaults to Visible unless set.
        /// </summary>
        public Visibility visible { get; set; }    
    }
}
