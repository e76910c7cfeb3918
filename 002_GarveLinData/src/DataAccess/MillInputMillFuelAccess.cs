/*
 * Reads and writes mill fuel rows for a mill assessment through OLE DB. Every SQL text comes from
 * MillScript and the connection string is inherited from ConnectionAccess. Each method builds its
 * own connection, so calls share no state beyond that string and can be made in any order. Reads
 * come back as a DataTable, a DataSet, a single DataRow or a mapped list, and each write runs one
 * non-query. New fuel ids come from the caller, and GetMaxMillFuelID is the only member here that
 * reads one from the table.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;

namespace GarveLin.Data.DataAccess
{
    public class MillInputMillFuelAccess : ConnectionAccess, IMillInputMillFuelAccess
    {
       
        #region Implementation of Task Specific Methods
        /// <summary>
        /// Returns every row the fuel-value query yields for the assessment. An assessment with no
        /// fuel rows gives an empty table, not null.
        /// </summary>
        public DataTable GetMillFuelValue(int millAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelValue;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                // Fill opens the closed connection itself and closes it again when done, which is
                // why no Open call appears here.
                dataAdapter.Fill(datatable);

                return datatable;
            }
           
        }
       /// <summary>
       /// Runs the same query as GetMillFuelValue, but hands the rows to OMMapper to build
       /// MillFuelVM objects instead of returning a table.
       /// </summary>
       public List<MillFuelVM> GetMillFuelValueAsList(int millAssessmentID)
        {
            OMMapper<MillFuelVM> ORM = new OMMapper<MillFuelVM>();
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            using (OleDbCommand command = new OleDbCommand
            {
                CommandType = CommandType.Text,
                Connection = connection,
                CommandText = MillScript.sqlGetMillFuelValue
            })
            {
                command.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                command.Connection.Open();
                // CloseConnection ties the connection's lifetime to the reader. The using blocks
                // also dispose the connection as soon as the return below completes.
                OleDbDataReader datareader = command.ExecuteReader(CommandBehavior.CloseConnection);
                MillFuelVM mille = new MillFuelVM();
                // MapObject must read everything it needs before it returns. Once control leaves
                // the using blocks the connection is disposed and the reader can no longer be
                // read.
                return ORM.MapObject(datareader, mille);
            }
        }
       

       /// <summary>
       /// Takes no parameters, so the result is the same fuel-type list for every assessment. Fill
       /// places it in the DataSet's first table.
       /// </summary>
       public DataSet GetTypeMillFuel()
        {
            DataSet dataSet = new DataSet();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelTypeValue;
                dataAdapter.Fill(dataSet);

                return dataSet;
            }
           
        }

        /// <summary>
        /// Variant of GetTypeMillFuel scoped to one assessment and one mill. Both ids are long
        /// here, while the other lookups take int.
        /// </summary>
        public DataSet GetTypeMillFuelCustom(long MillAssessmentId, long MillID)
        {
            DataSet dataSet = new DataSet();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelTypeCustomValue;
                // The order of these two values is what binds them, so it must track the
                // placeholder order in sqlGetMillFuelTypeCustomValue.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", MillAssessmentId);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.Fill(dataSet);

                return dataSet;
            }

        }

        /// <summary>
        /// Parameterless lookup of fuel descriptions, returned as a DataSet in the same way as
        /// GetTypeMillFuel.
        /// </summary>
        public DataSet GetDescriptionMillFuel()
        {
            DataSet dataSet = new DataSet();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelDescriptionValue;
                dataAdapter.Fill(dataSet);

                return dataSet;
            }

        }

        /// <summary>
        /// Returns the next free fuel id (the highest stored one plus one), or 0 when the table is
        /// empty.
        /// </summary>
        public int GetMaxMillFuelID()
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMaxMillFuelID;
                dataAdapter.Fill(datatable);
                // A NULL aggregate, as on an empty table, arrives as DBNull, whose ToString is
                // empty, so it maps to 0. Rows[0] needs the query to return at least one row, and
                // any other text must parse as an int or int.Parse throws. A query result of 41 is
                // returned as 41 unchanged, so any increment has to happen in the SQL itself.
                if (datatable.Rows[0][0].ToString() == "")
                    return 0;
                else
                    return int.Parse(datatable.Rows[0][0].ToString()); 
            }

        }

       /// <summary>
       /// Looks up one fuel row by fuel id within an assessment. Callers must handle null, which
       /// means no row matched.
       /// </summary>
       public DataRow GetMillFuelValueByMillFuelID(int MillFuelID, int millAssessmentID)
        {
            DataTable datatable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelValueByMillFuelID;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillFuelID", MillFuelID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
                dataAdapter.Fill(datatable);

                // Only the first row is returned; if the two ids match more than one row, the rest
                // are dropped.
                if (datatable.Rows.Count > 0)
                {
                    return datatable.Rows[0];
                }
                else
                {
                    return null;
                }
            }
        }

       /// <summary>
       /// Returns the calculation-sheet rows for the given ID and assessment. ID is bound first and
       /// the assessment id second, in that positional order.
       /// </summary>
       public DataTable GetMillFuelCalcSheet(int ID, int millAssessmentID)
       {
           DataTable datatable = new DataTable();

           using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
           {
               dataAdapter.SelectCommand = new OleDbCommand();
               dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
               dataAdapter.SelectCommand.CommandType = CommandType.Text;
               dataAdapter.SelectCommand.CommandText = MillScript.sqlGetMillFuelCalcSheet;
               dataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);
               dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", millAssessmentID);
               dataAdapter.Fill(datatable);

               return datatable;
           }
       }

       /// <summary>
       /// Unfiltered read using MillScript.GetMillCustomValue. Returns an empty table when the
       /// query yields no rows.
       /// </summary>
       public DataTable GetMillCustomValue()
       {
           DataTable datatable = new DataTable();

           using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
           {
               dataAdapter.SelectCommand = new OleDbCommand();
               dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
               dataAdapter.SelectCommand.CommandType = CommandType.Text;
               dataAdapter.SelectCommand.CommandText = MillScript.GetMillCustomValue;
               dataAdapter.Fill(datatable);

               return datatable;
           }
       }

       /// <summary>
       /// Same pattern as GetMillCustomValue, using the GetMillCustomValueMill statement. Neither
       /// method takes an assessment or mill id.
       /// </summary>
       public DataTable GetMillCustomValueMill()
       {
           DataTable datatable = new DataTable();

           using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
           {
               dataAdapter.SelectCommand = new OleDbCommand();
               dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
               dataAdapter.SelectCommand.CommandType = CommandType.Text;
               dataAdapter.SelectCommand.CommandText = MillScript.GetMillCustomValueMill;
               dataAdapter.Fill(datatable);

               return datatable;
           }
       }


        /// <summary>
        /// MillFuelID is supplied by the caller rather than generated, typically from
        /// GetMaxMillFuelID, so two concurrent inserts could pick the same id.
        /// </summary>
        public void InsertMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlInsertMillFuelValues;
                // All five values come straight from the model and nothing here checks them. A
                // duplicate MillFuelID is left to the database to accept or reject.
                command.Parameters.AddWithValue("@MillFuelID", millInputMillFuelModel.MillFuelID);
                command.Parameters.AddWithValue("@MillAssessmentID", millInputMillFuelModel.MillAssessmentID);
                command.Parameters.AddWithValue("@DescID", millInputMillFuelModel.DescID);
                command.Parameters.AddWithValue("@TypeID", millInputMillFuelModel.TypeID);
                command.Parameters.AddWithValue("@Values", millInputMillFuelModel.Value);
                // The connection is opened explicitly because ExecuteNonQuery, unlike Fill, needs
                // an open connection. Any failure propagates to the caller.
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Rewrites the description, type and value of the row picked by MillFuelID. The assessment
        /// id in the model is not bound.
        /// </summary>
        public void UpdateMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlUpdateMillFuelValues;
                command.Parameters.AddWithValue("@DescID", millInputMillFuelModel.DescID);
                command.Parameters.AddWithValue("@TypeID", millInputMillFuelModel.TypeID);
                command.Parameters.AddWithValue("@Values", millInputMillFuelModel.Value);
                // MillFuelID is added last, so the statement's placeholder for it must come after
                // the three new values.
                command.Parameters.AddWithValue("@MillFuelID", millInputMillFuelModel.MillFuelID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();               
            }
        }

        /// <summary>
        /// Deletes by MillFuelID alone, so the model only needs that property set.
        /// </summary>
        public void DeleteMillFuelValues(MillInputMillFuelModel millInputMillFuelModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = MillScript.sqlDeleteMillFuelValues;
                command.Parameters.AddWithValue("@MillFuelID", millInputMillFuelModel.MillFuelID);
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }
 
       #endregion

    }



}
