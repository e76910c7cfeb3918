/*
 * Reads and writes POME values, a per-assessment POME status and an admin description text through
 * OLE DB. SQL comes from MillScript and the connection string from ConnectionAccess, and each
 * method opens its own connection, so nothing is shared between calls. Status writes take four
 * forms: InsertStatusPOME tries an insert and falls back to UpdateStatusPOME on any exception,
 * while the two Absolute updates run their own statements directly. GetPOMEValueByMillID hides
 * read errors by returning whatever its table holds. The other methods, apart from the insert
 * fallback, let exceptions through.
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
    public class MillInputPOMEAccess : ConnectionAccess, IMillInputPOMEAccess
    {
        #region Implementation of Task Specific Methods

        public DataTable GetPOMEValueByMillID(int MillAssessmentID)
        {
            DataTable datatable = new DataTable();
            // Any failure is caught and the table is returned anyway, empty or partly filled.
            // Callers cannot tell a read error from an assessment with no POME rows.
            try
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                {
                    dataAdapter.SelectCommand = new OleDbCommand();
                    dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    dataAdapter.SelectCommand.CommandType = CommandType.Text;
                    dataAdapter.SelectCommand.CommandText = MillScript.sqlGetPOMEValueByMillID;
                    dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                    dataAdapter.Fill(datatable);

                    return datatable;
                }
            }
            catch (Exception)
            {
                return datatable;
            }

        }

        /// <summary>
        /// An empty result means the query found no status row for the assessment.
        /// </summary>
        public DataTable CheckingMillPOMEStatus(int MillAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlCheckingMillPOMEStatus;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(datatable);

                return datatable;
            }

        }

        /// <summary>
        /// Parameterless read via sqlGetDescriptionInfoForAdmin. An empty result gives an empty
        /// table.
        /// </summary>
        public DataTable GetDescriptionInfoForAdmin()
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetDescriptionInfoForAdmin;
                dataAdapter.Fill(datatable);

                return datatable;
            }

        }

        /// <summary>
        /// Looks up by mill and assessment year instead of by assessment id. The mill id is bound
        /// before the year.
        /// </summary>
        public DataTable CheckingFollowingYearPOME(int MillID, int AssessmentYear)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlCheckingFollowingYearPOME;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@AssessmentYear", AssessmentYear);
                dataAdapter.Fill(datatable);

                return datatable;
            }
        }

        /// <summary>
        /// Errors propagate to the caller. Values bind in the order assessment id, ID, value, which
        /// must match the insert's placeholders.
        /// </summary>
        public void InsertPOMEValue(MillInputPOMEModel millInputPOMEModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertPOMEValue;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                command.Parameters.AddWithValue("@ID", millInputPOMEModel.ID);
                command.Parameters.AddWithValue("@Value", millInputPOMEModel.Value);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes by assessment id alone, removing every POME value row the statement matches for
        /// that assessment.
        /// </summary>
        public void DeletePOMEValue(MillInputPOMEModel millInputPOMEModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlDeletePOMEValue;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Acts as insert-or-update: if the insert throws for any reason, whether a duplicate
        /// status row or a lost connection, the same model is passed to UpdateStatusPOME. Errors
        /// from that update then reach the caller.
        /// </summary>
        public void InsertStatusPOME(MillInputPOMEModel millInputPOMEModel)
        {
            try
            {
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = new OleDbConnection(ConnectionString);
                    command.CommandType = CommandType.Text;
                    command.CommandText = MillScript.sqlInsertStatusPOMEValue;
                    command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                    command.Parameters.AddWithValue("@Status", millInputPOMEModel.Status);
                    command.Connection.Open();
                    // The inner finally closes this connection before the outer catch runs, so the
                    // fallback update never overlaps an open insert connection.
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    finally
                    {
                        command.Connection.Close();
                    }
                }
            }
            catch (Exception)
            {
                UpdateStatusPOME(millInputPOMEModel);
            }
        }

        /// <summary>
        /// Status is bound before the assessment id here, while the Absolute variants bind the
        /// assessment id first. Each order has to match its own statement's placeholders.
        /// </summary>
        public void UpdateStatusPOME(MillInputPOMEModel millInputPOMEModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateStatusPOMEValue;
                command.Parameters.AddWithValue("@Status", millInputPOMEModel.Status);
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Binds the same two values as UpdateStatusPOME, but in the opposite order and against
        /// sqlUpdateStatusPOMEValueAbsolute. It is not part of the insert fallback.
        /// </summary>
        public void UpdateStatusPOMEAbsolute(MillInputPOMEModel millInputPOMEModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateStatusPOMEValueAbsolute;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                command.Parameters.AddWithValue("@Status", millInputPOMEModel.Status);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Identical to UpdateStatusPOMEAbsolute apart from running
        /// sqlUpdateStatusPOMEValueAbsoluteYes. The status still comes from the model rather than
        /// being fixed here.
        /// </summary>
        public void UpdateStatusPOMEAbsoluteYes(MillInputPOMEModel millInputPOMEModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateStatusPOMEValueAbsoluteYes;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPOMEModel.MillAssessmentID);
                command.Parameters.AddWithValue("@Status", millInputPOMEModel.Status);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Takes only the new description text, so which rows change is decided by
        /// sqlUpdateInfoAdmin alone. Errors propagate to the caller.
        /// </summary>
        public void UpdateInfoAdmin(string Description)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateInfoAdmin;
                command.Parameters.AddWithValue("@Description", Description);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion
    }
}
