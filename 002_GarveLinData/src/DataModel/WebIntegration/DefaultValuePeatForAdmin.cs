/*
 * The admin form of the peat default: a parameter, a value and a water depth, a remark, nullable
 * dates, and links to a creator and a mill assessment.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePeatForAdmin
    {
        public Nullable<Int64> id;
        public string parameterName;
        public Nullable<double> defValue;
        public Nullable<double> defaultDepthOfWater;
        public string remark;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDate;
        public User createdBy;
        public MillAssessment millAssessment;

    }
}
