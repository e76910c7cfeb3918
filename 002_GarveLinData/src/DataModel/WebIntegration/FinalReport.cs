/*
 * Records a report file by fileName and dBFileName with a postingDate, tied to a MillAssessment, a
 * Mill and the creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class FinalReport
    {
        public long? id;
        public string fileName;
        public DateTime? postingDate;
        public string dBFileName;
        public DateTime? createdDate;
        public DateTime? modifiedDate;
        public MillAssessment millAssessment;
        public Mill mill;
        public User createdBy;
    }
}
