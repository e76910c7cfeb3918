/*
 * A custom plantation value with its reference text, linked to a mill assessment, a mill, a
 * creator and an admin plantation default entry.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValuePlantation
    {
        public Nullable<Int64> id;
        public Nullable<double> customValue;
        public string customReference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public MillAssessment millAssessment;
        public Mill mill;
        public User createdBy;
        public DefaultValuePlantationForAdmin defaultValuePlantationForAdmin;
    }
}
