/*
 * Wraps an assessment year as a nullable long, with an id, timestamps and the creating User.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class AssessmentYear
    {
        public Nullable<Int64> id;
        public Nullable<Int64> assessmentYear;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;

    }
}
