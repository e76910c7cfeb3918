/*
 * Records one process step against an FfbPlantingData row: the process type both as a long and as
 * an FfbPlantingDataProcessType reference, area figures, remark and processDate, with the Mill and
 * creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbPlantingDataProcess
    {
        public long? id;
        public long? processType;
        public double? grossHa;
        public double? conservationHa;
        public double? otherLU;
        public double? plantedArea;
        public string remark;
        public DateTime? processDate;
        public DateTime? createDate;
        public DateTime? modifiedDateTime;
        public FfbPlantingData ffbPlantingData;
        public Mill mill;
        public FfbPlantingDataProcessType ffbPlantingDataProcessType;
        public User createdBy;
    }
}
