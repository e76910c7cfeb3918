/*
 * Reads and writes FFB supplier data in an Access database through OLE DB. Each public member runs
 * one statement, or a short fixed series of them, and returns a DataTable, a list of mapped
 * models, a single number or text, or nothing. Table readers fill a DataTable through an adapter,
 * which opens and closes its connection around Fill. List readers run a reader that OMMapper maps,
 * with CommandBehavior.CloseConnection, so the connection closes when the reader does. Writers
 * open a new connection for each statement and use no transaction, so a failure partway through a
 * series leaves the earlier statements applied. Most data comes in pairs: an entity row keyed by
 * an ID (oil mill, collection centre, field fuel, fertiliser consumption) and value rows keyed by
 * that ID and an AssessmentID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.Sql;
using GarveLin.Data.VirtualModel;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Data access for FFB suppliers: supplier records, oil mills and collection centres, planting
    /// data, fertiliser, field fuel, crop sequestration, conservation and summary rows. Every call
    /// opens its own connection from ConnectionString. The Access provider binds parameters by
    /// position, so each call adds its values in the order the statement first names its markers.
    /// </summary>
    public class SupplierAccess : ConnectionAccess, ISupplierAccess
    {
        /// <summary>
        /// SupplierScript has no statement for these two members. Both follow the supplier to its
        /// own mill assessment and that assessment's year.
        /// </summary>
        private static readonly string sqlGetSupplierBySupplierId = @"select a.*, c.AssessmentID, c.AssessmentYear
                                                                    from (T_GHG_Supplier a
                                                                    left join T_GHG_MillAssessment b
                                                                    on b.MillAssessmentID = a.MillAssessmentID)
                                                                    left join T_GHG_AssessmentYear c
                                                                    on c.AssessmentID = b.AssessmentID
                                                                    where a.SupplierID = @SupplierID";
        /// <summary>
        /// Access needs the nested parentheses to join more than two tables. The inner joins drop a
        /// supplier that has no list row or no production value. The AssessmentID test keeps only
        /// values of the supplier's own mill assessment, so values stored for other assessments are
        /// left out. SUM adds every remaining row. For example, two list rows with 100 and 40.5 for
        /// that assessment give 140.5. SUM over no rows gives NULL, which GetFFBProductionValue
        /// turns into 0.
        /// </summary>
        private static readonly string sqlGetFFBProductionValue = @"select sum(d.SupplierProduction) as SupplierProduction
                                                                    from ((T_GHG_Supplier a
                                                                    inner join T_GHG_MillAssessment b
                                                                    on b.MillAssessmentID = a.MillAssessmentID)
                                                                    inner join T_GHG_SupplierList c
                                                                    on c.SupplierID = a.SupplierID)
                                                                    inner join T_GHG_SupplierProductionValue d
                                                                    on d.SupplierListID = c.SupplierListID
                                                                    where a.SupplierID = @SupplierID and d.AssessmentID = b.AssessmentID";

        #region Read operation

        /// <summary>
        /// Highest supplier ID, or 0 when the table is empty (MAX over no rows gives a null cell).
        /// </summary>
        public int GetMaxSupplierID()
        {
            // The adapter creates the column from the statement, so the result is one cell read
            // back as text below.
            DataTable dataTable = new DataTable();

            // Fill opens a closed connection itself and closes it again when it is done, so this
            // member never calls Open or Close.
            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxSupplierID;
                dataAdapter.Fill(dataTable);

                // Rows[0] is read without checking the count, so the statement must return one
                // row; an aggregate with no grouping does so even over an empty table. A null cell
                // becomes "" through DBNull.ToString. Example: IDs 4, 9 and 12 give "12", so the
                // result is 12; an empty table gives "", so the result is 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Highest supplier list ID, or 0 when the table is empty.
        /// </summary>
        public int GetMaxSupplierListID()
        {
            // Same pattern as GetMaxSupplierID, run on the supplier list table instead of the
            // supplier table.
            DataTable dataTable = new DataTable();

            // The adapter opens and closes the connection around Fill, so the cell can be read
            // after the connection has closed.
            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxSupplierListID;
                dataAdapter.Fill(dataTable);

                // A null maximum gives "" and so 0. Example: list IDs 1 to 30 give 30. Nothing
                // here reserves the ID, so two writers that read the same maximum would both use
                // the same next number.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Suppliers of one mill assessment, with the certified status as Yes/No text.
        /// </summary>
        public DataTable GetListSupplier(int MillAssessmentID)
        {
            // When the mill assessment has no suppliers, the table still has the statement's
            // columns but no rows. It is never null, so callers can bind it to a grid directly.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetListSupplier;
                // This is the only marker, so its name is not checked; only its position counts.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Supplier name, crop production, FFB supplied and the supplied share in percent for every
        /// supplier of one mill assessment (mill summary table 6).
        /// </summary>
        public DataTable GetSupplierMainDataByMillAssessment(int MillAssessmentID)
        {
            // The share in percent is worked out by the statement, not here. This member only
            // passes the mill assessment ID and returns the filled table as it is.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetSupplierProductionValues;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                // An assessment with no suppliers gives a table with columns and no rows, so a
                // summary built from it has nothing to total.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Suppliers of one mill assessment with their list row and production value, as grid rows.
        /// </summary>
        public List<SupplierGrid> GetListSupplierAsList(int MillAssessmentID)
        {
            // The mapper creates one SupplierGrid for each reader row; the texts below are then
            // added to every mapped row.
            OMMapper<SupplierGrid> mapper = new OMMapper<SupplierGrid>();

            // The connection is not in a using block. The reader's CloseConnection behaviour is
            // what closes it once the mapping ends.
            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetSuppliers, conn);
            cmd.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
            // The connection must be open before ExecuteReader, which a reader needs and an
            // adapter does not.
            cmd.Connection.Open();

            SupplierGrid model = new SupplierGrid();
            List<SupplierGrid> suppliers;

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // The list is fully built inside the using block, so the reader and connection are
                // closed before the loop below runs.
                suppliers = mapper.MapObject(dr, model);
            }

            // The display texts of the codes, as sqlGetDetailSupplierForFFBSupplierDraftReport and
            // sqlGetListSupplier give them.
            foreach (SupplierGrid supplier in suppliers)
            {
                // Codes 1, 2 and 3 give Own, Group and Outgrower; any other code, 0 included,
                // gives an empty text rather than an error.
                supplier.TypeTxt = supplier.Type == 1 ? "Own" : supplier.Type == 2 ? "Group" : supplier.Type == 3 ? "Outgrower" : "";
                // Only 1 counts as certified; 0 and any other value show as No.
                supplier.ZENBERELCertifiedStatusTxt = supplier.ZENBERELCertifiedStatus == 1 ? "Yes" : "No";
            }
            // The list follows the statement's row order; an assessment with no suppliers gives an
            // empty list.
            return suppliers;
        }

        /// <summary>
        /// The supplier row with the AssessmentID and AssessmentYear of its mill assessment.
        /// </summary>
        public DataTable GetSupplierBySupplierId(int SupplierID)
        {
            // The left joins keep a supplier whose mill assessment row or year row is missing.
            // AssessmentID and AssessmentYear then come back as DBNull instead of the supplier
            // being left out.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = sqlGetSupplierBySupplierId;
                // One marker, so position and name agree. An unknown supplier ID gives a table
                // with no rows.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierID", SupplierID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// FFB supplied to the mill by the supplier in the year of its own mill assessment, or 0 when
        /// there is no production value.
        /// </summary>
        public double GetFFBProductionValue(int supplierId)
        {
            // The statement sums, so a supplier with several list rows in the same assessment gets
            // their total rather than one row per list.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = sqlGetFFBProductionValue;
                // The ID is bound once; the statement names @SupplierID only in its WHERE clause.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierID", supplierId);
                dataAdapter.Fill(dataTable);

                // SUM always returns one row, so Rows[0] exists. NULL becomes "" and then 0.
                // ToString and double.Parse both use the current culture, so the decimal separator
                // survives the round trip. Example: a sum cell of 140.5 returns 140.5.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : double.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Supplier details with list and production columns, looked up within the assessments of one
        /// mill.
        /// </summary>
        public DataTable GetDataSupplierByID(int SupplierID, int MillID)
        {
            // The same statement serves GetDataSupplierByIDAsObject, so a column change there
            // affects both the table and the mapped model.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetDataSupplierByID;
                // The supplier ID is bound before the mill ID, which is the order
                // sqlGetDataSupplierByID must name them in.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierID", SupplierID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// First row of GetDataSupplierByID as a model; an empty model when nothing matches.
        /// </summary>
        public SupplierModel GetDataSupplierByIDAsObject(int supplierId, int millId)
        {
            // Runs the statement behind GetDataSupplierByID through a reader and maps the rows
            // into SupplierModel.
            OMMapper<SupplierModel> mapper = new OMMapper<SupplierModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetDataSupplierByID, conn);
            // Same order as in GetDataSupplierByID: supplier first, mill second.
            cmd.Parameters.AddWithValue("@SupplierID", supplierId);
            cmd.Parameters.AddWithValue("@MillID", millId);
            cmd.Connection.Open();

            // If nothing matches, this new instance is what the caller gets, with every property
            // at its default.
            SupplierModel model = new SupplierModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                List<SupplierModel> list = mapper.MapObject(dr, model);

                // When several rows match, only the first is kept and the rest are ignored.
                return list.Count > 0 ? list[0] : model;
            }
        }

        /// <summary>
        /// Fills a table from sqlGetDetailSupplierForFFBSupplierDraftReport for one supplier list.
        /// An unknown ID gives an empty table, never null.
        /// </summary>
        public DataTable GetDetailSupplierForFFBSupplierDraftReport(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetDetailSupplierForFFBSupplierDraftReport;
                // The key is a supplier list ID, not a supplier ID, matching the parameter name.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The statement filters on SupplierListID, so the value given is a supplier list ID.
        /// </summary>
        public DataTable GetSupplierListBySupplierID(int SupplierID)
        {
            // Same adapter pattern as the other table readers: a new connection, opened and closed
            // by Fill.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetSupplierListBySupplierID;
                // The marker keeps the name @SupplierID but binds by position, so the supplier
                // list ID passed in fills the statement's SupplierListID test.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierID", SupplierID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Every assessment's crop production row of one supplier list.
        /// </summary>
        public DataTable GetCropproductionBySupplierList(int SupplierListID)
        {
            // The rows come from sqlReadFFBCropProduction. GetFFBCropProduction reads
            // sqlGetFFBCropProduction with the same key, so the two can return different columns.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlReadFFBCropProduction;
                // A supplier list with no crop production rows gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Fills a table from sqlGetOutgrowerSupplierDetail for one supplier list in one
        /// assessment.
        /// </summary>
        public DataTable GetOutgrowerSupplierDetail(int SupplierListID, int AssesmentId)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetOutgrowerSupplierDetail;
                // Both markers appear more than once; each distinct marker takes one value, SupplierListID
                // first.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The assessment value is bound second. Reordering these two lines swaps the
                // values in the statement without any error, because both are integers.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@AssessmentID", AssesmentId);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Highest FFB oil mill ID, or 0 when no oil mill exists, read the same way as
        /// GetMaxSupplierID.
        /// </summary>
        public int GetMaxFFBOilMillID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                // The oil mill table holds rows of every supplier list, so the maximum covers all
                // lists.
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFFBOilMillID;
                dataAdapter.Fill(dataTable);

                // Example: oil mills 2 and 5 give 5; no rows give a null cell, so "" and then 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Highest collection centre ID, or 0 when there is none. InsertFFBCollectionCenter takes
        /// its ID from its caller, and this value can serve as the base for the next one.
        /// </summary>
        public int GetMaxFFBCollectionCenterID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFFBCollectionCenterID;
                dataAdapter.Fill(dataTable);

                // A null maximum reads as "" and so as 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Oil mills of one supplier list as a table. The same statement feeds
        /// GetFFBOilMillListAsList.
        /// </summary>
        public DataTable GetFFBOilMillList(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFFBOilMillList;
                // A list with no oil mills gives an empty table with the statement's columns.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Runs the same statement as GetFFBOilMillList but maps each row into an
        /// FFBSupplierOilMillModel.
        /// </summary>
        public List<FFBSupplierOilMillModel> GetFFBOilMillListAsList(int SupplierListID)
        {
            OMMapper<FFBSupplierOilMillModel> mapper = new OMMapper<FFBSupplierOilMillModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFFBOilMillList, conn);
            cmd.Parameters.AddWithValue("@SupplierListID", SupplierListID);
            // The connection is opened here and closed by the reader's CloseConnection behaviour
            // once the using block ends.
            cmd.Connection.Open();

            FFBSupplierOilMillModel model = new FFBSupplierOilMillModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // Returning inside the using still disposes the reader, and with it closes the
                // connection, before control reaches the caller.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// One oil mill by its own ID; an unknown ID gives an empty table.
        /// </summary>
        public DataTable GetFFBOilMillDetail(int FFBOilMillID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFFBOilMillDetail;
                // This is the only marker, so it binds by position as the first parameter.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@FFBOilMillID", FFBOilMillID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// An empty model when the oil mill does not exist.
        /// </summary>
        public FFBSupplierOilMillModel GetFFBOilMillDetailAsObj(int FFBOilMillID)
        {
            // Reads the same statement as GetFFBOilMillDetail and keeps only the first mapped row.
            OMMapper<FFBSupplierOilMillModel> mapper = new OMMapper<FFBSupplierOilMillModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFFBOilMillDetail, conn);
            cmd.Parameters.AddWithValue("@FFBOilMillID", FFBOilMillID);
            // The reader needs the connection open; CloseConnection closes it when the reader is
            // disposed.
            cmd.Connection.Open();

            // This new instance is returned unchanged when no row exists, so callers see default
            // IDs and texts instead of null.
            FFBSupplierOilMillModel model = new FFBSupplierOilMillModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                List<FFBSupplierOilMillModel> list = mapper.MapObject(dr, model);

                // The oil mill ID should match at most one row; if more come back, only the first
                // is used.
                return list.Count > 0 ? list[0] : model;
            }
        }

        /// <summary>
        /// Collection centres of one supplier list as a table, from the statement
        /// GetFFBCollectionCenterListAsList also uses.
        /// </summary>
        public DataTable GetFFBCollectionCenterList(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFFBCollectionCenterList;
                // A list without collection centres gives an empty table rather than an error.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Maps each collection centre row of the list into an FFBSupplierCollectionCenterModel.
        /// </summary>
        public List<FFBSupplierCollectionCenterModel> GetFFBCollectionCenterListAsList(int SupplierListID)
        {
            OMMapper<FFBSupplierCollectionCenterModel> mapper = new OMMapper<FFBSupplierCollectionCenterModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFFBCollectionCenterList, conn);
            cmd.Parameters.AddWithValue("@SupplierListID", SupplierListID);
            // Opened here and closed when the reader is disposed, because of CloseConnection.
            cmd.Connection.Open();

            FFBSupplierCollectionCenterModel model = new FFBSupplierCollectionCenterModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // The mapper's list is returned as it is, in the order the statement gives.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// One collection centre by its own ID, as a table.
        /// </summary>
        public DataTable GetFFBCollectionCenterDetail(int FFBCollectionCenterID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFFBCollectionCenterDetail;
                // An unknown ID gives a table with no rows.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@FFBCollectionCenterID", FFBCollectionCenterID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// An empty model when the collection centre has no row.
        /// </summary>
        public FFBSupplierCollectionCenterModel GetFFBCollectionCenterDetailAsObj(int FFBCollectionCenterID)
        {
            // Maps the detail row of one collection centre into a model.
            OMMapper<FFBSupplierCollectionCenterModel> mapper = new OMMapper<FFBSupplierCollectionCenterModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFFBCollectionCenterDetail, conn);
            cmd.Parameters.AddWithValue("@FFBCollectionCenterID", FFBCollectionCenterID);
            // The connection must be open before ExecuteReader; the reader's CloseConnection
            // closes it.
            cmd.Connection.Open();

            // The default model returned when the ID has no row.
            FFBSupplierCollectionCenterModel model = new FFBSupplierCollectionCenterModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                List<FFBSupplierCollectionCenterModel> list = mapper.MapObject(dr, model);

                // The first mapped row, or the default model above when the list is empty.
                return list.Count > 0 ? list[0] : model;
            }
        }

        /// <summary>
        /// Crop production rows of one supplier list from sqlGetFFBCropProduction, a different
        /// statement from the one GetCropproductionBySupplierList runs.
        /// </summary>
        public DataTable GetFFBCropProduction(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFFBCropProduction;
                // Unknown or empty supplier lists give a table with no rows.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Planting data rows of one supplier list from sqlGetPlantingData. GetPlantingDataList
        /// takes an assessment year as well.
        /// </summary>
        public DataTable GetPlantingDataBySupplierList(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPlantingData;
                // This is the only parameter; an empty list gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Every conservation type, with no filter, so no parameter is added.
        /// </summary>
        public DataTable GetConservationTypeList()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetConservationTypeList;
                // Fill opens and closes the connection; an empty type table gives a table with
                // columns and no rows.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Conservation types matching a type name. A name that matches nothing gives an empty
        /// table.
        /// </summary>
        public DataTable GetConservationTypeByTypeName(string TypeName)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetConservationTypeByTypeName;
                // The name binds as text, because AddWithValue infers the OLE DB type from the
                // .NET string. A null name would give the parameter no value.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@TypeName", TypeName);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The ID comes in as text and is bound as a text parameter, because AddWithValue infers
        /// the type from the .NET string, not from the column.
        /// </summary>
        public DataTable GetConservationTypeByTypeID(string TypeID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetConservationTypeByTypeID;
                // A text ID that matches no type gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@TypeID", TypeID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Highest planting data ID across every supplier list, or 0 when the table is empty.
        /// </summary>
        public int GetMaxPlantingDataID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxPlantingDataID;
                dataAdapter.Fill(dataTable);

                // Example: planting rows 7, 8 and 15 give 15; no rows give 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Planting data of one supplier list; the assessment year lets the statement derive each
        /// field's age.
        /// </summary>
        public DataTable GetPlantingDataList(int SupplierListID, int assessmentYear)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPlantingDataList;
                // The year is named first (in the Age column), so it is added before the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@AssessmentYear", assessmentYear);
                // The list ID binds second. Both values are integers, so a swapped order gives
                // wrong results rather than an error.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Total planted area of one supplier list; 0 when it has no planting rows.
        /// </summary>
        public double GetPlantedArea(int SupplierListID)
        {
            // The statement sums the area, so one row comes back even when the list has no
            // planting data.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPlantedArea;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The list ID is the only marker.
                dataAdapter.Fill(dataTable);

                // Example: fields of 120.5 and 80 ha give 200.5. A NULL sum gives "" and so 0,
                // which callers cannot tell apart from a real area of 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : double.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Highest fertiliser source ID. InsertFertiliserSource lets the table number the new row,
        /// so this is how its new ID is read back.
        /// </summary>
        public int GetMaxFertiliserSourceID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFertiliserSourceID;
                dataAdapter.Fill(dataTable);

                // A null maximum gives 0. The number read here is the newest row only if no other
                // row was inserted since.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// The statement also names @SupplierListId, for which this member has no value.
        /// </summary>
        public DataTable GetFertiliserSource(int MillID)
        {
            // Only the mill ID is bound, so the statement's first marker gets the mill ID.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserSource;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                // Fill opens and closes the connection; no matching sources give an empty table.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Maps the same statement as GetFertiliserSource into models, this time with a value for
        /// the supplier list marker too.
        /// </summary>
        public List<FFBSupplierFertiliserSourceModel> GetFertiliserSourceAsList(int MillID, int supplierListId)
        {
            OMMapper<FFBSupplierFertiliserSourceModel> mapper = new OMMapper<FFBSupplierFertiliserSourceModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFertiliserSource, conn);
            cmd.Parameters.AddWithValue("@MillID", MillID);
            // The mill ID binds first and the supplier list ID second, the order the statement
            // must name them in.
            cmd.Parameters.AddWithValue("@SupplierListId", supplierListId);
            // Opened for the reader; CloseConnection closes it when the reader is disposed.
            cmd.Connection.Open();

            FFBSupplierFertiliserSourceModel model = new FFBSupplierFertiliserSourceModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // Every matching source comes back as a model, in statement order.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// Rows of one fertiliser source by its ID.
        /// </summary>
        public DataTable GetFertiliserSourceID(int sourceID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserSourceID;
                // An ID with no source gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@sourceID", sourceID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Highest fertiliser consumption ID, or 0 when there are no consumptions.
        /// InsertFertiliserConsumption takes its ID from the caller.
        /// </summary>
        public int GetMaxFertiliserConsumptionID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFertiliserConsumptionID;
                dataAdapter.Fill(dataTable);

                // A null maximum gives "" and so 0; otherwise the text is parsed as an integer.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Consumptions of one supplier list in one fertiliser group.
        /// </summary>
        public DataTable GetFertiliserConsumption(int SupplierListID, int FertiliserGroupID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserConsumption;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The supplier list is bound first and the group second; both are integers, so the
                // order must match the statement.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@FertiliserGroupID", FertiliserGroupID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The same statement and parameters as GetFertiliserConsumption, mapped into models.
        /// </summary>
        public List<FFBSupplierFertiliserConsumptionModel> GetFertiliserConsumptionAsList(int SupplierListID, int FertiliserGroupID)
        {
            OMMapper<FFBSupplierFertiliserConsumptionModel> mapper = new OMMapper<FFBSupplierFertiliserConsumptionModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFertiliserConsumption, conn);
            cmd.Parameters.AddWithValue("@SupplierListID", SupplierListID);
            // The same order as GetFertiliserConsumption: list, then group.
            cmd.Parameters.AddWithValue("@FertiliserGroupID", FertiliserGroupID);
            cmd.Connection.Open();

            FFBSupplierFertiliserConsumptionModel model = new FFBSupplierFertiliserConsumptionModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // The list is returned as the mapper built it.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// Number of consumption rows that still refer to the source; 0 means it can be deleted.
        /// </summary>
        public int GetFertiliserConsumptions(int fertiliserSourceID)
        {
            // The result is a count of returned rows, not a value read from a cell.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserConsumptions;
                // A source with no consumptions gives a table with no rows, and so 0.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@fertiliserSourceID", fertiliserSourceID);
                dataAdapter.Fill(dataTable);

                // Example: three consumption rows under the source give 3, so a delete of that
                // source should wait.
                return dataTable.Rows.Count;
            }
        }

        /// <summary>
        /// Highest field fuel ID, or 0 when there are none.
        /// </summary>
        public int GetMaxFieldFuelID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFieldFuelID;
                dataAdapter.Fill(dataTable);

                // Example: IDs 10 and 11 give 11; an empty table gives 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Field fuel rows of one supplier list as a table.
        /// </summary>
        public DataTable GetFieldFuel(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFieldFuel;
                // A list with no fuel rows gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The same statement as GetFieldFuel, mapped into FFBSupplierFieldFuelModel rows.
        /// </summary>
        public List<FFBSupplierFieldFuelModel> GetFieldFuelAsList(int SupplierListID)
        {
            OMMapper<FFBSupplierFieldFuelModel> mapper = new OMMapper<FFBSupplierFieldFuelModel>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetFieldFuel, conn);
            cmd.Parameters.AddWithValue("@SupplierListID", SupplierListID);
            // Opened for ExecuteReader and closed through CloseConnection.
            cmd.Connection.Open();

            FFBSupplierFieldFuelModel model = new FFBSupplierFieldFuelModel();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // The mapper's list goes back as it is; an empty list means the supplier list has
                // no field fuel.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// Peat management rows of one supplier list.
        /// </summary>
        public DataTable GetPeatManagementList(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPeatManagementList;
                // The only marker is the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Highest crop sequestration ID, or 0 when there are no profile rows.
        /// </summary>
        public int GetMaxCropSequestrationID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxCropSequestrationID;
                dataAdapter.Fill(dataTable);

                // A null maximum gives "" and so 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// The profile ID of the supplier list as text; "" when none is chosen, which callers test
        /// for.
        /// </summary>
        public string GetSequestrationProfile(int SupplierListID)
        {
            // Reads the profile chosen for one supplier list.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetSequestrationProfile;
                // One marker; an unknown list gives no rows.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                // Both an empty result and a DBNull cell become "", so callers cannot tell no row
                // from a row without a profile. Only the first cell of the first row is read.
                return dataTable.Rows.Count > 0 ? dataTable.Rows[0][0].ToString() : "";
            }
        }

        /// <summary>
        /// Crop sequestration rows of one supplier list for a profile, from a starting year, with
        /// the mill's option read in as well.
        /// </summary>
        public DataTable GetCropSequestrationList(int SupplierListID, int StartingYear, int ProfileID, int MillID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetCropSequestrationList;
                // Markers in order of first appearance: @MillID (palmGHGOption column), @StartingYear,
                // @SupplierListID, @ProfileID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@StartingYear", StartingYear);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                // Four integers bound by position. A wrong order runs without error and gives
                // wrong rows.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Maps the crop sequestration rows into CropSequestrationGridVM objects for the grid.
        /// </summary>
        public List<CropSequestrationGridVM> GetCropSequestrationListAsList(int SupplierListID, int StartingYear, int ProfileID, int MillID)
        {
            OMMapper<CropSequestrationGridVM> mapper = new OMMapper<CropSequestrationGridVM>();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand(SupplierScript.sqlGetCropSequestrationList, conn);
            // Same marker order as GetCropSequestrationList.
            cmd.Parameters.AddWithValue("@MillID", MillID);
            cmd.Parameters.AddWithValue("@StartingYear", StartingYear);
            cmd.Parameters.AddWithValue("@SupplierListID", SupplierListID);
            cmd.Parameters.AddWithValue("@ProfileID", ProfileID);
            // Opened for the reader and closed when it is disposed.
            cmd.Connection.Open();

            CropSequestrationGridVM model = new CropSequestrationGridVM();

            // CloseConnection closes the connection together with the reader once it is mapped.
            using (OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
            {
                // One view model per statement row.
                return mapper.MapObject(dr, model);
            }
        }

        /// <summary>
        /// A crop sequestration list that takes no mill ID, so the statement binds only three
        /// values.
        /// </summary>
        public DataTable GetCropSequestrationListOption2(int SupplierListID, int StartingYear, int ProfileID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetCropSequestrationListOption2;
                // The starting year is named before the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@StartingYear", StartingYear);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The profile is bound last, after the starting year and the supplier list.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                dataAdapter.Fill(dataTable);

                // An unmatched profile or list gives an empty table.
                return dataTable;
            }
        }

        /// <summary>
        /// Sum of the chosen profile's CO2e per ha over years 1 to 25; 0 when no profile is chosen.
        /// </summary>
        public double GetLanduseEmissionFromSequestrationProfile(int SupplierListID)
        {
            // Reads the summed profile emission of one supplier list.
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetLanduseEmissionFromSequestrationProfile;
                // The only marker is the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                // A NULL sum, as when no profile is chosen, gives "" and so 0. Example: a sum cell
                // of 125.75 returns 125.75. The current culture is used both to write the text and
                // to parse it.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : double.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Highest conservation ID, or 0 when there are none.
        /// </summary>
        public int GetMaxConservationID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxConservationID;
                dataAdapter.Fill(dataTable);

                // A null maximum gives 0; otherwise the text is parsed as an integer.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Conservation rows of one supplier list.
        /// </summary>
        public DataTable GetConservation(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetConservation;
                // An empty list gives a table with no rows.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Highest FFB summary ID. InsertSummary takes FFBSummaryID from its model, and this
        /// maximum can serve as the base for it.
        /// </summary>
        public int GetMaxFFBSummaryID()
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetMaxFFBSummaryID;
                dataAdapter.Fill(dataTable);

                // Example: summaries 1 to 9 give 9; an empty table gives 0.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Planting rows for the calculation sheet of one supplier list, counted from a starting
        /// year.
        /// </summary>
        public DataTable GetPlantingDataCalculationSheet(int StartingYear, int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPlantingDataCalculationSheet;
                dataAdapter.SelectCommand.Parameters.AddWithValue("@StartingYear", StartingYear);
                // The starting year is bound first and the supplier list second, the order the
                // statement must name them in.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The first of three fertiliser statements for the calculation sheet, each keyed by the
        /// supplier list alone.
        /// </summary>
        public DataTable GetFertiliserCalculationSheet(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserCalculationSheet;
                // The only marker is the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The second fertiliser statement for the calculation sheet; the key and pattern are the
        /// same as in GetFertiliserCalculationSheet.
        /// </summary>
        public DataTable GetFertiliserCalculationSheet2(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserCalculationSheet2;
                // The supplier list ID is the only value.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// The third fertiliser statement for the calculation sheet, with the same single key.
        /// </summary>
        public DataTable GetFertiliserCalculationSheet3(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFertiliserCalculationSheet3;
                // An empty list gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Peat N2O rows of one supplier list.
        /// </summary>
        public DataTable GetPeatN2O(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPeatN2O;
                // One marker, bound by position.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Field fuel rows for the calculation sheet of one supplier list.
        /// </summary>
        public DataTable GetFuelCalculationSheet(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetFuelCalculationSheet;
                // @SupplierListID appears twice and takes one value.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // An empty list gives an empty table rather than null.
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Peat management rows for the calculation sheet.
        /// </summary>
        public DataTable GetPeatManagementCalculationSheet(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetPeatManagementCalculationSheet;
                // The supplier list ID is the only parameter.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Crop sequestration rows for the calculation sheet, with the same three values as
        /// GetCropSequestrationListOption2.
        /// </summary>
        public DataTable GetCropSequestrationCalculationSheet(int SupplierListID, int StartingYear, int ProfileID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetCropSequestrationCalculationSheet;
                // The starting year is named before the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@StartingYear", StartingYear);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The profile is bound last; an unmatched profile gives an empty table.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Conservation rows for the calculation sheet of one supplier list.
        /// </summary>
        public DataTable GetConservationCalculationSheet(int SupplierListID)
        {
            DataTable dataTable = new DataTable();

            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
            {
                dataAdapter.SelectCommand = new OleDbCommand();
                dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                dataAdapter.SelectCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand.CommandText = SupplierScript.sqlGetConservationCalculationSheet;
                // The only marker is the supplier list ID.
                dataAdapter.SelectCommand.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                dataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        #endregion

        #region Database layout

        /// <summary>
        /// Adds UserSelectedLUC to T_GHG_FFBPlantingData when an older database lacks it. Callers run
        /// this on every page load, so the column is probed first and the ALTER runs only when the
        /// probe fails.
        /// </summary>
        public void AlterPlantingDataTableAddUserSelectedLUCColumn()
        {
            // Any exception from the probe leads to the ALTER, not only a missing column. If the
            // database cannot be opened at all, the ALTER's Open throws as well, and that
            // exception leaves this method.
            try
            {
                DataTable dataTable = new DataTable();

                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                {
                    dataAdapter.SelectCommand = new OleDbCommand();
                    dataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    dataAdapter.SelectCommand.CommandType = CommandType.Text;
                    dataAdapter.SelectCommand.CommandText = SupplierScript.sqlSelectUserSelectedLUCColumn;
                    // The probe's rows are thrown away; all that matters is whether Fill throws.
                    dataAdapter.Fill(dataTable);
                }
            }
            catch (Exception)
            {
                // The ALTER returns no rows, so a command runs it with ExecuteNonQuery on a new
                // connection.
                using (OleDbCommand command = new OleDbCommand())
                {
                    command.Connection = new OleDbConnection(ConnectionString);
                    command.CommandType = CommandType.Text;
                    command.CommandText = SupplierScript.sqlAlterPlantingDataTableAddUserSelectedLUCColumn;

                    command.Connection.Open();
                    // Once the column exists, later calls succeed at the probe and never reach
                    // this statement.
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Widens GroupName and groupCode of T_GHG_Group to Long Text; running it again changes
        /// nothing.
        /// </summary>
        public void AlterGroupTable()
        {
            // Each column is widened by its own statement and on its own connection. If the first
            // throws, the second does not run.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlAlterGHGGroupTable1;

                command.Connection.Open();
                // The first statement changes GroupName.
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // The second statement, for groupCode, runs only after the first has succeeded.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlAlterGHGGroupTable2;

                command.Connection.Open();
                // There is no probe here, so both ALTERs run on every call.
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion

        #region Insert operation

        /// <summary>
        /// Inserts the supplier row with the ID the caller chose.
        /// </summary>
        public void InsertTableSupplier(SupplierModel supplierModel)
        {
            // The supplier form leaves Fax and PostalCode null, which OLE DB refuses as a value,
            // so null text is stored as NULL. supplierTypeID takes the supplier's Type.
            using (OleDbCommand command = new OleDbCommand())
            {
                // Each call opens a new connection; the using block disposes the command when the
                // insert is done.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertDataSupplier;
                // Values bind in the order they are added, so this list must follow the insert's
                // column order: the key first, supplierTypeID last.
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);
                command.Parameters.AddWithValue("@SupplierName", (object)supplierModel.SupplierName ?? DBNull.Value);
                command.Parameters.AddWithValue("@FFBSalesLicense", (object)supplierModel.FFBSalesLicense ?? DBNull.Value);
                command.Parameters.AddWithValue("@GroupName", (object)supplierModel.GroupName ?? DBNull.Value);
                command.Parameters.AddWithValue("@CompanyName", (object)supplierModel.CompanyName ?? DBNull.Value);
                command.Parameters.AddWithValue("@Street", (object)supplierModel.Street ?? DBNull.Value);
                command.Parameters.AddWithValue("@District", (object)supplierModel.District ?? DBNull.Value);
                command.Parameters.AddWithValue("@State", (object)supplierModel.State ?? DBNull.Value);
                command.Parameters.AddWithValue("@Country", (object)supplierModel.Country ?? DBNull.Value);
                command.Parameters.AddWithValue("@PostalCode", (object)supplierModel.PostalCode ?? DBNull.Value);
                command.Parameters.AddWithValue("@CoordinateX", (object)supplierModel.CoordinateX ?? DBNull.Value);
                command.Parameters.AddWithValue("@CoordinateY", (object)supplierModel.CoordinateY ?? DBNull.Value);
                command.Parameters.AddWithValue("@ContactName", (object)supplierModel.ContactName ?? DBNull.Value);
                command.Parameters.AddWithValue("@Email", (object)supplierModel.Email ?? DBNull.Value);
                command.Parameters.AddWithValue("@Telephone", (object)supplierModel.Telephone ?? DBNull.Value);
                command.Parameters.AddWithValue("@Fax", (object)supplierModel.Fax ?? DBNull.Value);
                command.Parameters.AddWithValue("@ZENBERELMembershipNo", (object)supplierModel.ZENBERELMembershipNo ?? DBNull.Value);
                // The certified status, the mill assessment and the type are value types, so they
                // can never be null and skip the DBNull step.
                command.Parameters.AddWithValue("@ZENBERELCertifiedStatus", supplierModel.ZENBERELCertifiedStatus);
                command.Parameters.AddWithValue("@MillAssessmentID", supplierModel.MillAssessmentID);
                // The supplier's Type also fills Association in the supplier list and mill
                // supplier rows, so all three must change together to stay equal.
                command.Parameters.AddWithValue("@supplierTypeID", supplierModel.Type);

                // Open and Close surround the single ExecuteNonQuery; a duplicate SupplierID makes
                // it throw.
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Links the supplier to the mill; the statement sets the data set complete and 5.5 % other
        /// land use.
        /// </summary>
        public void InsertTableSupplierList(SupplierModel supplierModel)
        {
            // Adds the row that ties one supplier to one mill under SupplierListID, which the
            // caller chooses.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertDataSupplierList;
                // The list ID, the mill, the supplier and the association are bound in that order.
                command.Parameters.AddWithValue("@SupplierListID", supplierModel.SupplierListID);
                command.Parameters.AddWithValue("@MillID", supplierModel.MillID);
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);
                // The association takes the same Type code as supplierTypeID in the supplier row.
                command.Parameters.AddWithValue("@Association", supplierModel.Type);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores the supplier's production for one assessment, keyed by supplier list and
        /// assessment.
        /// </summary>
        public void InsertTableSupplierProductionValue(SupplierModel supplierModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertTableSupplierProductionValue;
                command.Parameters.AddWithValue("@SupplierListID", supplierModel.SupplierListID);
                command.Parameters.AddWithValue("@AssessmentID", supplierModel.AssessmentID);
                // The model's SupplierProduction binds to the MillAmount marker; the name is not
                // checked, only the position.
                command.Parameters.AddWithValue("@MillAmount", supplierModel.SupplierProduction);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Adds the mill supplier row that ties a mill, a supplier and a mill assessment together.
        /// </summary>
        public void InsertTableMillSupplier(SupplierModel supplierModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertMillSupplier;
                command.Parameters.AddWithValue("@MillID", supplierModel.MillID);
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);
                command.Parameters.AddWithValue("@Association", supplierModel.Type);
                // The mill assessment ID binds last, after the association.
                command.Parameters.AddWithValue("@MillAssessmentID", supplierModel.MillAssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts the oil mill entity row. Its values per assessment go in separately through
        /// InsertFFBOilMillValue with the same FFBOilMillID.
        /// </summary>
        public void InsertFFBOilMill(FFBSupplierOilMillModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFFBOilMill;
                // The key comes first here. In UpdateFFBOilMill it comes last, because there it
                // belongs to the WHERE clause.
                command.Parameters.AddWithValue("@FFBOilMillID", model.FFBOilMillID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@Type", model.Type);
                command.Parameters.AddWithValue("@FFBOilMillName", model.FFBOilMillName);
                command.Parameters.AddWithValue("@FFBPurchaseLicense", model.FFBPurchaseLicense);
                command.Parameters.AddWithValue("@Company", model.Company);
                command.Parameters.AddWithValue("@Group", model.Group);
                command.Parameters.AddWithValue("@MembershipNo", model.MembershipNo);
                command.Parameters.AddWithValue("@ZENBERELCertified", model.ZENBERELCertified);
                command.Parameters.AddWithValue("@Street", model.Street);
                command.Parameters.AddWithValue("@District", model.District);
                command.Parameters.AddWithValue("@State", model.State);
                command.Parameters.AddWithValue("@Country", model.Country);
                command.Parameters.AddWithValue("@PostCode", model.PostCode);
                command.Parameters.AddWithValue("@Phone", model.Phone);
                command.Parameters.AddWithValue("@Fax", model.Fax);
                command.Parameters.AddWithValue("@ContactPerson", model.ContactPerson);
                command.Parameters.AddWithValue("@Email", model.Email);
                command.Parameters.AddWithValue("@CoordinateX", model.CoordinateX);
                // Twenty values, bound in this exact order.
                command.Parameters.AddWithValue("@CoordinateY", model.CoordinateY);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores one assessment's value for an oil mill already inserted with that FFBOilMillID.
        /// </summary>
        public void InsertFFBOilMillValue(FFBSupplierOilMillModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFFBOilMillValue;
                command.Parameters.AddWithValue("@FFBOilMillID", model.FFBOilMillID);
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);
                // Oil mill, assessment, value: the order the insert names its markers.
                command.Parameters.AddWithValue("@FFBOilMillValue", model.FFBOilMillValue);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts the collection centre entity row. Its per-assessment values go in through
        /// InsertFFBCollectionCenterValue.
        /// </summary>
        public void InsertFFBCollectionCenter(FFBSupplierCollectionCenterModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFFBCollectionCenter;
                // The caller's ID comes first, then the owning supplier list.
                command.Parameters.AddWithValue("@FFBCollectionCenterID", model.FFBCollectionCenterID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@FFBCollectionCenterName", model.FFBCollectionCenterName);
                command.Parameters.AddWithValue("@FFBPurchaseLicense", model.FFBPurchaseLicense);
                command.Parameters.AddWithValue("@Company", model.Company);
                command.Parameters.AddWithValue("@Group", model.Group);
                command.Parameters.AddWithValue("@Street", model.Street);
                command.Parameters.AddWithValue("@District", model.District);
                command.Parameters.AddWithValue("@State", model.State);
                command.Parameters.AddWithValue("@Country", model.Country);
                command.Parameters.AddWithValue("@PostCode", model.PostCode);
                command.Parameters.AddWithValue("@Phone", model.Phone);
                command.Parameters.AddWithValue("@Fax", model.Fax);
                command.Parameters.AddWithValue("@ContactPerson", model.ContactPerson);
                command.Parameters.AddWithValue("@Email", model.Email);
                command.Parameters.AddWithValue("@CoordinateX", model.CoordinateX);
                // Unlike the oil mill, there is no type, membership or certified column here, so
                // the marker order is different.
                command.Parameters.AddWithValue("@CoordinateY", model.CoordinateY);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores one assessment's value for an existing collection centre.
        /// </summary>
        public void InsertFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFFBCollectionCenterValue;
                command.Parameters.AddWithValue("@FFBCollectionCenterID", model.FFBCollectionCenterID);
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);
                // Centre, assessment, value, in the order the statement names them.
                command.Parameters.AddWithValue("@FFBCollectionCenterValue", model.FFBCollectionCenterValue);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Crop production of one supplier list for one assessment; the row has no ID of its own
        /// beyond these two keys.
        /// </summary>
        public void InsertFFBCropProduction(FFBSupplierCropProductionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFFBCropProduction;
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);
                // The production value binds third, after the two keys.
                command.Parameters.AddWithValue("@FFBCropProduction", model.FFBCropProduction);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts one planting data row under the ID the caller chose.
        /// </summary>
        public void InsertPlantingData(FFBSupplierPlantingDataModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertPlantingData;
                command.Parameters.AddWithValue("@PlantingDataID", model.PlantingDataID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@FieldID", model.FieldID);
                command.Parameters.AddWithValue("@GrossHa", model.GrossHa);
                command.Parameters.AddWithValue("@ConservationHa", model.ConservationHa);
                command.Parameters.AddWithValue("@ConservationType", model.ConservationType);
                command.Parameters.AddWithValue("@OtherLU", model.OtherLU);
                command.Parameters.AddWithValue("@PlantedArea", model.PlantedArea);
                command.Parameters.AddWithValue("@PreviousLU", model.PreviousLU);
                command.Parameters.AddWithValue("@YearPlanted", model.YearPlanted);
                command.Parameters.AddWithValue("@PeatPercentage", model.PeatPercentage);
                command.Parameters.AddWithValue("@MineralPercentage", model.MineralPercentage);
                command.Parameters.AddWithValue("@PeatDefaultValue", model.PeatDefaultValue);
                // UserSelectedLUC binds last. On an older database the insert depends on
                // AlterPlantingDataTableAddUserSelectedLUCColumn having added that column first.
                command.Parameters.AddWithValue("@UserSelectedLUC", model.UserSelectedLUC);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// The table numbers the source itself; callers read the new ID back with
        /// GetMaxFertiliserSourceID.
        /// </summary>
        public void InsertFertiliserSource(FFBSupplierFertiliserSourceModel model)
        {
            // New grid rows can hold null text (only "" is validated); null text is stored as NULL.
            using (OleDbCommand command = new OleDbCommand())
            {
                // No ID is bound, because the table numbers the row itself.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFertiliserSource;
                command.Parameters.AddWithValue("@MillID", model.MillID);
                command.Parameters.AddWithValue("@FertiliserSourceName", (object)model.FertiliserSourceName ?? DBNull.Value);
                command.Parameters.AddWithValue("@LocalPort", (object)model.LocalPort ?? DBNull.Value);
                command.Parameters.AddWithValue("@FertiliserStorage", (object)model.FertiliserStorage ?? DBNull.Value);
                // The distances are numbers and so cannot be null.
                command.Parameters.AddWithValue("@ShippingDistance", model.ShippingDistance);
                // The marker name has an extra "ss" but binds by position as the fifth value, so
                // the name does not matter.
                command.Parameters.AddWithValue("@RoadTransportDistancess", model.RoadTransportDistance);
                // The supplier list ID binds last, after the two distances.
                command.Parameters.AddWithValue("@SupplierListId", model.SupplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts a consumption row that links a supplier list, a fertiliser group and a source.
        /// Its values per assessment go in through InsertFertiliserConsumptionValue.
        /// </summary>
        public void InsertFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFertiliserConsumption;
                command.Parameters.AddWithValue("@FertiliserConsumptionID", model.FertiliserConsumptionID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@FertiliserGroupID", model.FertiliserGroupID);
                command.Parameters.AddWithValue("@FertiliserSourceID", model.FertiliserSourceID);
                // The type binds fifth, after the three keys.
                command.Parameters.AddWithValue("@FertiliserType", model.FertiliserType);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores one assessment's value for a consumption, keyed by FertiliserConsumptionID.
        /// </summary>
        public void InsertFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFertiliserConsumptionValue;
                command.Parameters.AddWithValue("@FertiliserConsumptionID", model.FertiliserConsumptionID);
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);
                // Consumption, assessment, value, in this order.
                command.Parameters.AddWithValue("@FertiliserConsumptionValue", model.FertiliserConsumptionValue);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts the fuel entity row; values per assessment follow through InsertFieldFuelValue.
        /// </summary>
        public void InsertFieldFuel(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFieldFuel;
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                // The fuel type binds third, after the ID and the supplier list.
                command.Parameters.AddWithValue("@FuelType", model.FuelType);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// One assessment's value for a field fuel row already inserted with this FieldFuelID.
        /// </summary>
        public void InsertFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertFieldFuelValue;
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);
                // Fuel, assessment, value, in this order.
                command.Parameters.AddWithValue("@FieldFuelValue", model.FieldFuelValue);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Records the sequestration profile chosen for a supplier list under the ID the caller
        /// gives, for GetSequestrationProfile to read back.
        /// </summary>
        public void InsertCropSequestrationProfile(int CropSequestrationID, int SupplierListID, int SequestrationProfile)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertCropSequestrationProfile;
                command.Parameters.AddWithValue("@CropSequestrationID", CropSequestrationID);
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                // The profile binds third. The caller chooses the row ID, for example from
                // GetMaxCropSequestrationID.
                command.Parameters.AddWithValue("@SequestrationProfile", SequestrationProfile);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores a conservation result of one supplier list: the calculated value and the mean
        /// CSeq, bound as doubles.
        /// </summary>
        public void InsertConservation(int ConservationID, int SupplierListID, double Calculation, double MeanCSeq)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertConservation;
                command.Parameters.AddWithValue("@ConservationID", ConservationID);
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);
                command.Parameters.AddWithValue("@Calculation", Calculation);
                // MeanCSeq binds last, after Calculation.
                command.Parameters.AddWithValue("@MeanCSeq", MeanCSeq);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores one summary row of a supplier list, with its totals, allocations and the
        /// SummaryID it belongs to.
        /// </summary>
        public void InsertSummary(FFBSummaryModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlInsertSummary;
                command.Parameters.AddWithValue("@FFBSummaryID", model.FFBSummaryID);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                command.Parameters.AddWithValue("@SummaryID", model.SummaryID);
                command.Parameters.AddWithValue("@TotalEmission", model.TotalEmission);
                command.Parameters.AddWithValue("@TotalEmissionPerHa", model.TotalEmissionPerHa);
                command.Parameters.AddWithValue("@TotalEmissionPerFFB", model.TotalEmissionPerFFB);
                command.Parameters.AddWithValue("@TotalEmissionAllocated", model.TotalEmissionAllocated);
                command.Parameters.AddWithValue("@PlantedHaAllocated", model.PlantedHaAllocated);
                // Nine values; the three allocated figures bind last, in the order Emission,
                // PlantedHa, FFB.
                command.Parameters.AddWithValue("@FFBAllocated", model.FFBAllocated);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion

        #region Update operation

        /// <summary>
        /// Changes the supplier's stored fields but not its mill assessment, which is not among the
        /// bound values.
        /// </summary>
        public void UpdateTableSupplier(SupplierModel supplierModel)
        {
            // Null text is stored as NULL, as in InsertTableSupplier; the key comes last.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateTableSupplier;
                command.Parameters.AddWithValue("@SupplierName", (object)supplierModel.SupplierName ?? DBNull.Value);
                command.Parameters.AddWithValue("@FFBSalesLicense", (object)supplierModel.FFBSalesLicense ?? DBNull.Value);
                command.Parameters.AddWithValue("@GroupName", (object)supplierModel.GroupName ?? DBNull.Value);
                command.Parameters.AddWithValue("@CompanyName", (object)supplierModel.CompanyName ?? DBNull.Value);
                command.Parameters.AddWithValue("@Street", (object)supplierModel.Street ?? DBNull.Value);
                command.Parameters.AddWithValue("@District", (object)supplierModel.District ?? DBNull.Value);
                command.Parameters.AddWithValue("@State", (object)supplierModel.State ?? DBNull.Value);
                command.Parameters.AddWithValue("@Country", (object)supplierModel.Country ?? DBNull.Value);
                command.Parameters.AddWithValue("@PostalCode", (object)supplierModel.PostalCode ?? DBNull.Value);
                command.Parameters.AddWithValue("@CoordinateX", (object)supplierModel.CoordinateX ?? DBNull.Value);
                command.Parameters.AddWithValue("@CoordinateY", (object)supplierModel.CoordinateY ?? DBNull.Value);
                command.Parameters.AddWithValue("@ContactName", (object)supplierModel.ContactName ?? DBNull.Value);
                command.Parameters.AddWithValue("@Email", (object)supplierModel.Email ?? DBNull.Value);
                command.Parameters.AddWithValue("@Telephone", (object)supplierModel.Telephone ?? DBNull.Value);
                command.Parameters.AddWithValue("@Fax", (object)supplierModel.Fax ?? DBNull.Value);
                command.Parameters.AddWithValue("@ZENBERELMembershipNo", (object)supplierModel.ZENBERELMembershipNo ?? DBNull.Value);
                // The value types bind as they are; supplierTypeID follows the certified status
                // here, just as in the insert.
                command.Parameters.AddWithValue("@ZENBERELCertifiedStatus", supplierModel.ZENBERELCertifiedStatus);
                command.Parameters.AddWithValue("@supplierTypeID", supplierModel.Type);
                // The key binds last because the statement's WHERE clause comes after its SET
                // list.
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Sets the association of the supplier list rows for one supplier and mill.
        /// </summary>
        public void UpdateTableSupplierList(SupplierModel supplierModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateTableSupplierList;
                command.Parameters.AddWithValue("@Association", supplierModel.Type);
                // The SET value comes first and then the two keys, supplier before mill.
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);
                command.Parameters.AddWithValue("@MillID", supplierModel.MillID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Sets the production of one supplier list for one assessment.
        /// </summary>
        public void UpdateTableSupplierProductionValue(SupplierModel supplierModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateTableSupplierProductionValue;
                command.Parameters.AddWithValue("@MillAmount", supplierModel.SupplierProduction);
                command.Parameters.AddWithValue("@SupplierListID", supplierModel.SupplierListID);
                // The value binds first, then the list and the assessment that pick out the row.
                command.Parameters.AddWithValue("@AssessmentID", supplierModel.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Sets the association in the mill supplier table.
        /// </summary>
        public void UpdateTableMillSupplier(SupplierModel supplierModel)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateTableMillSupplier;
                command.Parameters.AddWithValue("@Association", supplierModel.Type);
                // The only key value passed is the supplier ID, with no mill or assessment, so the
                // statement picks its rows by the supplier alone.
                command.Parameters.AddWithValue("@SupplierID", supplierModel.SupplierID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Rewrites every field of one oil mill except its supplier list.
        /// </summary>
        public void UpdateFFBOilMill(FFBSupplierOilMillModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFFBOilMill;
                command.Parameters.AddWithValue("@Type", model.Type);
                command.Parameters.AddWithValue("@FFBOilMillName", model.FFBOilMillName);
                command.Parameters.AddWithValue("@FFBPurchaseLicense", model.FFBPurchaseLicense);
                command.Parameters.AddWithValue("@Company", model.Company);
                command.Parameters.AddWithValue("@Group", model.Group);
                command.Parameters.AddWithValue("@MembershipNo", model.MembershipNo);
                command.Parameters.AddWithValue("@ZENBERELCertified", model.ZENBERELCertified);
                command.Parameters.AddWithValue("@Street", model.Street);
                command.Parameters.AddWithValue("@District", model.District);
                command.Parameters.AddWithValue("@State", model.State);
                command.Parameters.AddWithValue("@Country", model.Country);
                command.Parameters.AddWithValue("@PostCode", model.PostCode);
                command.Parameters.AddWithValue("@Phone", model.Phone);
                command.Parameters.AddWithValue("@Fax", model.Fax);
                command.Parameters.AddWithValue("@ContactPerson", model.ContactPerson);
                command.Parameters.AddWithValue("@Email", model.Email);
                command.Parameters.AddWithValue("@CoordinateX", model.CoordinateX);
                command.Parameters.AddWithValue("@CoordinateY", model.CoordinateY);
                // The key binds last for the WHERE clause; the other nineteen values follow the
                // SET list.
                command.Parameters.AddWithValue("@FFBOilMillID", model.FFBOilMillID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes an oil mill's value for one assessment.
        /// </summary>
        public void UpdateFFBOilMillValue(FFBSupplierOilMillModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFFBOilMillValue;
                command.Parameters.AddWithValue("@FFBOilMillValue", model.FFBOilMillValue);
                command.Parameters.AddWithValue("@FFBOilMillID", model.FFBOilMillID);
                // The value comes first, then the oil mill and the assessment keys.
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Rewrites every field of one collection centre except its supplier list.
        /// </summary>
        public void UpdateFFBCollectionCenter(FFBSupplierCollectionCenterModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFFBCollectionCenter;
                command.Parameters.AddWithValue("@FFBCollectionCenterName", model.FFBCollectionCenterName);
                command.Parameters.AddWithValue("@FFBPurchaseLicense", model.FFBPurchaseLicense);
                command.Parameters.AddWithValue("@Company", model.Company);
                command.Parameters.AddWithValue("@Group", model.Group);
                command.Parameters.AddWithValue("@Street", model.Street);
                command.Parameters.AddWithValue("@District", model.District);
                command.Parameters.AddWithValue("@State", model.State);
                command.Parameters.AddWithValue("@Country", model.Country);
                command.Parameters.AddWithValue("@PostCode", model.PostCode);
                command.Parameters.AddWithValue("@Phone", model.Phone);
                command.Parameters.AddWithValue("@Fax", model.Fax);
                command.Parameters.AddWithValue("@ContactPerson", model.ContactPerson);
                command.Parameters.AddWithValue("@Email", model.Email);
                command.Parameters.AddWithValue("@CoordinateX", model.CoordinateX);
                command.Parameters.AddWithValue("@CoordinateY", model.CoordinateY);
                // The key comes last for the WHERE clause.
                command.Parameters.AddWithValue("@FFBCollectionCenterID", model.FFBCollectionCenterID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes a collection centre's value for one assessment.
        /// </summary>
        public void UpdateFFBCollectionCenterValue(FFBSupplierCollectionCenterModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFFBCollectionCenterValue;
                command.Parameters.AddWithValue("@FFBCollectionCenterValue", model.FFBCollectionCenterValue);
                command.Parameters.AddWithValue("@FFBCollectionCenterID", model.FFBCollectionCenterID);
                // The value comes first, then the two keys.
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes one assessment's crop production of a supplier list.
        /// </summary>
        public void UpdateFFBCropProduction(FFBSupplierCropProductionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFFBCropProduction;
                command.Parameters.AddWithValue("@FFBCropProduction", model.FFBCropProduction);
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);
                // The value comes first, then list and assessment, as the SET and WHERE parts
                // need.
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores the outgrower settings and total of one supplier list.
        /// </summary>
        public void UpdateOutgrowerSupplier(SupplierModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateOutgrowerSupplier;
                command.Parameters.AddWithValue("@CompleteDatasetForOutgrower", model.CompleteDatasetForOutgrower);
                command.Parameters.AddWithValue("@TotaltCO2etFFB", model.TotaltCO2etFFB);
                command.Parameters.AddWithValue("@DataSource", model.DataSource);
                // Three SET values, then the supplier list key.
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes only the two peat values of one planting row.
        /// </summary>
        public void UpdatePlantingData(FFBSupplierPlantingDataModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdatePlantingData;
                command.Parameters.AddWithValue("@PeatDefaultValue", model.PeatDefaultValue);
                command.Parameters.AddWithValue("@PeatManagementValue", model.PeatManagementValue);
                // The planting data key binds last.
                command.Parameters.AddWithValue("@PlantingDataID", model.PlantingDataID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Stores the comment and the other land use value of one supplier list.
        /// </summary>
        public void UpdateUserComment(int SupplierListID, string UserComment, double ofLandUse)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateUserComment;
                command.Parameters.AddWithValue("@UserComment", UserComment);
                command.Parameters.AddWithValue("@ofLandUse", ofLandUse);
                // The comment, then the land use, then the list key.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Rewrites the names, distances and supplier list of one fertiliser source; the mill is
        /// left as it is.
        /// </summary>
        public void UpdateFertiliserSource(FFBSupplierFertiliserSourceModel model)
        {
            // Null text is stored as NULL, as in InsertFertiliserSource.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFertiliserSource;
                command.Parameters.AddWithValue("@fertiliserSourceName", (object)model.FertiliserSourceName ?? DBNull.Value);
                command.Parameters.AddWithValue("@localPort", (object)model.LocalPort ?? DBNull.Value);
                command.Parameters.AddWithValue("@FertiliserStorage", (object)model.FertiliserStorage ?? DBNull.Value);
                command.Parameters.AddWithValue("@ShippingDistance", model.ShippingDistance);
                command.Parameters.AddWithValue("@RoadTransportDistance", model.RoadTransportDistance);
                // The supplier list is part of the SET list, so an update can move the source to
                // another list.
                command.Parameters.AddWithValue("@SupplierListId", model.SupplierListId);
                // The key binds last.
                command.Parameters.AddWithValue("@FertiliserSourceID", model.FertiliserSourceID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Sets the type of every consumption under the model's fertiliser source.
        /// </summary>
        public void UpdateFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            // Only the type and the source are bound, so one consumption cannot be changed alone
            // through this member.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFertiliserConsumption;
                command.Parameters.AddWithValue("@FertiliserType", model.FertiliserType);
                // The source ID binds after the type, in the WHERE position.
                command.Parameters.AddWithValue("@FertiliserSourceID", model.FertiliserSourceID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Sets the value of the assessment for the consumptions under the model's fertiliser source.
        /// </summary>
        public void UpdateFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            // The source and assessment pick out the rows, so every consumption under the source
            // gets the same value.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFertiliserConsumptionValue;
                command.Parameters.AddWithValue("@FertiliserConsumptionValue", model.FertiliserConsumptionValue);
                command.Parameters.AddWithValue("@FertiliserSourceID", model.FertiliserSourceID);
                // The value comes first, then source, then assessment.
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes the fuel type of one field fuel row.
        /// </summary>
        public void UpdateFieldFuel(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFieldFuel;
                command.Parameters.AddWithValue("@FuelType", model.FuelType);
                // The ID binds second, for the WHERE clause.
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Changes one assessment's value of a field fuel row.
        /// </summary>
        public void UpdateFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlUpdateFieldFuelValue;
                command.Parameters.AddWithValue("@FieldFuelValue", model.FieldFuelValue);
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);
                // The value comes first, then fuel and assessment.
                command.Parameters.AddWithValue("@AssessmentID", model.AssessmentID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion

        #region Delete operation

        /// <summary>
        /// Deletes the supplier row only.
        /// </summary>
        public void DeleteSupplierBySupplierID(int SupplierID)
        {
            // The list, production, mill supplier and child rows of the supplier are left in
            // place; a full removal needs the other delete members too.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteSupplierBySupplierID;
                // An unknown ID deletes nothing and raises no error.
                command.Parameters.AddWithValue("@SupplierID", SupplierID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every oil mill of the supplier list with its values.
        /// </summary>
        public void DeleteFFBOilMillBySupplierList(int supplierListId)
        {
            // The value rows go first: their delete finds them through the oil mill rows.
            using (OleDbCommand command = new OleDbCommand())
            {
                // The first of two statements, each on its own connection; if it throws, the oil
                // mill rows remain.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedOilMillValue;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // Runs only after the values are gone and removes the oil mills themselves.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedOilMill;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every collection centre of the supplier list with its values.
        /// </summary>
        public void DeleteFFBCollectionCenterBySupplierList(int supplierListId)
        {
            // The value rows go first: their delete finds them through the collection centre rows.
            using (OleDbCommand command = new OleDbCommand())
            {
                // Removes the collection centre values of the list first.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedCollectionCenterValue;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // Then removes the collection centres themselves; each statement runs on its own
            // connection.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedCollectionCenter;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every field fuel row of the supplier list with its values.
        /// </summary>
        public void DeleteFFBFieldFuelBySupplierList(int supplierListId)
        {
            // The value rows go first: their delete finds them through the field fuel rows.
            using (OleDbCommand command = new OleDbCommand())
            {
                // Removes the fuel values of the list first.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFieldFuelValue;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // Then removes the fuel rows; if the first statement threw, this one does not run.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteAllSupplierListRelatedFieldFuel;
                command.Parameters.AddWithValue("@SupplierListID", supplierListId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one fertiliser source with its consumptions and their values.
        /// </summary>
        public void DeleteFFBFertilizer(int sourceId)
        {
            // Values, then consumptions, then the source: each delete finds its rows through the next.
            using (OleDbCommand command = new OleDbCommand())
            {
                // The values of the source's consumptions go first.
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteSupplierFertilizerConsumptionValueByConsumptionId;
                command.Parameters.AddWithValue("@FertiliserSourceID", sourceId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // Next come the consumptions under the source.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteSupplierFertilizerConsumptionBySourceId;
                command.Parameters.AddWithValue("@FertiliserSourceID", sourceId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }

            // Last comes the source row. It is deleted only after the first two statements have
            // succeeded, because an exception in either stops the method.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteSupplierFertilizerSourceById;
                command.Parameters.AddWithValue("@FertiliserSourceID", sourceId);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes a single planting data row by its own ID.
        /// </summary>
        public void DeletePlantingDataById(int id)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeletePlantingDataById;
                // An ID with no row deletes nothing.
                command.Parameters.AddWithValue("@PlantingDataID", id);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every planting data row of one supplier list.
        /// </summary>
        public void DeletePlantingData(int SupplierListID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeletePlantingData;
                // The list ID is the only value; a list without rows is left unchanged.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one oil mill row only. Its values are removed separately through
        /// DeleteFFBOilMillValue.
        /// </summary>
        public void DeleteFFBOilMill(int FFBOilMillID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFFBOilMill;
                // An unknown ID deletes nothing and raises no error.
                command.Parameters.AddWithValue("@FFBOilMillID", FFBOilMillID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the values of one oil mill for every assessment.
        /// </summary>
        public void DeleteFFBOilMillValue(int FFBOilMillID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFFBOilMillValue;
                // The oil mill ID is the only key, so no assessment is spared.
                command.Parameters.AddWithValue("@FFBOilMillID", FFBOilMillID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one collection centre row only; its values are removed through
        /// DeleteFFBCollectionCenterValue.
        /// </summary>
        public void DeleteFFBCollectionCenter(int FFBCollectionCenterID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFFBCollectionCenter;
                // An unknown ID deletes nothing.
                command.Parameters.AddWithValue("@FFBCollectionCenterID", FFBCollectionCenterID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every value of one collection centre across its assessments.
        /// </summary>
        public void DeleteFFBCollectionCenterValue(int FFBCollectionCenterID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFFBCollectionCenterValue;
                // There is no assessment filter; the centre ID alone picks the rows.
                command.Parameters.AddWithValue("@FFBCollectionCenterID", FFBCollectionCenterID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the crop production of one supplier list for every assessment.
        /// </summary>
        public void DeleteFFBCropProduction(int SupplierListID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFFBCropProduction;
                // The list ID is the only key.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one fertiliser source by its ID (the service passes a FertiliserSourceID).
        /// </summary>
        public void DeleteFertiliserSource(int FertiliserSourceID)
        {
            // Removes only the source row; DeleteFFBFertilizer also removes its consumptions and
            // their values.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFertiliserSource;
                // Callers can use GetFertiliserConsumptions first, since a count of 0 means
                // nothing refers to the source.
                command.Parameters.AddWithValue("@FertiliserSourceID", FertiliserSourceID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one consumption row by its ID; its values are not touched here.
        /// </summary>
        public void DeleteFertiliserConsumption(FFBSupplierFertiliserConsumptionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFertiliserConsumption;
                // Only FertiliserConsumptionID is read from the model.
                command.Parameters.AddWithValue("@FertiliserConsumptionID", model.FertiliserConsumptionID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every value of one consumption across its assessments.
        /// </summary>
        public void DeleteFertiliserConsumptionValue(FFBSupplierFertiliserConsumptionModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFertiliserConsumptionValue;
                // Only FertiliserConsumptionID is read from the model.
                command.Parameters.AddWithValue("@FertiliserConsumptionID", model.FertiliserConsumptionID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one field fuel row by its ID.
        /// </summary>
        public void DeleteFieldFuel(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFieldFuel;
                // Only FieldFuelID is read from the model.
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the values of one field fuel row for every assessment.
        /// </summary>
        public void DeleteFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteFieldFuelValue;
                // Only FieldFuelID is read from the model.
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes every field fuel row of the model's supplier list.
        /// </summary>
        public void ClearFieldFuel(FFBSupplierFieldFuelModel model)
        {
            // Only SupplierListID is read from the model, so every fuel of that list goes.
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlClearFieldFuel;
                // The model's other fields are ignored.
                command.Parameters.AddWithValue("@SupplierListID", model.SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the values of one field fuel row, keyed by FieldFuelID alone.
        /// </summary>
        public void ClearFieldFuelValue(FFBSupplierFieldFuelModel model)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlClearFieldFuelValue;
                // Only FieldFuelID is read from the model.
                command.Parameters.AddWithValue("@FieldFuelID", model.FieldFuelID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the chosen sequestration profile of a supplier list, so GetSequestrationProfile
        /// then returns "".
        /// </summary>
        public void DeleteCropSequestrationProfile(int SupplierListID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteCropSequestrationProfile;
                // An empty list has nothing to delete.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the conservation results of one supplier list.
        /// </summary>
        public void DeleteConservation(int SupplierListID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteConservation;
                // The list ID is the only key.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes the summary rows of one supplier list, whatever their SummaryID.
        /// </summary>
        public void DeleteSummary(int SupplierListID)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = new OleDbConnection(ConnectionString);
                command.CommandType = CommandType.Text;
                command.CommandText = SupplierScript.sqlDeleteSummary;
                // The list ID is the only key, so every summary of the list goes.
                command.Parameters.AddWithValue("@SupplierListID", SupplierListID);

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        #endregion
    }
}
