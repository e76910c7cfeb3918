/*
 * A collection center's licence, company, group, address, coordinates and contact details, all
 * strings, with a nullable id and timestamps.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class CollectionCenter
    {
        public Nullable<Int64> id;
        public string collectionCenterName;
        public string purchaseLicense;
        public string companyName;
        public string group;
        public string streetName;
        public string district;
        public string postalCode;
        /// <summary>
        /// Coordinates are strings, so any numeric use needs parsing.
        /// </summary>
        public string coordinateX;
        public string coordidateY;
        public string telephone;
        public string fax;
        public string email;
        public Nullable<DateTime> createdDate;
        public Nullable<DateTime> modifiedDateTime;
    }
}
