/*
 * Names a conservation type by typeName; FfbPlantingData links to it through ffbConservationType.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
     public class FfbConservationType
    {
        public long? id;
        public string typeName;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
    }
}
