/*
 * Bundles FfbPlantingData rows with area totals and a percentage; UserComment starts as an empty
 * string rather than null.
 */
using System.Collections.Generic;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbPlantingDataVM
    {
        public List<FfbPlantingData> ffbPlantingDatasList;
        public string UserComment = "";
        public double percentOfOtherLandUse;
        public double totalAreaHa;
        public double plantedAreaHa;
        public double conservationAreaHa;
        public double OtherHa;
    }
}
