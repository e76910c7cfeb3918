/*
 * An admin default carbon value per previous land-use type, with a reference, tCO2Ha, tCHa and a
 * nullable double allowCustom; both flags start false, so a new instance reads false until set.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePreviousLandUseCategoryForAdmin
    {
        public Nullable<Int64> id;
        public string type;
        public string reference; // value reference source
        public Nullable<double> tCO2Ha;
        public Nullable<double> allowCustom;
        public Nullable<double> tCHa;

        public Nullable<bool> IsDelete = false;
        public Nullable<bool> isEditable = false;
    }
}
