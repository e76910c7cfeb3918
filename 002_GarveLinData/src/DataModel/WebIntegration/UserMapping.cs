/*
 * Field-only classes that link users to accounts, mills, profiles and other users for web
 * integration. Each class holds a nullable id and timestamps. Nullable fields start as null, and
 * reference fields with no initialiser also start as null.
 */
using GarveLin.Data.DataModel.WebIntegration;
using System;

namespace GarveLin.Data.DataModel.WebIntegration
{
    public class UserMapping
    {
        public Nullable<long> id = null;
        public User user = null;
        public User createdBy = null;
        /// <summary>
        /// The AccountDetails this user mapping belongs to.
        /// </summary>
        public AccountDetails belongsToAccount = null;
        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;
    }
    public class UserMillMapping
    {
        public Nullable<long> id = null;

        public Nullable<DateTime> createdDate = null;
        /// <summary>
        /// A DateTime kept alongside createdDate, so creation date and time can be set separately.
        /// </summary>
        public Nullable<DateTime> createdTime = null;
        public Nullable<DateTime> modifiedDateTime = null;

        /// <summary>
        /// Two User links in the same record: the user being assigned and the user making the
        /// assignment.
        /// </summary>
        public User assignedTo;
        public Mill mill;
        public User assignedBy;
        public AccountDetails belongsToAccount;
    }

    public class UserMillMappingBySF
    {
        public Nullable<long> id = null;

        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDate = null;

        public Mill mill;
        public User assigedTo;
        public User createdBy;
        public AccountDetails assigenedToAccount;
        public User assignToUserByWeb;
        /// <summary>
        /// Defaults to "Y", so an instance is marked as created this way unless a caller changes
        /// it.
        /// </summary>
        public string isCreatedBySF = "Y";
        /// <summary>
        /// Starts as false, not null.
        /// </summary>
        public Nullable<bool> isMillIsAssigned = false;
    }

    /// <summary>
    /// Maps a user to a Profile.
    /// </summary>
    public class UserProfileMapping
    {
        public Nullable<long> id = null;

        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;
        public User user;
        public Profile profile;
    }
    /// <summary>
    /// Same shape as UserProfileMapping, also pointing at a Profile.
    /// </summary>
    public class UserRoleMapping
    {
        public Nullable<long> id = null;

        public Nullable<DateTime> createdDate = null;
        public Nullable<DateTime> modifiedDateTime = null;

        public User user;
        public Profile profile;
    }
}
