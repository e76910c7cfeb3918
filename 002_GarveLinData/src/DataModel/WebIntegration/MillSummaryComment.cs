/*
 * Stores a comment for a MillAssessment, with a commentConstants string and nullable indexId
 * beside it, plus the creating User and date.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class MillSummaryComment
    {
        public long? id;
        public string commentConstants;
        public string comment;
        public DateTime? createdDate;
        public long? indexId;
        public MillAssessment millAssessment;
        public User createdBy;
    }
}
