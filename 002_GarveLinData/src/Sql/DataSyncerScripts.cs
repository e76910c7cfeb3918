/*
 * Stores the SQL text that inserts one row into T_GHG_Group, exposed as a static field.
 */
using System;

namespace GarveLin.Data.Sql
{
    public class DataSyncerScripts
    {
        #region constructor
        public DataSyncerScripts()
        {
        }
        #endregion

        /// <summary>
        /// Type is written as the literal 'Group'. The other seven columns, GroupID included, must
        /// be bound by the caller.
        /// </summary>
        public static readonly String insertGroup = "Insert into T_GHG_Group (GroupID, GroupName, AssessmentYear, groupCode,createdDate, modifiedDateTime, CreatedUserID, Type) values (@GroupID, @GroupName, @AssessmentYear, @groupCode, @createdDate, @modifiedDateTime, @CreatedUserID, 'Group')";
    }
}
