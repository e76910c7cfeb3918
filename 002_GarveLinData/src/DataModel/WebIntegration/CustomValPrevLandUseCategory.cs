/*
 * A custom carbon value for a previous land-use category, in tCHa and tCO2Ha, linked to a mill, a
 * mill assessment, its creator and an admin default entry.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValPrevLandUseCategory
    {
        public Nullable<Int64> id;
        public string reference; // value reference source
        public Nullable<double> tCHa;
        public Nullable<double> tCO2Ha;
        public Nullable<DateTime> createdDate;
        public Mill mill;
        public User createdBy;
        public MillAssessment millAssessment;
        public DefaultValuePreviousLandUseCategoryForAdmin defaultValuePreviousLandUseCategoryForAdmin;

         /// <summary>
         /// Both flags start true, unlike the admin default class where they start false, so a new
         /// instance reads true until set.
         /// </summary>
         public Nullable<bool> IsDelete = true;
        public Nullable<bool> isEditable = true;
    }
}
