/*
 * Holds one descriptionValue for a Compost item within a MillAssessment, linked to the Mill and
 * creating User, with a created date.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillCompost
    {
        public long? id;
        public DateTime? createdDate;
        public double? descriptionValue;
        public MillAssessment millAssessment;
        public User createdBy;
        public Mill mill;
        public Compost compost;
    }
}
