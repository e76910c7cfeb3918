/*
 * Holds a numeric descriptionValue and a text descriptionInfo for an Efb item within a
 * MillAssessment, with the Mill and creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillEfb
    {
        public long? id;
        public double? descriptionValue;
        public string descriptionInfo;
        public DateTime? createdDate;
        public MillAssessment millAssessment;
        public User createdBy;
        public Mill mill;
        public Efb efb;
    }
}
