/*
 * Reads and writes assessment-year records in an Access database through OLE DB. Every method
 * builds its own command and connection from the inherited ConnectionString, so calls share no
 * open connection or other state. Reads either fill a DataTable through an adapter or, in GetAll,
 * map reader rows onto AssessmentModel objects. Writes run a single non-query. Most SQL comes from
 * AssessmentScript, and two queries are written inline.
 */
using GarveLin.Data.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Uses the connection string from ConnectionAccess. Because each call opens and closes its own
    /// connection, the methods can be called in any order.
    /// </summary>
    public class AssessmentAccess : ConnectionAccess, IAssessmentAccess
    {
        public int GetMaxAssessmentID()
        {
            // The adapter opens the closed connection for Fill and closes it again afterwards, so
            // this method never calls Open.
            DataTable dsResults = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = AssessmentScript.sqlGetMaxAssessmentID;
                d.Fill(dsResults);
                // Expects at least one row. A DBNull in the first cell turns into "" through
                // ToString, and that gives 0. Any other value is parsed, so a first cell of 12
                // returns 12.
                return ((dsResults.Rows[0][0].ToString() == "") ? 0 : int.Parse(dsResults.Rows[0][0].ToString()));
            }
        }

        /// <summary>
        /// Returns the first column of the first matching row, not a flag. If a row for year Y has
        /// 7 in its first column, the result is 7. With no matching row the result is 0, so callers
        /// treat 0 as "not found".
        /// </summary>
        public int AssessmentYearExists(int year)
        {
            DataTable dsResults = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = "select * from T_GHG_AssessmentYear where AssessmentYear=@AssessmentYear";
                // OLE DB binds parameters by position, not by name, so the order in which they are
                // added must match the placeholders in the SQL text.
                d.SelectCommand.Parameters.AddWithValue("@AssessmentYear", year);
                d.Fill(dsResults);
                return ((dsResults.Rows.Count > 0) ? int.Parse(dsResults.Rows[0][0].ToString()) : 0);
            }
        }


        /// <summary>
        /// Runs the same query as GetAssessmentYear, but turns the rows into models and sets their
        /// sync indicators.
        /// </summary>
        public List<AssessmentModel> GetAll(int millId)
        {
            OMMapper<AssessmentModel> OMMaps = new OMMapper<AssessmentModel>();
            OleDbConnection con = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand
            {
                CommandType = CommandType.Text,
                Connection = con,
                CommandText = AssessmentScript.sqlGetAssessmentYear
            };
            cmd.Parameters.AddWithValue("@MillID", millId);
            // The window runs from two years before to two years after the current year. For a
            // current year Y, upperLimit is Y+2 and lowerLimit is Y-2, added after MillID in the
            // order the script expects.
            cmd.Parameters.AddWithValue("@upperLimit", DateTime.Now.Year + 2);
            cmd.Parameters.AddWithValue("@lowerLimit", DateTime.Now.Year - 2);
            
            cmd.Connection.Open();
            // CloseConnection ties the connection's lifetime to the reader, so closing the reader
            // also closes the connection opened on the line above.
            OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            List<AssessmentModel> lstAssessment = new List<AssessmentModel>();
            
            AssessmentModel model = new AssessmentModel();
            lstAssessment = OMMaps.MapObject(reader, model);
            foreach (AssessmentModel assessmentObj in lstAssessment)
            {
                // Exactly one indicator in each pair is visible. A DataSynced of 0 shows the
                // not-synced indicator, and any other value shows the synced one.
                if (assessmentObj.DataSynced == 0)
                {
                    assessmentObj.syncedBool = System.Windows.Visibility.Hidden;
                    assessmentObj.notSyncedBool = System.Windows.Visibility.Visible;
                }
                else {
                    assessmentObj.syncedBool = System.Windows.Visibility.Visible;
                    assessmentObj.notSyncedBool = System.Windows.Visibility.Hidden;   
                }
            }
            
            return lstAssessment;
        }

        /// <summary>
        /// Returns the raw rows of the year-window query, with parameters in the same order as
        /// GetAll uses.
        /// </summary>
        public DataTable GetAssessmentYear(int millId)
        {
            DataTable dsResults = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = AssessmentScript.sqlGetAssessmentYear;
                d.SelectCommand.Parameters.AddWithValue("@MillID", millId);
                d.SelectCommand.Parameters.AddWithValue("@upperLimit", DateTime.Now.Year + 2);
                d.SelectCommand.Parameters.AddWithValue("@lowerLimit", DateTime.Now.Year - 2);
                d.Fill(dsResults);
                return dsResults;
            }
        }

        /// <summary>
        /// Returns every assessment-year row with no mill or year filter.
        /// </summary>
        public DataTable GetAllAssessmentYear()
        {

            DataTable dsResults = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = "select * from T_GHG_AssessmentYear";
                d.Fill(dsResults);
                return dsResults;

            }
        }

        public DataTable GetMillAssessmentListByMillID(int MillID)
        {
            DataTable dsResults = new DataTable();
            using (OleDbDataAdapter d = new OleDbDataAdapter())
            {
                d.SelectCommand = new OleDbCommand();
                d.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                d.SelectCommand.CommandType = CommandType.Text;
                d.SelectCommand.CommandText = AssessmentScript.sqlGetMillAssessmentListByMillID;
                d.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                d.Fill(dsResults);
                return dsResults;
            }

        }
        /// <summary>
        /// Adds AssessmentID before AssessmentYear. Because binding is positional, this order has
        /// to match the insert script.
        /// </summary>
        public void InsertAssessmentYear(AssessmentModel assessmentModel)
        {
            using (OleDbCommand newCommand = new OleDbCommand())
            {
                newCommand.Connection = new OleDbConnection(ConnectionString);
                newCommand.CommandType = CommandType.Text;
                newCommand.CommandText = AssessmentScript.sqlInsertAssessmentYear;
                newCommand.Parameters.AddWithValue("@AssessmentID", assessmentModel.AssessmentID);
                newCommand.Parameters.AddWithValue("@AssessmentYear", assessmentModel.AssessmentYear);
                newCommand.Connection.Open();
                newCommand.ExecuteNonQuery();
                ((OleDbConnection)newCommand.Connection).Close();
            }
        }

        public void UpdateAssessmentYear(AssessmentModel assessmentModel)
        {
            using (OleDbCommand newCommand = new OleDbCommand())
            {
                newCommand.Connection = new OleDbConnection(ConnectionString);
                newCommand.CommandType = CommandType.Text;
                newCommand.CommandText = AssessmentScript.sqlUpdateAssessmentYear;

                // Here the year comes before the ID, the reverse of the insert order, to match the
                // placeholder order of the update script.
                newCommand.Parameters.AddWithValue("@AssessmentYear", assessmentModel.AssessmentYear);
                newCommand.Parameters.AddWithValue("@AssessmentID", assessmentModel.AssessmentID);
                newCommand.Connection.Open();
                newCommand.ExecuteNonQuery();
                ((OleDbConnection)newCommand.Connection).Close();
            }
        }
    }
}
