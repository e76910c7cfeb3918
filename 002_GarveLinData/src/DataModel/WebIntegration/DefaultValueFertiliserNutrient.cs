/*
 * One nutrient value with its category, held as a nullable double, plus timestamps and a creator.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueFertiliserNutrient
    {
        public Nullable<Int64> id;
        public string nutrient;
        public string category;
        public Nullable<double> value;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
    }
}
