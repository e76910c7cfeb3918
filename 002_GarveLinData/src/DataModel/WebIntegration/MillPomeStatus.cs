/*
 * Keeps a nullable long status against a MillAssessment and Mill, with created and modified
 * timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillPomeStatus
    {
        public long? id;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public long? status;
        public MillAssessment millAssessment;
        public Mill mill;
    }
}
