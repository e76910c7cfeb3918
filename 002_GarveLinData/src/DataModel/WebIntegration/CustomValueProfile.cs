/*
 * A named profile with criteria and source reference text, nullable timestamps, and the supplier
 * list it is linked to.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CustomValueProfile
    {
        public Nullable<Int64> id;
        public string profileName;
        public string criteria;
        public string sourceReference;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public SupplierList supplierList;
    }
}
