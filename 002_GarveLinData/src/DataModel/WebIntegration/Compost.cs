/*
 * A compost entry: a description and a uom string, with a nullable id and timestamps.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class Compost
    {
        public Nullable<Int64> id;
        public string description;
        public string uom;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
    }
}
