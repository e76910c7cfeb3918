/*
 * A peat parameter's default value and default water depth, both nullable doubles, with a
 * reference, timestamps, a creator and a mill.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePeat
    {
        public Nullable<Int64> id;
        public string parameterName;
        public Nullable<double> defValue;
        public Nullable<double> defaultDepthOfWater;
        public string reference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public Mill mill;
    }
}
