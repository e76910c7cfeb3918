/*
 * Opens a connection from the inherited ConnectionString and runs a single non-query command
 * through deleteMillExtraction. The nested using blocks dispose both the connection and the
 * command, even if execution throws.
 */
using GarveLin.Data.DataModel;
using System.Data.OleDb;
using System.Data;
using GarveLin.Data.ORMMapper;

namespace GarveLin.Data.DataAccess.WebIntegration
{
    public class WIFlushService : ConnectionAccess
    {

        public void deleteMillExtraction()
        {

            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                insertCommand.Connection = connection;
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = "";
                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }
           

        }
    }
}
