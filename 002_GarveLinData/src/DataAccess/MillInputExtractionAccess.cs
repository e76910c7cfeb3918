/*
 * Reads extraction figures and the total FFB a mill processed in one assessment. The extraction
 * query takes no parameters and can be returned as a DataTable or mapped into MillExtractionVM
 * objects by OMMapper. The total is summed in SQL over the supplier list joined to crop
 * production, then converted to double, so an unreadable result becomes 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataAccess;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
	public class MillInputExtractionAccess : ConnectionAccess, IMillInputExtractionAccess
	{
		public DataTable GetExtractionValue()
		{
			DataTable dataTable = new DataTable();
			using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
			{
				oleDbDataAdapter.SelectCommand = new OleDbCommand();
				oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
				oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
				oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetExtractionValue;
				oleDbDataAdapter.Fill(dataTable);

				return dataTable;
			}
		}

        /// <summary>
        /// Runs the same query as GetExtractionValue and maps each row into a MillExtractionVM.
        /// </summary>
        public List<MillExtractionVM> GetExtractionValueAsList()
        {
            OMMapper<MillExtractionVM> omMapper = new OMMapper<MillExtractionVM>();

            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
			OleDbCommand command = new OleDbCommand() { CommandType = CommandType.Text, Connection = myConnection, CommandText = MillScript.sqlGetExtractionValue };

			command.Connection.Open();
			OleDbDataReader MyReader = command.ExecuteReader(CommandBehavior.CloseConnection);
			 MillExtractionVM obj = new MillExtractionVM();
			return omMapper.MapObject(MyReader,obj);
        }


        public double GetTotalFFBProcessed(int millId, int assessmentId) {
            DataTable dataTable = new DataTable();
            using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter()) {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = "select  sum(FFBCropProduction) as TotalFFBProcessed  from T_GHG_SupplierList sl, T_GHG_FFBCropProduction fcp where fcp.SupplierListID=sl.SupplierListID and fcp.AssessmentID=@AssessmentID and sl.MillID=@MillID";
                // AssessmentID is added before MillID because OleDb binds by position and that is
                // the order of the placeholders in the query text above.
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@AssessmentID", assessmentId);
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", millId);
                oleDbDataAdapter.Fill(dataTable);
            }

            double totalFFBProcessed = 0;
            // A SUM with no matching rows still returns one row holding NULL, and getDoubleVal
            // turns that into 0, so a mill with no suppliers in the assessment gives 0.0.
            if (dataTable.Rows.Count > 0) {
                totalFFBProcessed = dataTable.Rows[0] != null ? getDoubleVal(dataTable.Rows[0]["TotalFFBProcessed"]) : 0;
            }
            return totalFFBProcessed; 
        }

        /// <summary>
        /// Parses the value's text with double.Parse; if that fails, including for a null object or
        /// a database NULL, it returns 0.0 instead of throwing, so a stored 1234.5 gives 1234.5 and
        /// a non-numeric value gives 0.
        /// </summary>
        private double getDoubleVal(object obj) {
            try {
                return double.Parse(obj.ToString());
            } catch (Exception) {
                return 0.0; 
            }
        }
    }
}
