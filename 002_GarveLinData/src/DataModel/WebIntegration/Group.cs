/*
 * Describes a group by name, code, region and type, with a nullable assessmentYear number rather
 * than an AssessmentYear reference, plus creating User.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Group
    {
        public long? id;
        public string groupName;
        public string region;
        public long? assessmentYear;
        public string type;
        public string groupCode;
        public DateTime? createdDate;
        public DateTime? modifiedDateTime;
        public User createdBy;
    }
}
