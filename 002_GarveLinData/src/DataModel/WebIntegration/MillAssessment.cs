/*
 * Tracks one Mill's assessment for an AssessmentYear: a nullable assessmentStatus, a value,
 * timestamps, and a synchronisation flag and date; many Mill classes here link to it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillAssessment
    {
        public long? id;
        public long? assessmentStatus;
        public double? value;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public DateTime? syncronizedDate;
       public bool? isSynchronized;
        public Mill mill;
        public AssessmentYear assessmentYear;
    }
}
