/*
 * An admin default crop-profile row for one planting year, with nullable biomass parts, yearly
 * figures and 25-year averages, linked to a custom profile, a creator and an admin profile. A
 * second class in this file declares no members.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValCropProfForAdmin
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
        public CustomValueProfile customValueProfile;
        public User createdBy;
        public DefaultValueProfileForAdmin defaultValueProfileForAdmin;
    }

    public class DefaultValCropProfForAdminResultVM
    {
    }
}
