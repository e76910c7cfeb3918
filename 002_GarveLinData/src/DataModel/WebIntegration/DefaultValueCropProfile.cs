/*
 * A default crop-profile row for one planting year: nullable root, ground cover, pile and litter
 * values, yearly biomass and CO2e, and 25-year averages, with timestamps, a creator and the admin
 * profile it refers to.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValueCropProfile
    {
        public Nullable<Int64> id;
        public Nullable<Int64> plantingYear;
        public Nullable<double> palmRoots;
        public Nullable<double> groundCover;
        public Nullable<double> frontPiles;
        public Nullable<double> palmLitter;
        public Nullable<double> biomassPerHaYear;
        public Nullable<double> cO2ePerHaYear;
        public Nullable<double> tBiomassHaYear25Avg;
        public Nullable<double> tCO2eHaYear25Avg;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public DefaultValueProfileForAdmin defaultValueProfileForAdmin;
    }
}
