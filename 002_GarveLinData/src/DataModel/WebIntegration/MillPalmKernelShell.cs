/*
 * Holds a numeric descriptionValue and text descriptionInfo for a PalmKernelShell item within a
 * MillAssessment, linked to the Mill and creating User, with timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillPalmKernelShell
    {
        public long? id;
        public double? descriptionValue;
        public string descriptionInfo;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public MillAssessment millAssessment;
        public User createdBy;
        public Mill mill;
        public PalmKernelShell palmKernelShell;
    }
}
