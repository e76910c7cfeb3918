/*
 * Reads and writes the EFB input rows of a mill assessment through OleDb, using SQL text kept in
 * MillScript. A read comes back either as a raw DataTable or, from the same query, as a list of
 * MillInputEFBModel filled by OMMapper. Each method builds its own command and connection from the
 * inherited ConnectionString, so calls share no connection state and can be made in any order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.DataAccess;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    public class MillInputEFBAccess:ConnectionAccess,IMillInputEFBAccess
	{
		/// <summary>
		/// Returns the EFB value rows for one assessment; when nothing matches the table is empty,
		/// not null.
		/// </summary>
		public DataTable GetEFBValue(int millAssessmentID)
		{
			DataTable dataTable = new DataTable();
			using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
			{
				oleDbDataAdapter.SelectCommand = new OleDbCommand();
				oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
				oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
				oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetEFBValue;
				// OleDb binds parameters by their position, not their name, so values must be
				// added in the order the placeholders appear in the SQL text.
				oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
				// Fill opens the closed connection itself and closes it again afterwards, so no
				// Open call is needed here.
				oleDbDataAdapter.Fill(dataTable);

				return dataTable;
			}
		}

        /// <summary>
        /// Runs the same query as GetEFBValue but hands the rows to OMMapper to build model objects
        /// instead of returning a table.
        /// </summary>
        public List<MillInputEFBModel> GetEFBValueAsList(int millAssessmentID)
        {
            OMMapper<MillInputEFBModel> omMapper = new OMMapper<MillInputEFBModel>();
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
			OleDbCommand command = new OleDbCommand() { CommandType = CommandType.Text, Connection = myConnection, CommandText = MillScript.sqlGetEFBValue };

            command.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
			command.Connection.Open();
			// CloseConnection ties the connection to the reader, so the connection closes when the
			// reader is closed.
			OleDbDataReader MyReader = command.ExecuteReader(CommandBehavior.CloseConnection);
			 MillInputEFBModel obj = new MillInputEFBModel();

			return omMapper.MapObject(MyReader,obj);
        }

        public DataTable GetEFBDescription()
        {
            DataTable dataTable = new DataTable();
            using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetEFBDescription;
                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Inserts one EFB row made from the model's assessment ID, ID and Value; the three are
        /// bound in that order.
        /// </summary>
        public void InsertEFBValue(MillInputEFBModel millInputEFBModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertEFBValue;
                command.Parameters.AddWithValue("@MillAssessmentID", millInputEFBModel.MillAssessmentID);
                command.Parameters.AddWithValue("@ID", millInputEFBModel.ID);
                command.Parameters.AddWithValue("@Value", millInputEFBModel.Value);
                // ExecuteNonQuery needs an open connection, unlike Fill, so it is opened
                // explicitly and closed after the statement.
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

	  public void DeleteEFBValue(int millAssessmentID)
		{
			using (OleDbCommand command = new OleDbCommand())
			{
				command.Connection = new OleDbConnection(ConnectionString);
				command.CommandType = CommandType.Text;
				command.CommandText = MillScript.sqlDeleteEFBValue;
				command.Parameters.AddWithValue("@MillAssessmentID",millAssessmentID);
			
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
			}
		}
	  /// <summary>
	  /// Only the description text is passed, with no row key, so which rows change is decided by
	  /// sqlUpdateDescriptionEFB alone.
	  /// </summary>
	  public void UpdateDescriptionEFB(string Description)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateDescriptionEFB;
                command.Parameters.AddWithValue("@Description", Description);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        
	}
}
