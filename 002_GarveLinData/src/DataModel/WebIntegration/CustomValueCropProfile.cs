/*
 * A custom crop-profile row for one planting year: nullable biomass parts, per-year biomass and
 * CO2e values, and 25-year averages, linked to a supplier list and a creator.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValueCropProfile
    {
        /// <summary>
        /// Every field is nullable, so a value left unset stays null rather than 0.
        /// </summary>
        public Nullable<Int64> id;
        public Nullable<Int64> plantingYear;
        public Nullable<double> palmRoots;
        public Nullable<double> groundCover;
        public Nullable<double> frontPiles;
        public Nullable<double> palmLitter;
        public Nullable<double> biomassPerHaYear;
        public Nullable<double> cO2ePerHaYear;
        public Nullable<double> tBlomassHaYear25Avg;
        public Nullable<double> tCO2eHaYear25Avg;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public User createdBy;
        public SupplierList supplierList;
    }
}
