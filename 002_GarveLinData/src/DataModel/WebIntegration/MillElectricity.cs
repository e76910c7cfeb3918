/*
 * Holds one descriptionValue for an Electricity item within a MillAssessment and Mill; unlike
 * several sibling classes it has no createdBy User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillElectricity
    {
        public long? id;
        public double? descriptionValue;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public MillAssessment millAssessment;
        public Mill mill;
        public Electricity electricity;
    }
}
