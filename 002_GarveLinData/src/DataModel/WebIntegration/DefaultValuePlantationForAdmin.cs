/*
 * The same fields as the plantation default plus a mill link; the class stores defaultValue,
 * minDefaultValue and maxDefaultValue without relating them to one another.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePlantationForAdmin
    {
        public Nullable<Int64> id;
        public String emissionSource;
        public string uom;
        public Nullable<double> defaultValue;
        public Nullable<double> minDefaultValue;
        public Nullable<double> maxDefaultValue;
        public Nullable<Int64> allowCustomValue;
        public string reference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public Mill mill;
    }
}
