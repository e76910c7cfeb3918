/*
 * Stores one nullable fertiliserConsumptionValue for an FfbFertiliserConsumption in a given
 * AssessmentYear, with created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfbfertiliserConsumptionValue
    {
        public long? id;
        public double? fertiliserConsumptionValue;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public AssessmentYear assessmentYear;
        public FfbFertiliserConsumption ffbFertiliserConsumption;
    }
}
