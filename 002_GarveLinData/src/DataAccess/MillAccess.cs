/*
 * Reads and writes mill data over OLE DB, taking every SQL text from MillScript and the connection
 * string from the inherited ConnectionAccess. Reads come back in two forms: DataTable or DataRow
 * results filled by an OleDbDataAdapter, or typed models built by OMMapper from a data reader.
 * Each write opens a fresh connection, runs one statement and closes it. InsertMill is the only
 * multi-step path. It takes max IDs from GroupAccess and AssessmentAccess, writes a group, then
 * nine mill assessment rows, then the mill row, and reads each new key from the database between
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Each method builds its own OleDbConnection from ConnectionString and the class declares no
    /// fields, so nothing carries over between calls and methods can be called in any order.
    /// </summary>
    public class MillAccess : ConnectionAccess,IMillAccess
    {
                 #region Read operation

        /// <summary>
        /// determine Max Mill Id
        /// </summary>
        /// <returns>Max Mill Id</returns>
        public int GetMaxMillID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                // The connection is left closed here on purpose, because the adapter manages it
                // during Fill.
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMaxMillID;
                // Fill opens the closed connection, runs the query and closes it again, so this
                // method needs no Open or Close of its own.
                dataAdapter.Fill(dataTable);

                // Expects at least one row, since Rows[0] throws on an empty result. A DBNull
                // maximum, as from an empty table, turns into "" through ToString and yields 0, so
                // with no mills yet a caller adding 1 starts at 1. Any other non-integer text
                // makes int.Parse throw.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// determine Max Mill Assessment Id
        /// </summary>
        /// <returns>Max Mill Assessment Id</returns>
        public int GetMaxMillAssessmentID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMaxMillAssessmentID;
                dataAdapter.Fill(dataTable);

                // Same rule as GetMaxMillID, with 0 for a null maximum. InsertMill adds 1 to this
                // before every mill assessment insert: with no rows the first ID is 1, and the
                // next call sees 1 and gives 2.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Returns the query's first cell read as a boolean, with no parameters bound.
        /// </summary>
        public bool IsMillExist()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlIsMillExist;
                dataAdapter.Fill(dataTable);

                // bool.Parse accepts only "True" or "False" in any case, with surrounding spaces
                // allowed. A DBNull cell becomes "" and throws FormatException, as does a numeric
                // 1 or 0, and an empty result throws at Rows[0].
                return bool.Parse(dataTable.Rows[0][0].ToString());
            }
        }
        

        /// <summary>
        /// get Mill Detail By Mill ID
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="assessmentYear"></param> 
        /// <returns>mill detail</returns>
        public DataRow GetMillDetailByID(int Id, int assessmentYear)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
               // Built the same way as the other adapter reads: a fresh command and connection per
               // call, left closed for Fill to manage.
               dataAdapter.SelectCommand = new OleDbCommand();
               dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
               dataAdapter.SelectCommand.CommandType = CommandType.Text;
               dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillDetailByID;
               // OleDb binds parameters by position, not by name. assessmentYear must stay first
               // and Id second, so the placeholders in sqlGetMillDetailByID must appear in that
               // order.
               dataAdapter.SelectCommand.Parameters.AddWithValue("@assessmentYear", assessmentYear);
               dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", Id);
                dataAdapter.Fill(dataTable);

                // Only the first row is returned, and no match gives null, so callers must check
                // the result before reading columns.
                return dataTable.Rows.Count > 0 ? dataTable.Rows[0] : null;
            }
        }

        /// <summary>
        /// get list of mills by Mill Assessment
        /// MillAssessmentID: Assessment year id + Mill id  
        /// </summary>
        /// <param name="MillAssessmentID"></param>
        /// <returns>list of Mills</returns>
        public DataTable GetMillListByAssessment(int MillAssessmentID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillListByAssessment;
                // The single MillAssessmentID value is the only filter bound here.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(dataTable);

                // The whole filled table is returned; no match gives an empty table rather than
                // null.
                return dataTable;
            }
        }

        /// <summary>
        /// get list of Mill
        /// </summary>
        /// <returns>list of Mills</returns>
        public DataTable GetMillList()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillList;
                // No parameters are bound, so the rows returned are exactly those the script
                // selects.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Get assessment status by mill Id and assessment Id
        /// </summary>
        /// <param name="millId">mill Id</param>
        /// <param name="assessmentId">assessment Id</param>
        /// <returns>assessment Status</returns>
        public MillAssessmentModel GetMillAssessment(int millId, int assessmentId)
        {
            OMMapper<MillAssessmentModel> mapper = new OMMapper<MillAssessmentModel>();

            // The connection is opened by hand because a data reader, unlike Fill, needs an open
            // connection before ExecuteReader.
            OleDbConnection conn = new OleDbConnection(ConnectionString); OleDbCommand cmd = new OleDbCommand(MillScript.sqlGetMillAssessmentId, conn);
            // Bound by position, millId first and then assessmentId; swapping these lines would
            // swap the values in the query.
            cmd.Parameters.AddWithValue("@MillID", millId);
            cmd.Parameters.AddWithValue("@AssessmentID", assessmentId);
            cmd.Connection.Open();

            // CloseConnection ties the connection to the reader, so closing the reader also closes
            // the connection.
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            List<MillAssessmentModel> list = new List<MillAssessmentModel>();

            MillAssessmentModel model = new MillAssessmentModel();

            // The list built on the line above is discarded; only the mapper's result is kept.
            list = mapper.MapObject(dr, model);

            // When no row maps, the instance handed to MapObject is returned instead of null, so
            // callers never receive null from this method.
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return model;
            }
        }

        /// <summary>
        /// select list of mill
        /// In this model, suppliers has been included in the mills
        /// </summary>
        /// <returns></returns>
        public List<MillModel> GetMillsAsList(int userId)
        {
            OMMapper<MillModel> mapper = new OMMapper<MillModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(MillScript.sqlGetAllMillList, conn);
            // userId is the only bound value; the mapped rows are whatever sqlGetAllMillList
            // returns for it.
            cmd.Parameters.AddWithValue("@userId", userId);
            cmd.Connection.Open();

            // The reader and its connection are handed to the mapper; this method does not close
            // either itself.
            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            MillModel model = new MillModel();

            // The mapper's list is returned directly and may be empty.
            return mapper.MapObject(dr, model);
        }

        /// <summary>
        /// select selected mill
        /// In this model, suppliers has been included in the mills
        /// </summary>
        /// <returns></returns>
        public MillModel GetSelectedMill(int userId)
        {
            OMMapper<MillModel> mapper = new OMMapper<MillModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(MillScript.sqlGetSelectedMill, conn);
            // As in GetMillsAsList, userId is the only bound value.
            cmd.Parameters.AddWithValue("@userId", userId);
            cmd.Connection.Open();

            OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            List<MillModel> list = new List<MillModel>();

            MillModel model = new MillModel();

            list= mapper.MapObject(dr, model);

            // Only the first mapped row counts. A miss returns a fresh MillModel rather than null,
            // and unlike GetMillAssessment, the instance given to the mapper is not the one
            // returned.
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return new MillModel();
            }
        }

        /// <summary>
        /// retreives summary of Ha and FFB production of supplier
        /// </summary>
        /// <returns> Sum of Ha and FFB by millId, year </returns>
        public DataTable GetSumHaSumFFB()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                // No mill or year value is bound, so the totals cover whatever rows sqlSumHaSumFFB
                // groups over.
                dataAdapter.SelectCommand.CommandText = MillScript.sqlSumHaSumFFB;
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// retreives summary of Ha and FFB production of supplier
        /// </summary>
        /// <returns> Sum of Ha and FFB by millAssessmentId </returns>
        public DataTable GetSumHaSumFFBByMillAssessmentAndSupplierType(long millAssessmentId, long supplierTypeId)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlSumFfbByMillAssessmentAndSupplierType;
                // The two long IDs are bound in this order, mill assessment first and supplier
                // type second, and the script's placeholders must follow the same sequence.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentId);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@supplierType", supplierTypeId);

                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// select summary value for FFB
        /// </summary>
        /// <returns></returns>
        public DataTable GetSummaryFFB(string Assocation, string SummaryID, int MillAssessmentID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetSummaryFFB;
                // Binding order is SummaryID, Association, MillAssessmentID, which differs from
                // the method's parameter order. OleDb matches by position, so the placeholders in
                // sqlGetSummaryFFB must appear in this sequence.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SummaryID", SummaryID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@Association", Assocation);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// retreives final mill accumulated emmision of GHG from summary for FFBOutputMill table
        /// </summary>
        /// <returns> Summary </returns>
        public DataTable GetSummaryFinalMill(int MillAssessmentID )
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetSummaryFinalMill;
                // One bound value; no match gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// determine Max ID Final Report
        /// </summary>
        /// <returns>Max ID Final Report</returns>
        public int GetMaxIDFinalReport()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMaxIDFinalReport;
                dataAdapter.Fill(dataTable);

                // Same null-to-zero rule as GetMaxMillID: an empty final report table gives 0, and
                // an empty result throws at Rows[0].
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// determine List Final Report
        /// </summary>
        /// <returns>List Final Report</returns>
        public DataTable GetListFinalReport(int MillID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetListFinalReport;
                // Filters by mill ID alone, not by mill assessment, so every report row the script
                // links to that mill can come back.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        public DataTable GetSummaryFFBBySupplierListID(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlSummaryFFBBySupplierListID;
                // One bound value, the supplier list ID; no match gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }

        }
        public DataTable GetFollowingYearRatedValue(int MillID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetFollowingYearRatedValue;
                // One bound value, the mill ID; the table is returned as filled.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }

        }
        #endregion

        #region Control operation

        /// <summary>
        /// insert new mill info into Mill table 
        /// </summary>
        /// <param name="millModel"></param>
        public void InsertMill(MillModel millModel)
        {
            // Created per call. The group and any missing assessment years are written through
            // these before any mill row is written.
            GroupAccess groupAccess = new GroupAccess();
            AssessmentAccess assessmentAccess = new AssessmentAccess();

            //first insert into group table
            //get new group ID > max group ID+1
            int newGroupId = groupAccess.GetMaxGroupID() + 1;

            //insert into group table
            groupAccess.InsertGroup(new GroupModel() {   GroupID = newGroupId, 
                                                         GroupName = millModel.GroupName,
                                                         AssessmentYear = millModel.AssessmentYear,
                                                         Type = "Group"});

            //insert into Assessment table 
            //make sure that there are 5 records starting from the assessment year
                //e.g. if FFB year is 2011, then data will be inserted for assessment year 2011 - 2015

            //mill attribute insert     
            millModel.GroupID = newGroupId;

            //1) mill assessment insert
            millModel.AssessmentStatus = 0;
            // Every mill assessment row written below starts with status 0 and value 0. Because
            // the caller's model is mutated, it keeps these values, along with GroupID, after the
            // call.
            millModel.Value = 0;

            //insert 5 years
            for (int i = millModel.AssessmentYear; i < millModel.AssessmentYear + 5; i++)
            {
                //check whether the assessment year exists in Assessment table
                int assessmentId = assessmentAccess.AssessmentYearExists(i);

                //insert assessment year based on user input
                if (assessmentId == 0)
                {
                    // A missing year gets max AssessmentID + 1. For example, if IDs run up to 7,
                    // the new year gets 8, and the next missing year in the same loop sees 8 and
                    // gets 9, because each insert lands before the next lookup.
                    assessmentId = assessmentAccess.GetMaxAssessmentID() + 1;

                    assessmentAccess.InsertAssessmentYear(new AssessmentModel()
                    {
                        AssessmentID = assessmentId,
                        AssessmentYear = i                        
                    });
                }

                //insert mill assessment, MillAssessmentID as primary key, the new VALUE(assessment status is defaulted to zero
                millModel.AssessmentID = assessmentId;
                // Read from the table on every pass rather than counted locally, so it depends on
                // the previous InsertMillAssessment already being written. With a maximum of 20
                // before the call, the nine rows get 21 through 29.
                millModel.MillAssessmentID = GetMaxMillAssessmentID() + 1;

                // MillID comes from the caller's model and is never generated in this method, so
                // it must be set before InsertMill is called.
                InsertMillAssessment(millModel);
                
            }

            //negative 4 years
            for (int j = millModel.AssessmentYear - 1; j > millModel.AssessmentYear - 5; j--)
            {
                //check whether the assessment year exists in Assessment table
                int assessmentId = assessmentAccess.AssessmentYearExists(j);

                //insert assessment year based on user input
                if (assessmentId == 0)
                {
                    // Same lookup-or-create step as the forward loop. This loop covers Y - 1 down
                    // to Y - 4 and stops before Y - 5, so for input year Y the two loops together
                    // span Y - 4 through Y + 4.
                    assessmentId = assessmentAccess.GetMaxAssessmentID() + 1;

                    assessmentAccess.InsertAssessmentYear(new AssessmentModel()
                    {
                        AssessmentID = assessmentId,
                        AssessmentYear = j
                    });
                }

                //insert mill assessment, MillAssessmentID as primary key, the new VALUE(assessment status is defaulted to zero
                millModel.AssessmentID = assessmentId;
                // Same max + 1 rule, continuing from the forward loop's last ID; for example,
                // after 25 the first backward row gets 26.
                millModel.MillAssessmentID = GetMaxMillAssessmentID() + 1;

                // The same model is reused for each row, so after this last pass AssessmentID and
                // MillAssessmentID on the caller's model hold the values for year Y - 4.
                InsertMillAssessment(millModel);
            }

            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                //insert mill info into Mill table 
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;

                // A dbType of 0 is replaced by 1 before the insert, and the caller's model keeps
                // the change.
                if (millModel.dbType == 0)
                {
                    //assign default database type
                    millModel.dbType = 1;
                }                

                // The column list and the values list must stay in the same order, and the
                // AddWithValue calls below must follow it too, because OleDb binds by position and
                // ignores the names.
                string sql = "Insert into " + 
                                            "T_GHG_Mill (" +
                                                            "DatabaseType, " +
                                                            "MillID, " +
                                                            "MillName, " +
                                                            "GroupID, " +
                                                            "CompanyName, " +
                                                            "PalmGHGOption, " +
                                                            "District, " +
                                                            "State, " +
                                                            "Country, " +
                                                            "CoordinateX, " +
                                                            "CoordinateY, " +
                                                            "ContactName, " +
                                                            "Email, " +
                                                            "Phone, " +
                                                            "ZENBERELMembershipNo, " +
                                                            "ZENBERELCertifiedStatus, " +
                                                            "IsMill, " +
                                                            "UpdatedUserId, " +
                                                            "LastModifiedAt" +
                                                         ") values(" +
                                                                        "@dbType, " +
                                                                        "@MillID, " +
                                                                        "@MillName, " +
                                                                        "@GroupID, " +
                                                                        "@CompanyName, " +
                                                                        "@PalmGHGOption, " +
                                                                        "@District, " +
                                                                        "@State, " +
                                                                        "@Country, " +
                                                                        "@CoordinateX, " +
                                                                        "@CoordinateY, " +
                                                                        "@ContactName, " +
                                                                        "@Email, " +
                                                                        "@Phone, " +
                                                                        "@ZENBERELMembershipNo, " +
                                                                        "@ZENBERELCertifiedStatus, " +
                                                                        "@IsMill, " +
                                                                        "@UpdatedUserId, " +
                                                                        "@LastModifiedAt)";

                command.CommandText = sql;
                command.Parameters.AddWithValue("@dbType", millModel.dbType);
                command.Parameters.AddWithValue("@MillID", millModel.MillID);
                // Null strings are replaced with "" so that no parameter carries a null value; the
                // column then stores an empty string instead.
                command.Parameters.AddWithValue("@MillName", (object)millModel.MillName ?? "");
                command.Parameters.AddWithValue("@GroupID", millModel.GroupID);
                command.Parameters.AddWithValue("@CompanyName", (object)millModel.CompanyName ?? "");
                command.Parameters.AddWithValue("@PalmGHGOption", millModel.PalmGHGOption);
                command.Parameters.AddWithValue("@District", (object)millModel.District ?? "");
                command.Parameters.AddWithValue("@State", (object)millModel.State ?? "");
                command.Parameters.AddWithValue("@Country", (object)millModel.Country ?? "");
                // The coordinates follow the same null-to-empty rule, and a non-null value is
                // passed with its own type.
                command.Parameters.AddWithValue("@CoordinateX", (object)millModel.CoordinateX ?? "");
                command.Parameters.AddWithValue("@CoordinateY", (object)millModel.CoordinateY ?? "");
                command.Parameters.AddWithValue("@ContactName", (object)millModel.ContactName ?? "");
                command.Parameters.AddWithValue("@Email", (object)millModel.Email ?? "");
                command.Parameters.AddWithValue("@Phone", (object)millModel.Phone ?? "");
                command.Parameters.AddWithValue("@ZENBERELMembershipNo", (object)millModel.ZENBERELMembershipNo ?? "");
                command.Parameters.AddWithValue("@ZENBERELCertifiedStatus", millModel.ZENBERELCertifiedStatus);
                command.Parameters.AddWithValue("@IsMill", millModel.IsMill);
                command.Parameters.AddWithValue("@UpdatedUserId", millModel.UpdatedUserId);
                // The timestamp is sent as text with a four-digit year and a 24-hour clock, so
                // 2:07:09 PM becomes 14:07:09 after the date part.
                command.Parameters.AddWithValue("@LastModifiedAt", millModel.LastModifiedAt.ToString("yyyy-MM-dd HH:mm:ss"));
                
                // The using disposes only the command, so the connection is opened and closed by
                // hand around the single statement.
                command.Connection.Open();
                // This insert runs last, on its own connection and outside any transaction shared
                // with the group and assessment inserts. If it throws, the rows written earlier
                // remain.
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Update Mill into Mill table 
        /// </summary>
        /// <param name="millModel"></param>
        public void UpdateMill(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                //Update mill info into Mill table 
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateMIll;

                // dbType is bound first whatever its value, and MillID is bound last, so the
                // placeholders in sqlUpdateMIll must follow the order of the AddWithValue calls
                // below.
                if (millModel.dbType == 1)
                {
                    //assign database type
                    command.Parameters.AddWithValue("@dbType", millModel.dbType);
                }
                else if(millModel.dbType == 2)
                {
                    //assign database type
                    command.Parameters.AddWithValue("@dbType", millModel.dbType);
                }
                else
                {
                    //assign database type
                    command.Parameters.AddWithValue("@dbType", millModel.dbType);
                }
                // Null strings become "" here, as in InsertMill, so no value is null.
                command.Parameters.AddWithValue("@MillName", (object)millModel.MillName ?? "");
                command.Parameters.AddWithValue("@CompanyName", (object)millModel.CompanyName ?? "");
                command.Parameters.AddWithValue("@PalmGHGOption", millModel.PalmGHGOption);
                command.Parameters.AddWithValue("@District", (object)millModel.District ?? "");
                command.Parameters.AddWithValue("@State", (object)millModel.State ?? "");
                command.Parameters.AddWithValue("@Country", (object)millModel.Country ?? "");
                command.Parameters.AddWithValue("@CoordinateX", (object)millModel.CoordinateX ?? "");
                command.Parameters.AddWithValue("@CoordinateY", (object)millModel.CoordinateY ?? "");
                command.Parameters.AddWithValue("@ContactName", (object)millModel.ContactName ?? "");
                command.Parameters.AddWithValue("@Email", (object)millModel.Email ?? "");
                command.Parameters.AddWithValue("@Phone", (object)millModel.Phone ?? "");
                command.Parameters.AddWithValue("@ZENBERELMembershipNo", (object)millModel.ZENBERELMembershipNo ?? "");
                command.Parameters.AddWithValue("@ZENBERELCertifiedStatus", millModel.ZENBERELCertifiedStatus);
                // GroupName is bound here, between ZENBERELCertifiedStatus and UpdatedUserId,
                // while InsertMill binds no such value. Adding or removing a value anywhere shifts
                // every later one.
                command.Parameters.AddWithValue("@GroupName", (object)millModel.GroupName ?? "");
                command.Parameters.AddWithValue("@UpdatedUserId", millModel.UpdatedUserId);
                // Same text timestamp format as InsertMill.
                command.Parameters.AddWithValue("@LastModifiedAt", millModel.LastModifiedAt.ToString("yyyy-MM-dd HH:mm:ss"));
                // MillID goes last; moving it would shift every value by one position.
                command.Parameters.AddWithValue("@MillID", millModel.MillID);
                 
                // Opened and closed by hand because the using disposes only the command.
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// reset selected mill to zero
        /// </summary>
        public void ResetSelectedMill()        
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                //Update mill info into Mill table 
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                // No argument is bound, so which rows change depends only on sqlResetSelectedMill.
                command.CommandText = MillScript.sqlResetSelectedMill;                

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// change selected mill
        /// </summary>
        /// <param name="millId">mill id of selected mill</param>
        public void ChangeSelectedMill(int millId)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                //Update mill info into Mill table 
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateSelectedMill;
                // Only the target mill ID is bound. This method does not call ResetSelectedMill,
                // so clearing an earlier selection is left to the script or the caller.
                command.Parameters.AddWithValue("@MillID", millId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// insert mill informatoin into Mill Assessment Table
        /// </summary>
        /// <param name="millModel"></param>
        public void InsertMillAssessment(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertMillAssessment;
                // All five values come straight from the model. MillAssessmentID is not generated
                // here, which is why InsertMill computes max + 1 before each call.
                command.Parameters.AddWithValue("@MillAssessmentID", millModel.MillAssessmentID);
                command.Parameters.AddWithValue("@MillID", millModel.MillID);
                command.Parameters.AddWithValue("@AssessmentID", millModel.AssessmentID);
                command.Parameters.AddWithValue("@AssessmentStatus", millModel.AssessmentStatus);
                command.Parameters.AddWithValue("@Value", millModel.Value);
                
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Update mill assessment status into Mill Assessment table 
        /// </summary>
        /// <param name="millModel"></param>
        public void UpdateMillAssessment(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateMillAssessment;                
                // Bound in the order AssessmentYear, AssessmentStatus, MillAssessmentID, and the
                // script's placeholders must follow the same sequence.
                command.Parameters.AddWithValue("@AssessmentYear", millModel.AssessmentYear);
                command.Parameters.AddWithValue("@AssessmentStatus", millModel.AssessmentStatus);
                command.Parameters.AddWithValue("@MillAssessmentID", millModel.MillAssessmentID);
                
               command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// insert mill summary into Summary Table
        /// </summary>
        /// <param name="millModel"></param>
        public void InsertSummary(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertSummaryMill;
                // Twelve values in positional order: SummaryID, Description, then three figures
                // each for own, group and outgrower (tCO2e, per ha, per FFB), then GroupSummary.
                command.Parameters.AddWithValue("@SummaryID", millModel.SummaryID);
                command.Parameters.AddWithValue("@Description", millModel.Description);
                command.Parameters.AddWithValue("@Own1", millModel.OwntCO2e);
                command.Parameters.AddWithValue("@Own2", millModel.OwntCO2eha);
                command.Parameters.AddWithValue("@Own3", millModel.OwntCO2effb);
                command.Parameters.AddWithValue("@Group1", millModel.GrouptCO2e);
                command.Parameters.AddWithValue("@Group2", millModel.GrouptCO2eha);
                command.Parameters.AddWithValue("@Group3", millModel.GrouptCO2effb);
                command.Parameters.AddWithValue("@Outgrower1", millModel.OutgrowertCO2e);
                command.Parameters.AddWithValue("@Outgrower2", millModel.OutgrowertCO2eha);
                command.Parameters.AddWithValue("@Outgrower3", millModel.OutgrowertCO2effb);
                command.Parameters.AddWithValue("@Group", millModel.GroupSummary);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }  
        }

        /// <summary>
        /// delete mill summary into Summary Table
        /// </summary>
        /// <param name="millModel"></param>
        public void DeleteSummary(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlDeleteSummaryMill;
 
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }  
        }

        /// <summary>
        /// insert mill informatoin into Assessment Year Table
        /// </summary>
        /// <param name="millModel"></param>
        public void InsertAssessmentYear(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertAssessmentYear;
                // AssessmentID comes from the caller and is not generated here; InsertMill writes
                // missing years through AssessmentAccess.InsertAssessmentYear instead of this
                // method.
                command.Parameters.AddWithValue("@AssessmentID", millModel.AssessmentID);
                command.Parameters.AddWithValue("@AssessmentYear", millModel.AssessmentYear);                

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// insert History Final Report informatoin into FinalReport Table
        /// </summary>
        /// <param name="millModel"></param>
        public void InsertHistoryFinalReport(MillModel millModel)
        {
            //use oledb command         
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertHistoryFinalReport;
                // ID is taken from the model as is; GetMaxIDFinalReport returns the current
                // maximum, or 0 when the table is empty.
                command.Parameters.AddWithValue("@ID", millModel.ID);
                command.Parameters.AddWithValue("@MillAssessmentID", millModel.MillAssessmentID);
                command.Parameters.AddWithValue("@FileName", millModel.FileName);
                // PostingDate is bound as its own value, not formatted to text the way
                // LastModifiedAt is in InsertMill and UpdateMill.
                command.Parameters.AddWithValue("@Date", millModel.PostingDate);
                command.Parameters.AddWithValue("@DBFileName", millModel.DBFileName);                 
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion

    }
}
