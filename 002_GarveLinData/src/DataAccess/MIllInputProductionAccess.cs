/*
 * Reads, adds and deletes the production values of a mill assessment in an OLE DB database, taking
 * its SQL text from MillScript and its connection string from the inherited ConnectionString.
 * Every method builds and opens its own connection, so calls share no state and can come in any
 * order. GetProductionValue returns the rows as a DataTable, and GetProductionValueAsList runs the
 * same query through a reader mapped onto MillExtractionVM objects. Deletion removes either all
 * values of an assessment or one value chosen by assessment and ID.
 */
namespace GarveLin.Data.DataAccess
{
    using GarveLin.Data.DataModel;
    using GarveLin.Data.ORMMapper;
    using GarveLin.Data.Sql;
    using GarveLin.Data.VirtualModel;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    public class MIllInputProductionAccess: ConnectionAccess, IMillInputProductionAccess
    {
        /// <summary>
        /// Fill opens the closed connection, reads every row into the new table and closes it
        /// again, so no explicit Open or Close is needed here.
        /// </summary>
        public DataTable GetProductionValue(int millAssessmentID) 
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = MillScript.sqlGetProductionValue;
                // OLE DB binds parameters by position, not by name, so the order of the
                // AddWithValue calls must match the order of the placeholders in the MillScript
                // text.
                oda.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                oda.Fill(dt);
                return dt;
            }
        }

        public List<MillExtractionVM> GetProductionValueAsList(int millAssessmentID)
        {
            OMMapper<MillExtractionVM> nn = new OMMapper<MillExtractionVM>();
            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand
                        {
                            CommandType = CommandType.Text,
                            Connection = conn,
                            CommandText = MillScript.sqlGetProductionValue,
                        };
            cmd.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
            cmd.Connection.Open();
            // With CommandBehavior.CloseConnection, closing the reader also closes the connection
            // opened just above.
            OleDbDataReader r = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            MillExtractionVM mn = new MillExtractionVM();
            // The reader and an empty MillExtractionVM are handed to MapObject, whose result is
            // returned as the list.
            return nn.MapObject(r, mn);
        }
        public void InsertProductionValue(MillInputProductionModel millProductionModel) 
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(this.ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = MillScript.sqlInsertProductionValue;
                // The three values are added in the order MillAssessmentID, ID, Value, which must
                // match the placeholder order in sqlInsertProductionValue.
                cmd.Parameters.AddWithValue("@MillAssessmentID", millProductionModel.MillAssessmentID);
                cmd.Parameters.AddWithValue("@ID", millProductionModel.ID);
                cmd.Parameters.AddWithValue("@Value", millProductionModel.Value);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
        public void DeleteProductionValue(int MillAssessmentID) 
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(this.ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = MillScript.sqlDeleteProductionValue;
                cmd.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Removes only the value with this ID inside the given assessment, whereas the
        /// one-argument overload clears every value of the assessment.
        /// </summary>
        public void DeleteProductionValue(int MillAssessmentID, int id)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(this.ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = MillScript.sqlDeleteProductionValueByMillAsseementIdAndId;
                cmd.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                cmd.Parameters.AddWithValue("@ID", id);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
    }
}
