/*
 * Reads and writes version records through the scripts in VersionScript, implementing
 * IVersionAccess over the inherited ConnectionString. GetMaxVersionID and GetApplicationCode take
 * their result from the first row, while GetVersionDetail returns the whole table. Each writer
 * runs one command on a new connection that is opened and closed around it.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess
{
    public class VersionAccess : ConnectionAccess, IVersionAccess
    {
        /// <summary>
        /// Returns the first cell of the first row as an int; a value that converts to an empty
        /// string, as DBNull does, gives 0. Rows[0] throws if the query returns no rows at all.
        /// </summary>
        public int GetMaxVersionID()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = VersionScript.sqlGetMaxVersionID;

                copyCommand.Fill(dt);
                return dt.Rows[0][0].ToString() == "" ? 0 : int.Parse(dt.Rows[0][0].ToString());

            }
        }

        /// <summary>
        /// Returns the filled table unchanged, leaving the column layout to the script.
        /// </summary>
        public DataTable GetVersionDetail()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = VersionScript.sqlGetVersionDetail;

                copyCommand.Fill(dt);
                return dt;

            }
        }

        /// <summary>
        /// Returns the first cell as text; like GetMaxVersionID, it needs at least one returned
        /// row.
        /// </summary>
        public string GetApplicationCode()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = VersionScript.sqlGetApplicationCode;

                copyCommand.Fill(dt);
                return dt.Rows[0][0].ToString();
            }
        }

        public void InsertVersion(VersionModel model)
        {
            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                insertCommand.Connection = new OleDbConnection(ConnectionString);
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = VersionScript.sqlInsertVersion;

                // OLE DB binds these values by position, so their order must match the placeholder
                // order in sqlInsertVersion.
                insertCommand.Parameters.AddWithValue("@VersionID", model.VersionID);
                insertCommand.Parameters.AddWithValue("@VersionName", model.VersionName);
                insertCommand.Parameters.AddWithValue("@VersionDate", model.VersionDate);
                insertCommand.Parameters.AddWithValue("@VersionNote", model.VersionNote);
                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the delete script without parameters, so which rows it removes depends entirely on
        /// the script text.
        /// </summary>
        public void DeleteVersion()
        {
            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                insertCommand.Connection = new OleDbConnection(ConnectionString);
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = VersionScript.sqlDeleteVersion;
                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }
        }
    }
}
