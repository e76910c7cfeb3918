/*
 * Saves a mill's info settings as two separate updates keyed by MillID: first the rated mill
 * value, then the palm option, each on a connection opened and closed just for that statement.
 */
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataAccess;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    public class MillInputInfoAccess:ConnectionAccess,IMillInputInfoAccess
    {
		public void UpdateInfoValue(MillInputInfoModel millInputInfoModel)
		{
			OleDbCommand command1 = new OleDbCommand();
			command1.Connection = new OleDbConnection(ConnectionString);
			command1.CommandType = CommandType.Text;
			command1.CommandText = MillScript.sqlUpdateInfoAssessmentValue;
			// OleDb binds these two values in the order they are added, so RatedMill before MillID
			// has to follow the placeholder order in sqlUpdateInfoAssessmentValue.
			command1.Parameters.AddWithValue("@RatedMill", millInputInfoModel.RatedMill);
			command1.Parameters.AddWithValue("@MillID", millInputInfoModel.MillID);
			command1.Connection.Open();
			command1.ExecuteNonQuery();
			command1.Connection.Close();

			// No transaction covers the two updates, so if this one fails the rated mill change is
			// kept.
			OleDbCommand command2 = new OleDbCommand();
			command2.Connection = new OleDbConnection(ConnectionString);
			command2.CommandType = CommandType.Text;
			command2.CommandText = MillScript.sqlUpdateInfoPalmGHGOption;
			command2.Parameters.AddWithValue("@PalmOption", millInputInfoModel.PalmOption);
			command2.Parameters.AddWithValue("@MillID", millInputInfoModel.MillID);
			command2.Connection.Open();
			command2.ExecuteNonQuery();
			command2.Connection.Close();
		}     
    }
}
