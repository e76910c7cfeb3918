/*
 * Reads and writes peat default values through OLE DB, taking SQL text from DefaultValueScript and
 * building a new connection for each call from the inherited ConnectionString. Reads fill and
 * return a DataTable. Writes open the connection, run one statement and close it. Two of the
 * writes choose between a developer and an admin script from the role code "GHG01" or "GHG02".
 * InsertDefaultValuePeatUser seeds one assessment with a fixed set of four rows, which
 * UpdateDefaultValuePeatUser can later change one row at a time, picked by assessment and
 * parameter name.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess
{
    public class DefaultValuePeatAccess : ConnectionAccess, IDefaultValuePeatAccess
    {
        /// <summary>
        /// Does nothing beyond the base constructor, so the connection string comes entirely from
        /// ConnectionAccess.
        /// </summary>
        public DefaultValuePeatAccess() : base()
        { 
        }
        
        /// <summary>
        /// Takes no arguments, so the result is whatever the developer script selects, with no
        /// filter applied here.
        /// </summary>
        public DataTable GetDefaultValuePeatForDeveloper()
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForDeveloper;
                oda.Fill(dtable);
                return dtable;
            }
        }
        public DataTable GetDefaultValuePeatForAdmin()
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForAdmin;
                oda.Fill(dtable);
                return dtable;
            }
        }

        public DataTable GetDefaultValuePeatForUser()
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForUser;
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Returns the rows for one assessment. The single positional parameter is bound to the
        /// script's only placeholder.
        /// </summary>
        public DataTable GetDefaultValuePeatForComboBox(int millAssessmentId)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForComboBox;
                oda.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Filters by parameter name instead of by assessment, so matching rows from every
        /// assessment can come back together.
        /// </summary>
        public DataTable GetDefaultValuePeatForComboBoxByParameterName(string parameterName)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForComboBoxByParameterName;
                oda.SelectCommand.Parameters.AddWithValue("@parameterName",parameterName);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Runs the admin rollback script with no parameters and no role check, whichever role the
        /// caller holds.
        /// </summary>
        public void RollbackDefaultValuePeat()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlRollbackDefaultValuePeatForAdmin;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void DeleteAllDefaultValuePeat(string userRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                // "GHG01" selects the developer script and "GHG02" selects the admin script. Each
                // of them removes rows without any parameter.
                if (userRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlDeleteAllDefaultValuePeatForDeveloper;
                else if (userRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlDeleteAllDefaultValuePeatForAdmin;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
        
        public void UpdateDefaultValuePeat(DefaultValuePeatModel model, string userRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                // Uses the same role mapping as the delete above. Both scripts get the same three
                // parameters in the same order.
                if (userRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValuePeatForDeveloper;
                else if (userRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValuePeatForAdmin;

                // The order is depth, then value, then the @ID key last, so both scripts must
                // place their placeholders in that sequence.
                cmd.Parameters.AddWithValue("@DefaultDepthOfWater", model.DefaultDepthOfWater);
                cmd.Parameters.AddWithValue("@defValue", model.defValue);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void UpdateDefaultValuePeatUser(DefaultValuePeatModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlUpdateSetValuePeatUser;
                // Updates one row for an assessment, picked by assessment ID and parameter name,
                // which are bound last and in that order. With the seeded names, one call changes
                // at most the row for one answer, such as "Yes, Partial".
                cmd.Parameters.AddWithValue("@defValue", model.defValue);
                cmd.Parameters.AddWithValue("@Remarks", model.Remarks);
                cmd.Parameters.AddWithValue("@MillAssessmentId", model.MillAssessmentId);
                cmd.Parameters.AddWithValue("@parameterName", model.ParameterName);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void InsertDefaultValuePeatUser(DefaultValuePeatModel model)
        {
            // Each fixed answer name is paired with a default water depth. For example, "Yes,
            // Good" gets 60, "No" gets 100, and "Actual Measurement" gets 0.
            List<KeyValuePair<string, double>> parameterNameAndDefaultDepth = new List<KeyValuePair<string, double>>();
            parameterNameAndDefaultDepth.Add(new KeyValuePair<string, double>("Yes, Good", 60));
            parameterNameAndDefaultDepth.Add(new KeyValuePair<string, double>("Yes, Partial", 75));
            parameterNameAndDefaultDepth.Add(new KeyValuePair<string, double>("No", 100));
            parameterNameAndDefaultDepth.Add(new KeyValuePair<string, double>("Actual Measurement", 0));

            // Each pair runs as its own command on its own connection, so four separate inserts
            // reach the database. If the third one throws, the first two rows stay written and the
            // fourth is never attempted.
            foreach (KeyValuePair<string, double> keyValuePair in parameterNameAndDefaultDepth)
            {
                using (OleDbCommand cmd = new OleDbCommand())
                {
                    cmd.Connection = new OleDbConnection(ConnectionString);
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = DefaultValueScript.sqlInsertValuePeatUser;


                    // Only the name and depth change from row to row. The model's defValue,
                    // Remarks and MillAssessmentId are copied onto all four rows.
                    cmd.Parameters.AddWithValue("@ParameterName", keyValuePair.Key);
                    cmd.Parameters.AddWithValue("@DefaultDepthOfWater", keyValuePair.Value);
                    cmd.Parameters.AddWithValue("@DefValue", model.defValue);
                    cmd.Parameters.AddWithValue("@Remarks", model.Remarks);
                    cmd.Parameters.AddWithValue("@MillAssessmentId", model.MillAssessmentId);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
        }
    }
}
