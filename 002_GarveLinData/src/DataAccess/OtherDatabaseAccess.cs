/*
 * Reads tables from a second OleDb database so they can be carried into the current one. Every
 * public method follows one pattern: build a new DataTable and adapter, give the adapter a text
 * command on a new connection made from the inherited ConnectionString, set a SQL string from one
 * of three script classes, then fill and return. The version and admin default reads take their
 * SQL from VersionScript and DefaultValueScript, and the remaining table reads use
 * DatabaseV2Script. No method shares state with another, so they can run in any order. Each one
 * needs ConnectionString to name a reachable database first.
 */
using GarveLin.Data.Sql;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Reads the older database named by the OtherConnection setting, for the conversion to the
    /// current version. Each call opens its own connection.
    /// </summary>
    public class OtherDatabaseAccess : OtherConnectionAccess, IOtherDatabaseAccess
    {
        /// <summary>
        /// The version and admin default reads run the main database's statements, but on the
        /// other database.
        /// </summary>
        public string GetApplicationCode()
        {
            // A fresh table is made for each call, so rows from earlier calls never build up in
            // the result.
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                // Fill runs the adapter's SelectCommand, and without one Fill throws
                // InvalidOperationException. That is why the command is built before anything
                // else.
                oda.SelectCommand = new OleDbCommand();
                // A new connection is made for every command, so no connection state carries over
                // from one read to the next. Fill opens this closed connection itself and closes
                // it again afterwards, so no explicit Open or Close is needed.
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                // Text makes the provider send CommandText as a SQL statement, not as a table or
                // procedure name.
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = VersionScript.sqlGetApplicationCode;
                // If the path in ConnectionString is wrong or the file can't be opened, Fill
                // throws here and nothing is returned.
                oda.Fill(dt);
                // Only the first column of the first row is used. An empty result throws
                // IndexOutOfRangeException at Rows[0], and a DBNull cell becomes String.Empty
                // through ToString.
                return dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Unlike GetApplicationCode, this returns the whole filled table. An empty result
        /// therefore comes back as a table with columns and zero rows, not as an exception, so
        /// callers must check Rows.Count before indexing.
        /// </summary>
        public DataTable GetVersionDetail()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = VersionScript.sqlGetVersionDetail;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This is the first of three default reads that take a language code; the mill and
        /// previous LUC reads below have the same shape.
        /// </summary>
        public DataTable GetDefaultValuePlantationForAdmin(string LanguageCode)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePlantationForAdmin;
                // For a text command, OleDb binds parameters by position, not by name. This single
                // value fills the statement's first placeholder whatever that placeholder is
                // called, so any added parameter must follow the statement's order. AddWithValue
                // infers the OleDb type from the .NET type, here a string.
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This matches GetDefaultValuePlantationForAdmin except for the statement, with the
        /// language code again as the only, positional parameter.
        /// </summary>
        public DataTable GetDefaultValueMillForAdmin(string LanguageCode)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillForAdmin;
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// No parameter is added here, so whatever the statement selects comes back as it is. Among
        /// the default reads, only the plantation, mill and previous LUC ones pass a language code.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForAdmin()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForAdmin;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This is the third read that takes a language code, bound by position as in
        /// GetDefaultValuePlantationForAdmin.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCForAdmin;
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// There is no parameter. If the statement finds nothing, the caller gets a DataTable with
        /// columns but no rows, never null.
        /// </summary>
        public DataTable GetDefaultValueProfileForAdmin()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueProfileForAdmin;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Whatever row count the statement yields for the given ProfileID is returned unchanged,
        /// including none, because this method never indexes into the table.
        /// </summary>
        public DataTable GetCropDetailByProfileForAdmin(int ProfileID)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetCropDetailByProfileForAdmin;
                // The int goes in as an OleDb integer parameter, again matched by position rather
                // than by the name given.
                oda.SelectCommand.Parameters.AddWithValue("@ProfileID", ProfileID);
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This is the last read that uses DefaultValueScript; every method from GetMill down takes
        /// its statement from DatabaseV2Script.
        /// </summary>
        public DataTable GetDefaultValuePeatForAdmin()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePeatForAdmin;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// From here on, each method reads one whole result with a DatabaseV2Script statement and
        /// no parameters. Nothing is cached, so each call reads the database as it stands at that
        /// moment.
        /// </summary>
        public DataTable GetMill()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetMill;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// The pattern is the same as GetMill; only the statement differs.
        /// </summary>
        public DataTable GetCollectionCenter()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetCollectionCenter;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This makes its own connection and runs independently of the other reads, so calling it
        /// alone needs no earlier setup beyond ConnectionString.
        /// </summary>
        public DataTable GetSalesCSValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetSalesCSValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the oil mill statement.
        /// </summary>
        public DataTable GetOilMill()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetOilMill;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// The row count Fill returns is ignored; callers get it from Rows.Count on the returned
        /// table.
        /// </summary>
        public DataTable GetSalesOilValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetSalesOilValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the conservation statement.
        /// </summary>
        public DataTable GetConservation()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetConservation;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the sales production statement.
        /// </summary>
        public DataTable GetSalesProductionValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetSalesProductionValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// GetSourceFeedStock and GetSourceFeedStockValue are separate reads, each with its own
        /// connection. Calling both opens the database twice, and the two results are not read in
        /// one transaction.
        /// </summary>
        public DataTable GetSourceFeedStock()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetSourceFeedStock;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This is the value read that goes with GetSourceFeedStock, filled into a table of its
        /// own.
        /// </summary>
        public DataTable GetSourceFeedStockValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetSourceFeedStockValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Here too the fertiliser source, fertiliser and fertiliser value reads are three separate
        /// calls that each open the database once.
        /// </summary>
        public DataTable GetFertiliserSource()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFertiliserSource;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Column names and types in the returned table come from the provider's schema for the
        /// statement, since the table starts empty with no columns.
        /// </summary>
        public DataTable GetFertiliser()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFertiliser;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the fertiliser value statement.
        /// </summary>
        public DataTable GetFertiliserValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFertiliserValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the fuel feedstock statement.
        /// </summary>
        public DataTable GetFuelFeedStock()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFuelFeedStock;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This goes with GetFuelFeedStock as a separate value read.
        /// </summary>
        public DataTable GetFuelFeedStockValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFuelFeedStockValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the planting statistic statement.
        /// </summary>
        public DataTable GetPlantingStatistic()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetPlantingStatistic;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the statistic statement.
        /// </summary>
        public DataTable GetStatistic()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetStatistic;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the following year statement.
        /// </summary>
        public DataTable GetFollowingYear()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFollowingYear;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the extraction value statement.
        /// </summary>
        public DataTable GetExtractionValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetExtractionValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the crushing value statement.
        /// </summary>
        public DataTable GetCrushingValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetCrushingValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This returns the whole kernel shell table. GetKernelShellDescriptionInfo at the end
        /// reads a single cell from a separate statement.
        /// </summary>
        public DataTable GetKernelShellValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetKernelShellValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the electricity value statement.
        /// </summary>
        public DataTable GetElectricityValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetElectricityValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the fuel value statement.
        /// </summary>
        public DataTable GetFuelValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetFuelValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// This read and GetEFBFeedStockValue below are two independent calls, each with its own
        /// table.
        /// </summary>
        public DataTable GetEFBValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetEFBValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the EFB feedstock value statement.
        /// </summary>
        public DataTable GetEFBFeedStockValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetEFBFeedStockValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the POME value statement.
        /// </summary>
        public DataTable GetPOMEValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetPOMEValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the methane value statement.
        /// </summary>
        public DataTable GetMethaneValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetMethaneValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// The custom sequestration profiles and their crop values, in GetCustomCropSeqValue below,
        /// come back as two separate tables.
        /// </summary>
        public DataTable GetCustomSeqProfile()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetCustomSeqProfile;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the custom crop sequestration value statement.
        /// </summary>
        public DataTable GetCustomCropSeqValue()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetCustomCropSeqValue;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the plantation parameter statement.
        /// </summary>
        public DataTable GetPlantationParameter()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetPlantationParameter;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the mill parameter statement.
        /// </summary>
        public DataTable GetMillParameter()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetMillParameter;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the custom fertiliser parameter statement.
        /// </summary>
        public DataTable GetCustomFertiliserParameter()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetCustomFertiliserParameter;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Same pattern as GetMill, with the statement named sqlGetPLType.
        /// </summary>
        public DataTable GetPLType()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetPLType;
                oda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// Returns the KernelDescription of KernelID 2; throws when the old database has no such
        /// row.
        /// </summary>
        public string GetKernelShellDescriptionInfo()
        {
            // Like GetApplicationCode, this fills a whole table only to read a single cell from
            // it.
            DataTable dt = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DatabaseV2Script.sqlGetKernelShellDescriptionInfo;
                oda.Fill(dt);
                // Only cell [0][0] is read, so any further rows or columns the statement returns
                // are ignored. A DBNull there comes back as String.Empty.
                return dt.Rows[0][0].ToString();
            }
        }
    }
}
