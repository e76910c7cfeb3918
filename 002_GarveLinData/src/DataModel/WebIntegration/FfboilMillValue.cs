/*
 * Stores one nullable ffboilMillvalue for an FfboilMill in a given AssessmentYear, linked to the
 * Mill and the User who created it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FfboilMillValue
    {
        public long? id;
        public double? ffboilMillvalue;
        public DateTime? createdDate;
        public FfboilMill ffboilMill;
        public User createdBy;
        public AssessmentYear assessmentYear;
        public Mill mill;
    }
}
