/*
 * Keeps a nullable long status against a MillAssessment, with a created date but no Mill or User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillPkCrushingStatus
    {
        public long? id;
        public long? status;
        public DateTime? createdDate;
        public MillAssessment millAssessment;
    }
}
