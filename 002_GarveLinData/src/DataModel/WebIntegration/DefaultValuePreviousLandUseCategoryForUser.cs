/*
 * A user-level copy of a previous land-use default: type, reference, tCHa, tCO2Ha, allowCustom, a
 * desktop id, a creation date, a user and a mill assessment, with nullable numbers that stay null
 * until set.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class DefaultValuePreviousLandUseCategoryForUser
    {
        public Nullable<Int64> id;
        public Nullable<Int64> desktopId;
        public string type;
        public string reference; // value reference source
        public Nullable<double> tCHa;
        public Nullable<double> tCO2Ha;
        public Nullable<double> allowCustom;
        public Nullable<DateTime> createdDate;
        public User user;
        public MillAssessment millAssessment;
    }
}
