/*
 * Field-only user record for web integration. It links to Profile, State and Country. Its string
 * fields split into two groups: some default to null, and others default to "" or "N", so those
 * are never null on a new instance.
 */
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class User
    {
        public Nullable<long> id = null;
        public string paswordTxt = null;
        /// <summary>
        /// Starts as false rather than null, so a new user reads as not activated.
        /// </summary>
        public Nullable<bool> activated = false;
        /// <summary>
        /// These start as empty strings, so code reading them on a fresh instance gets "" instead
        /// of null.
        /// </summary>
        public string langKey = "";
        public string imageUrl = "";
        public string activationKey = "";
        public Profile profile;
        public State state;
        public Country country;
        public string street = "";
        public string city = "";

        public string sfGeneratedId = null;
        public string postalCode = "";

        public string userCode = null;

        public string login = null;
        public string password = null;
        public string firstName = null;
        public string lastName = null;
        public string email = null;
        public string mobileNumber = "";
        public string secondMobileNumber = "";
        /// <summary>
        /// A string flag that defaults to "N", not a bool.
        /// </summary>
        public string isDeleted = "N";
        public Nullable<DateTime> createdDate = null;
        public string lastModifiedBy = null;
        public Nullable<DateTime> lastModifiedDate = null;
        public string randomPassword;
    }
}
