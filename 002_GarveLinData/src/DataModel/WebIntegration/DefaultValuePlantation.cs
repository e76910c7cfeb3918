/*
 * A plantation emission source's default value with its min, max and uom, a nullable long
 * allowCustomValue, a reference, timestamps and a creator.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePlantation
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
    }
}
