/*
 * Groups conservation area and Cseq totals alongside a list of FfbPlantingData rows; the doubles
 * are non-nullable and start at 0.
 */
using System.Collections.Generic;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbConservationVM
    {
        public double conservationForestedAreaForCalculationHa;
        public double avgCseqInConservationArea;
        public double totalCseqInConservationArea;
        public double totalConservationForestedAreaHa;
        public double totalConservationNonForestedAreaHa;
        public List<FfbPlantingData> ffbPlantingDatasList;
    }
}
