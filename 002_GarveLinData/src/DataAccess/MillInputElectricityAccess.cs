/*
 * Stores and loads the electricity input values of a mill assessment using SQL from MillScript. A
 * read returns either a DataTable or, through OMMapper, a list of MillInputElectricityModel, while
 * insert and delete each run as a single statement. Each call opens its own connection from
 * ConnectionString, so calls share no state.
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
    public class MillInputElectricityAccess : ConnectionAccess, IMillInputElectricityAccess
    {
		/// <summary>
		/// Fills a table with the electricity rows for one assessment; Fill opens and closes the
		/// connection on its own.
		/// </summary>
		public DataTable GetElectricityValue(int millAssessmentID)
		{
			DataTable dataTable = new DataTable();
			using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
			{
				oleDbDataAdapter.SelectCommand = new OleDbCommand();
				oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
				oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
				oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetElectricityValue;
				oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
				oleDbDataAdapter.Fill(dataTable);

				return dataTable;
			}
		}
		public void InsertElectricityValue(MillInputElectricityModel millInputElectricityModel)
		{
			using (OleDbCommand command = new OleDbCommand())
			{
				command.Connection = new OleDbConnection(ConnectionString);
				command.CommandType = CommandType.Text;
				command.CommandText = MillScript.sqlInsertElectricityValue;
				// OleDb binds these by position, so this order has to follow the placeholders in
				// sqlInsertElectricityValue.
				command.Parameters.AddWithValue("@MillAssessmentID", millInputElectricityModel.MillAssessmentID);
				command.Parameters.AddWithValue("@ID", millInputElectricityModel.ID);
				command.Parameters.AddWithValue("@Value", millInputElectricityModel.Value);
				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
			}
		}
		/// <summary>
		/// Deletes the electricity values of one assessment, with the assessment ID as the
		/// statement's only parameter.
		/// </summary>
		public void DeleteElectricityValue(int millAssessmentID)
		{
			using (OleDbCommand command = new OleDbCommand())
			{
				command.Connection = new OleDbConnection(ConnectionString);
				command.CommandType = CommandType.Text;
				command.CommandText = MillScript.sqlDeleteElectricityValue;
				command.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);

				command.Connection.Open();
				command.ExecuteNonQuery();
				command.Connection.Close();
			}
		}

        /// <summary>
        /// Same query as GetElectricityValue, but the rows are mapped into models instead of
        /// returned as a table.
        /// </summary>
        public List<MillInputElectricityModel> GetElectricityValueAsList(int millAssessmentID)
        {
            OMMapper<MillInputElectricityModel> omMapper = new OMMapper<MillInputElectricityModel>();
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
			OleDbCommand command = new OleDbCommand() { CommandType = CommandType.Text, Connection = myConnection, CommandText = MillScript.sqlGetElectricityValue };

            command.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
			command.Connection.Open();
			// CloseConnection means the connection closes when the reader is closed, not when this
			// method returns.
			OleDbDataReader MyReader = command.ExecuteReader(CommandBehavior.CloseConnection);
			 MillInputElectricityModel obj = new MillInputElectricityModel();

			return omMapper.MapObject(MyReader, obj);
        }
    }
}
