/*
 * An admin profile: name, criteria and source reference text, with a nullable id, timestamps and
 * the creating User; the file also declares an empty class.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueProfileForAdmin
    {
        public Nullable<Int64> id;
        public string profileName;
        public string criteria;
        public string sourceReference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
    }

    public class DefaultValuereviouslandusecategory
    {
        
    }

}
