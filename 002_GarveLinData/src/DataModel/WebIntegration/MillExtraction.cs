/*
 * Holds one descriptionValue for an Extraction item within a MillAssessment, linked to the Mill
 * and creating User, with created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillExtraction
    {
        public long? id;
        public double? descriptionValue;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public MillAssessment millAssessment;
        public Mill mill;
        public User createdBy;
        public Extraction extraction;
    }
}
