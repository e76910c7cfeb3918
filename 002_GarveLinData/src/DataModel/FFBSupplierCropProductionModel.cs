/*
 * Holds one supplier list's FFB crop production for an assessment, together with an
 * undisclosed-mill figure.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarveLin.Data.DataModel
{
    public class FFBSupplierCropProductionModel
    {
        public int SupplierListID { get; set; }
        public int AssessmentID { get; set; }
        public double FFBCropProduction { get; set; }
        public double UndisclosedMill { get; set; }
    }
}
