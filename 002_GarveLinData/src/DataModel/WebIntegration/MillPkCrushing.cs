/*
 * Holds one descriptionValue for a PkCrushing item within a MillAssessment, linked to the Mill and
 * creating User, with created and modified timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillPkCrushing
    {
        public long? id;
        public double? descriptionValue;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public MillAssessment millAssessment;
        public PkCrushing pkCrushing;
        public User createdBy;
        public Mill mill;
    }
}
