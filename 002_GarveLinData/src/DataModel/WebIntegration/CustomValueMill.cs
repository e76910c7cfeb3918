/*
 * A custom mill value with its reference text, linked to a mill, an assessment, a creator, and
 * both a DefaultValuesOfMill and a DefaultValuesMillForAdmin record.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValueMill
    {
        public Nullable<Int64> id;
        public Nullable<double> customValue;
        public string customReference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public Mill mill;
        public DefaultValuesOfMill defaultValuesOfMill;
        public DefaultValuesMillForAdmin defaultValuesMillForAdmin;
        public MillAssessment millAssessment;
    }
}
