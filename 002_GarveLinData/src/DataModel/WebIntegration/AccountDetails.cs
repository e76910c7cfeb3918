/*
 * An account record whose id and timestamps are nullable and stay null until set, linked to the
 * User who created it.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class AccountDetails
    {
        public Nullable<Int64> id;
        public string accountCode;
        public string accountName;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
        public string accountMoreInformation;
        public string accountIdOfSalesForce;
        public User createdBy;
    }
}
