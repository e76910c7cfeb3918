/*
 * Reads and writes PKS values for a mill assessment over OLE DB, with SQL from MillScript and the
 * connection string inherited from ConnectionAccess. Each call creates its own command and
 * connection, and errors from any method reach the caller.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataAccess
{
    public class MillInputPKSAccess: ConnectionAccess, IMillInputPKSAccess
    {
        #region Implementation of Task Specific Methods

        /// <summary>
        /// Returns all PKS rows for the assessment, or an empty table when there are none.
        /// </summary>
        public DataTable GetPKSValue(int millAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetPKSValue;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                dataAdapter.Fill(datatable);

                return datatable;
            }
        }

        /// <summary>
        /// Unparameterized lookup of PKS descriptions, the same for every assessment.
        /// </summary>
        public DataTable GetPKSDescription()
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetPKSDescription;
                dataAdapter.Fill(datatable);

                return datatable;
            }
        }

        public void InsertPKSValue(MillInputPKSModel millInputPKSModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertPKSValue;
                // Values are bound by position, so the assessment id, ID, value and DescInfo must
                // stay in the insert's placeholder order.
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPKSModel.MillAssessmentID);
                command.Parameters.AddWithValue("@ID", millInputPKSModel.ID);
                command.Parameters.AddWithValue("@Value", millInputPKSModel.Value);
                command.Parameters.AddWithValue("@DescInfo", millInputPKSModel.DescInfo);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Removes by assessment id only, so every PKS row the statement matches for that
        /// assessment is deleted together.
        /// </summary>
        public void DeletePKSValue(MillInputPKSModel millInputPKSModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlDeletePKSValue;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputPKSModel.MillAssessmentID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Only DescInfo is bound; the model's assessment id and ID are not passed. Which rows
        /// change depends entirely on sqlUpdatePKSValue.
        /// </summary>
        public void UpdatePKSValue(MillInputPKSModel millInputPKSModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdatePKSValue;
                command.Parameters.AddWithValue("@DescInfo", millInputPKSModel.DescInfo);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion
    }
}
