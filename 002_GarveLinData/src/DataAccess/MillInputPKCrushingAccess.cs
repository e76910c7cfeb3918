/*
 * Reads and writes PK crushing values and a per-assessment crushing status through OLE DB. Each
 * SQL text comes from MillScript and the connection string from ConnectionAccess. Reads fill a
 * fresh DataTable, while writes open their own connection and run one non-query.
 * InsertPKCrushingValue, DeletePKCrushingValue and InsertStatusPKCrushing discard any exception,
 * but UpdateStatusPKCrushing lets errors reach the caller. Parameters are bound by position, so
 * each AddWithValue group follows its statement's placeholder order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataAccess
{
    public class MillInputPKCrushingAccess: ConnectionAccess, IMillInputPKCrushingAccess
    {
        #region Implementation of Task Specific Methods

        /// <summary>
        /// Despite the ByMillID name, the bound key is the assessment id. An assessment with no
        /// crushing rows gives an empty table.
        /// </summary>
        public DataTable GetPKCrushingValueByMillID(int millAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetPKSCrushingValueByMillID;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                dataAdapter.Fill(datatable);

                return datatable;
            }

        }

        /// <summary>
        /// An empty table means the query found no status row for that assessment.
        /// </summary>
        public DataTable CheckingMillPKCrushingStatus(int MillAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlCheckingMillPKCrushingStatus;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(datatable);

                return datatable;
            }

        }

        /// <summary>
        /// Checks by mill and assessment year rather than by assessment id. The mill id is bound
        /// first, then the year.
        /// </summary>
        public DataTable CheckingFollowingYearPKCrushing(int MillID, int AssessmentYear)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlCheckingFollowingYearPKCrushing;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@AssessmentYear", AssessmentYear);
                dataAdapter.Fill(datatable);

                return datatable;
            }            
        }

        public void InsertPKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            // Any exception below, whether from opening the connection or from running the insert,
            // is caught and discarded. The caller cannot tell a skipped insert from a successful
            // one.
            try
            {
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = new OleDbConnection(ConnectionString);
                    command.CommandType = CommandType.Text;
                    command.CommandText = MillScript.sqlInsertPKCrushingValue;
                    command.Parameters.AddWithValue("@MillAssessmentID", millInputPKCrushingModel.MillAssessmentID);
                    command.Parameters.AddWithValue("@ID", millInputPKCrushingModel.ID);
                    command.Parameters.AddWithValue("@Value", millInputPKCrushingModel.Value);
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Removes rows by assessment id only, so every crushing value the SQL matches for that
        /// assessment goes at once. Errors are swallowed, as in InsertPKCrushingValue.
        /// </summary>
        public void DeletePKCrushingValue(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            try
            {
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = new OleDbConnection(ConnectionString);
                    command.CommandType = CommandType.Text;
                    command.CommandText = MillScript.sqlDeletePKCrushingValue;
                    command.Parameters.AddWithValue("@MillAssessmentID", millInputPKCrushingModel.MillAssessmentID);
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a status row for the assessment. Any failure, including a rejected duplicate, is
        /// silently ignored.
        /// </summary>
        public void InsertStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            try
            {
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = new OleDbConnection(ConnectionString);
                    command.CommandType = CommandType.Text;
                    command.CommandText = MillScript.sqlInsertStatusPKCrushing;
                    command.Parameters.AddWithValue("@MillAssessmentID", millInputPKCrushingModel.MillAssessmentID);
                    command.Parameters.AddWithValue("@Status", millInputPKCrushingModel.Status);
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the other writers in this class there is no catch here, so connection or SQL
        /// errors propagate to the caller.
        /// </summary>
        public void UpdateStatusPKCrushing(MillInputPKCrushingModel millInputPKCrushingModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateStatusPKCrushing;
                // Status is bound before the assessment id, the reverse of InsertStatusPKCrushing;
                // each order must match its own statement.
                command.Parameters.AddWithValue("@Status", millInputPKCrushingModel.Status);
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPKCrushingModel.MillAssessmentID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion
    }
}
