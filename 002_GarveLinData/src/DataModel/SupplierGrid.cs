/*
 * One row of a supplier grid: ids, name, production and mill assessment, with certification status
 * and type each kept as an int code plus a text form.
 */
using System;

namespace GarveLin.Data.DataModel
{
    public class SupplierGrid
    {
        public int SupplierId { get; set; }
        public int SupplierListId { get; set; }

        public string SupplierName { get; set; }

        public int ZENBERELCertifiedStatus { get; set; }
        /// <summary>
        /// The text form is not derived from the code here, so both must be set.
        /// </summary>
        public string ZENBERELCertifiedStatusTxt { get; set; }

        public int Type { get; set; }
        public string TypeTxt { get; set; }

        public double SupplierProduction { get; set; }

        public int MillAssessmentID { get; set; }
    }

    
}
