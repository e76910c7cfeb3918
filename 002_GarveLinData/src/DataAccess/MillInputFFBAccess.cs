/*
 * Reads a mill assessment's FFB supply data and deletes a supplier together with its dependent
 * records. Reads run MillScript queries through OleDbDataAdapter and return a DataTable, or a
 * single DataRow for one supplier's details. The delete is a fixed sequence of fifteen statements
 * from SupplierScript and then MillScript, each keyed only by the model's SupplierListID. Each
 * statement runs on a connection that is opened and closed just for it. No transaction joins them,
 * so a failure partway through leaves the earlier deletes in place and skips the rest.
 */
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.DataAccess;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    public class MillInputFFBAccess : ConnectionAccess, IMillInputFFBAccess
    {
        /// <summary>
        /// Returns the FFB value rows for one assessment; Fill manages the connection, so none is
        /// opened here.
        /// </summary>
        public DataTable GetFFBValue(int millAssessmentId)
        {
            DataTable dataTable = new DataTable();
            using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetFFBValue;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID",millAssessmentId);
                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Runs sqlGetSupplierProductionInfor for the assessment and returns its rows unchanged;
        /// any totalling is done in that SQL, not in this method.
        /// </summary>
        public DataTable GetFFBValueTotal(int millAssessmentId)
        {
            DataTable dataTable = new DataTable();
            using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetSupplierProductionInfor;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentId);
                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Looks up one supplier's detail row by SupplierID using sqlGetDetailSupplierValue.
        /// </summary>
        public DataRow GetDetailSupplierValue(int SupplierID)
        {
            DataTable dataTable = new DataTable();
            using (OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = MillScript.sqlGetDetailSupplierValue;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierID", SupplierID);
                oleDbDataAdapter.Fill(dataTable);

                // Callers get null instead of an exception when no supplier matches, and if
                // several rows match, only the first is returned.
                return dataTable.Rows.Count > 0 ? dataTable.Rows[0] : null;
            }
        }

        
       /// <summary>
       /// Removes everything linked to one supplier list entry; SupplierListID is the only field of
       /// the model that is read, and every statement takes it as its single parameter.
       /// </summary>
       public void DeleteSupplierFFB(MillInputFFBModel millInputFFBModel)
        {
            // Oil mill values are deleted first and the oil mill rows next; collection centre,
            // fertiliser consumption and field fuel follow the same values-then-rows order below.
            OleDbCommand command1 = new OleDbCommand();
            command1.Connection = new OleDbConnection(ConnectionString);
            command1.CommandType = CommandType.Text;
            command1.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedOilMillValue;
            command1.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            // ExecuteNonQuery needs an open connection, so each command opens its own and closes
            // it right after its statement, and no connection is held from one step to the next.
            command1.Connection.Open();
            command1.ExecuteNonQuery();
            command1.Connection.Close();

            OleDbCommand command2 = new OleDbCommand();
            command2.Connection = new OleDbConnection(ConnectionString);
            command2.CommandType = CommandType.Text;
            command2.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedOilMill;
            command2.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command2.Connection.Open();
            command2.ExecuteNonQuery();
            command2.Connection.Close();

            // Collection centre values go before the collection centre rows, matching the oil mill
            // pair above.
            OleDbCommand command3 = new OleDbCommand();
            command3.Connection = new OleDbConnection(ConnectionString);
            command3.CommandType = CommandType.Text;
            command3.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedCollectionCenterValue;
            command3.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command3.Connection.Open();
            command3.ExecuteNonQuery();
            command3.Connection.Close();

            OleDbCommand command4 = new OleDbCommand();
            command4.Connection = new OleDbConnection(ConnectionString);
            command4.CommandType = CommandType.Text;
            command4.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedCollectionCenter;
            command4.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command4.Connection.Open();
            command4.ExecuteNonQuery();
            command4.Connection.Close();

            // Once the oil mill and collection centre data is cleared, the supplier's crop
            // production rows and then its planting data are deleted.
            OleDbCommand command5 = new OleDbCommand();
            command5.Connection = new OleDbConnection(ConnectionString);
            command5.CommandType = CommandType.Text;
            command5.CommandText = SupplierScript.sqlDeleteFFBCropProduction;
            command5.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command5.Connection.Open();
            command5.ExecuteNonQuery();
            command5.Connection.Close();

            OleDbCommand command6 = new OleDbCommand();
            command6.Connection = new OleDbConnection(ConnectionString);
            command6.CommandType = CommandType.Text;
            command6.CommandText = SupplierScript.sqlDeletePlantingData;
            command6.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command6.Connection.Open();
            command6.ExecuteNonQuery();
            command6.Connection.Close();

            // Fertiliser consumption values come before the fertiliser consumption rows, and field
            // fuel values before field fuel in the next pair.
            OleDbCommand command7 = new OleDbCommand();
            command7.Connection = new OleDbConnection(ConnectionString);
            command7.CommandType = CommandType.Text;
            command7.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFertiliserConsumptionValue;
            command7.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command7.Connection.Open();
            command7.ExecuteNonQuery();
            command7.Connection.Close();

            OleDbCommand command8 = new OleDbCommand();
            command8.Connection = new OleDbConnection(ConnectionString);
            command8.CommandType = CommandType.Text;
            command8.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFertiliserConsumption;
            command8.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command8.Connection.Open();
            command8.ExecuteNonQuery();
            command8.Connection.Close();

            OleDbCommand command9 = new OleDbCommand();
            command9.Connection = new OleDbConnection(ConnectionString);
            command9.CommandType = CommandType.Text;
            command9.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFieldFuelValue;
            command9.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command9.Connection.Open();
            command9.ExecuteNonQuery();
            command9.Connection.Close();

            OleDbCommand command10 = new OleDbCommand();
            command10.Connection = new OleDbConnection(ConnectionString);
            command10.CommandType = CommandType.Text;
            command10.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFieldFuel;
            command10.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command10.Connection.Open();
            command10.ExecuteNonQuery();
            command10.Connection.Close();

            // The crop sequestration profile, conservation and summary rows are removed next, in
            // that order, still matched only on SupplierListID.
            OleDbCommand command11 = new OleDbCommand();
            command11.Connection = new OleDbConnection(ConnectionString);
            command11.CommandType = CommandType.Text;
            command11.CommandText = SupplierScript.sqlDeleteCropSequestrationProfile;
            command11.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command11.Connection.Open();
            command11.ExecuteNonQuery();
            command11.Connection.Close();

            OleDbCommand command12 = new OleDbCommand();
            command12.Connection = new OleDbConnection(ConnectionString);
            command12.CommandType = CommandType.Text;
            command12.CommandText = SupplierScript.sqlDeleteConservation;
            command12.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command12.Connection.Open();
            command12.ExecuteNonQuery();
            command12.Connection.Close();

            OleDbCommand command13 = new OleDbCommand();
            command13.Connection = new OleDbConnection(ConnectionString);
            command13.CommandType = CommandType.Text;
            command13.CommandText = SupplierScript.sqlDeleteSummary;
            command13.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command13.Connection.Open();
            command13.ExecuteNonQuery();
            command13.Connection.Close();

            // The last two statements come from MillScript, not SupplierScript, and run only after
            // every SupplierScript delete above has finished.
            OleDbCommand command14 = new OleDbCommand();
            command14.Connection = new OleDbConnection(ConnectionString);
            command14.CommandType = CommandType.Text;
            command14.CommandText = MillScript.sqlDeleteSupplierFFBTableSupplierList;
            command14.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command14.Connection.Open();
            command14.ExecuteNonQuery();
            command14.Connection.Close();

            // Each step starts only after the previous ExecuteNonQuery returns, so an exception
            // from any earlier command means this final delete never runs.
            OleDbCommand command15 = new OleDbCommand();
            command15.Connection = new OleDbConnection(ConnectionString);
            command15.CommandType = CommandType.Text;
            command15.CommandText = MillScript.sqlDeleteSupplierFFBTableSupplierProductionValue;
            command15.Parameters.AddWithValue("@SupplierListID", millInputFFBModel.SupplierListID);
            command15.Connection.Open();
            command15.ExecuteNonQuery();
            command15.Connection.Close();
        }
		 
    }
}
