/*
 * Names one kind of planting-data process for FfbPlantingDataProcess to point to; its creation
 * date is held in craetedDate.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbPlantingDataProcessType
    {
        public long? id;
        public string processTypeName;
        public DateTime? craetedDate;
        public DateTime? modifiedDate;
        public User createdBy;
    }
}
