/*
 * SQL text for the T_GHG_Version table: the highest VersionID, the newest row, the application
 * codes, deleting every version, and inserting one version from four named parameters.
 */
using System.Linq;

namespace GarveLin.Data.Sql
{
    public class VersionScript
    {
        public static readonly string sqlGetMaxVersionID = @"select max(VersionID) from T_GHG_Version";

        public static readonly string sqlGetVersionDetail = @"select top 1 a.*
                                                            from T_GHG_Version a
                                                            order by a.VersionID desc";

        public static readonly string sqlGetApplicationCode = @"select * from T_GHG_ApplicationCode";

        /// <summary>
        /// With no WHERE clause this removes every row, so running it before the insert leaves a
        /// single version row.
        /// </summary>
        public static readonly string sqlDeleteVersion = @"Delete from T_GHG_Version";

        public static readonly string sqlInsertVersion = @"Insert into T_GHG_Version (VersionID, VersionName, VersionDate, VersionNote) values (@VersionID, @VersionName, @VersionDate, @VersionNote)";

    }
}
