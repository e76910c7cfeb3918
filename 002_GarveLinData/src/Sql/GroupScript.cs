/*
 * Parameterized SQL text for the T_GHG_Group table: reading the highest GroupID, selecting all
 * rows, inserting, updating by GroupID and deleting.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

namespace GarveLin.Data.Sql
{
    public class GroupScript
    {
        /// <summary>
        /// Returns one row, whose GroupID is NULL when the table is empty.
        /// </summary>
        public static readonly string sqlGetMaxGroupID = @"Select max(GroupID) as GroupID from T_GHG_Group";

        public static readonly string sqlGetGroupDetail = @"Select * from T_GHG_Group";

        public static readonly string sqlInsertGroup = @"Insert into T_GHG_Group (GroupID, GroupName, AssessmentYear, Type) values (@GroupID, @GroupName, @AssessmentYear, @Type)";

        public static readonly string sqlUpdateGroup = @"Update T_GHG_Group set GroupName=@GroupName, AssessmentYear=@AssessmentYear, Type=@Type where GroupID=@GroupID";

        /// <summary>
        /// With no WHERE clause, this removes every row in T_GHG_Group.
        /// </summary>
        public static readonly string sqlDeleteGroup = @"Delete from T_GHG_Group";
    }
}
