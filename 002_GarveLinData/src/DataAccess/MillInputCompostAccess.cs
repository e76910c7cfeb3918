/*
 * Reads and writes compost input values for one mill assessment over OLE DB, with every statement
 * taken from MillScript. The same select, sqlGetCompostValue, feeds both a DataTable and a list of
 * MillInputCompostModel built by OMMapper from a data reader. Each insert writes one row, and the
 * delete is keyed by MillAssessmentID alone. Every call opens and closes its own connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and only code in this assembly can
    /// use it, unlike the public MillAccess.
    /// </summary>
    class MillInputCompostAccess : ConnectionAccess, IMillInputCompostAccess
    {
        /// <summary>
        /// select compost value by mill assessment
        /// </summary>
        /// <param name="millAssessmentID"></param>
        /// <returns></returns>
        public DataTable GetCompostValue(int millAssessmentID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetCompostValue;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                // Fill opens and closes the connection itself; no match gives an empty table
                // rather than null.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// select compost value by mill assessment
        /// </summary>
        /// <param name="millAssessmentID"></param>
        /// <returns></returns>
        public List<MillInputCompostModel> GetCompostValueAsList(int millAssessmentID)
        {
            OMMapper<MillInputCompostModel> mapper = new OMMapper<MillInputCompostModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand();
            cmd.CommandType = CommandType.Text;
            cmd.Connection = conn;
            cmd.CommandText = MillScript.sqlGetCompostValue;
            cmd.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
            // The reader needs an open connection, and CloseConnection closes it when the reader
            // is closed.
            cmd.Connection.Open();

            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            MillInputCompostModel model = new MillInputCompostModel();

            // Uses the same script and single parameter as GetCompostValue, so both methods see
            // the same rows.
            return mapper.MapObject(dr, model);
        }

        /// <summary>
        /// Insert compost value
        /// </summary>
        /// <param name="millInputCompostModel">mill Input Compost Model.</param>
        public void InsertCompostValue(MillInputCompostModel millInputCompostModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertCompostValue;
                // Bound by position: MillAssessmentID, then ID, then Value, matching the order of
                // the insert's placeholders.
                command.Parameters.AddWithValue("@MillAssessmentID", millInputCompostModel.MillAssessmentID);
                command.Parameters.AddWithValue("@ID", millInputCompostModel.ID);
                command.Parameters.AddWithValue("@Value", millInputCompostModel.Value);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// delete compost value by mill assessment
        /// </summary>
        /// <param name="millInputCompostModel">mill Input Compost Model.</param>
        public void DeleteCompostValue(MillInputCompostModel millInputCompostModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlDeleteCompostValue;
                // Only MillAssessmentID is bound; the model's ID and Value take no part in the
                // delete.
                command.Parameters.AddWithValue("@MillAssessmentID", millInputCompostModel.MillAssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
    }
}
