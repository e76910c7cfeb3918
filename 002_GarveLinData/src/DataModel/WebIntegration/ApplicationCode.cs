/*
 * An application code string with a nullable id and creation and modification times.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class ApplicationCode
    {
        public Nullable<Int64> id;
        public string applicationCode;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
    }
}
