/*
 * Reads, inserts, updates and deletes group records through OleDb, each method building a new
 * connection from the inherited ConnectionString and running one statement from GroupScript. Reads
 * use an OleDbDataAdapter, which manages the connection itself, while writes open it, run
 * ExecuteNonQuery and close it. Parameters are bound by position, so the call order must match
 * each statement.
 */
using System;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// No fields of its own; each call is independent of the others.
    /// </summary>
    public class GroupAccess : ConnectionAccess, IGroupAccess
    {
        public int GetMaxGroupID()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = GroupScript.sqlGetMaxGroupID;
                da.Fill(tableResult);
                // A DBNull result becomes "" and returns 0; otherwise the value is parsed, e.g.
                // "9" gives 9. At least one row is required.
                return tableResult.Rows[0][0].ToString() == "" ? 0 : int.Parse(tableResult.Rows[0][0].ToString());
            }
        }

        public DataTable GetGroupDetail()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = GroupScript.sqlGetGroupDetail;
                da.Fill(tableResult);
                return tableResult;
            }
        }

        public void InsertGroup(GroupModel groupModel)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = GroupScript.sqlInsertGroup;
                cmd.Parameters.AddWithValue("@GroupID", groupModel.GroupID);
                cmd.Parameters.AddWithValue("@GroupName", groupModel.GroupName);
                cmd.Parameters.AddWithValue("@AssessmentYear", groupModel.AssessmentYear);
                // A null Type is stored as an empty string.
                if (groupModel.Type == null)
                    cmd.Parameters.AddWithValue("@Type", "");
                else
                    cmd.Parameters.AddWithValue("@Type", groupModel.Type);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void UpdateGroup(GroupModel groupModel)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = GroupScript.sqlUpdateGroup;
                cmd.Parameters.AddWithValue("@GroupName", groupModel.GroupName);
                cmd.Parameters.AddWithValue("@AssessmentYear", groupModel.AssessmentYear);
                // Same null-to-empty rule as the insert, written with the null-coalescing
                // operator.
                cmd.Parameters.AddWithValue("@Type", groupModel.Type ?? "");
                // GroupID is bound last, after the new values, to fill the final placeholder.
                cmd.Parameters.AddWithValue("@GroupID", groupModel.GroupID);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the delete statement with no parameters, so no particular group is targeted from
        /// here.
        /// </summary>
        public void DeleteGroup()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = GroupScript.sqlDeleteGroup;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
    }
}
