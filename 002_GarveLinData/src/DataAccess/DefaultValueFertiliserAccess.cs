/*
 * Reads and writes fertiliser default-value records through OLE DB, with one public method per
 * query or command. Each method builds a new OleDbConnection from the inherited ConnectionString
 * and runs one SQL text, taken from DefaultValueScript or written inline. It returns a DataTable,
 * a scalar ID or nothing. Reads go through OleDbDataAdapter.Fill, which opens and closes the
 * connection on its own; writes open the connection explicitly around ExecuteNonQuery. Insert,
 * update and the deletes choose their script from a role code, so one model shape can be written
 * to the developer, admin or user scripts, and no state is kept between calls.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;
using System.Data;
using System.Data.OleDb;
namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Builds on ConnectionAccess only for ConnectionString, which is read again on every call, so
    /// a changed value takes effect on the next query.
    /// </summary>
    public class DefaultValueFertiliserAccess : ConnectionAccess, IDefaultValueFertiliserAccess
    {
        /// <summary>
        /// Returns the rows of the N nutrient-type default script. When the script finds nothing,
        /// the result is an empty table that still has its columns, not null.
        /// </summary>
        public DataTable GetNValue()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                // A new connection is made for each call. Fill opens it for the read when it
                // starts closed and closes it again, so this method needs no explicit Open.
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueNutrientTypeN;

                // Fill adds the result's columns and all of its rows to the empty dataTable
                // created above.
                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Same read pattern as GetNValue, but it runs the P2O5 nutrient-type default script.
        /// </summary>
        public DataTable GetP2O5Value()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueNutrientTypeP2O5;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Returns the user fertiliser defaults for one mill assessment, using SQL written inline
        /// instead of a DefaultValueScript entry.
        /// </summary>
        public DataTable GetUserDefaultValue(int millAssessmentId)
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = "select *  from T_GHG_DefaultValueFertiliserForUser where MillAssessmentId = @MillAssessmentId";
                // The assessment ID is bound as a parameter rather than spliced into the SQL text.
                // It is the query's only placeholder, so its position cannot clash with another
                // value.
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        #region K2O
        /// <summary>
        /// Same read pattern as GetNValue, but it runs the K2O nutrient-type default script.
        /// </summary>
        public DataTable GetK2OValue()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueNutrientTypeK2O;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }
        #endregion K2O

        /// <summary>
        /// Returns the highest developer ID that the script reports, or 0 if there is none. Reading
        /// Rows[0][0] relies on the script returning at least one row, as an aggregate query does
        /// even over an empty table.
        /// </summary>
        public int GetMaxIDForDeveloper()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserMaxIDForDeveloper;

                oleDbDataAdapter.Fill(dataTable);

                // A NULL cell converts through DBNull.ToString() to an empty string, and that
                // gives 0. A stored maximum of 42 arrives as the text 42 and parses to the int 42.
                // The cell is converted to text twice, once for the test and once for the parse.
                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Same as GetMaxIDForDeveloper but for the admin script, again with 0 as the fallback when
        /// the maximum is NULL.
        /// </summary>
        public int GetMaxIDForAdmin()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserMaxIDForAdmin;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable.Rows[0][0].ToString() == "" ? 0 : int.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Differs from the developer and admin versions in two ways: it returns long, and its
        /// fallback is 100 instead of 0.
        /// </summary>
        public long GetMaxIDForUser()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserMaxIDForUser;

                oleDbDataAdapter.Fill(dataTable);

                // With no user rows the maximum is NULL, its text is empty, and the result is 100.
                // A stored maximum of 250 parses to 250. long.Parse takes the text exactly as the
                // provider formats the value.
                return dataTable.Rows[0][0].ToString() == "" ? 100 : long.Parse(dataTable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Returns every row that the developer fertiliser script selects; it takes no parameters.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForDeveloper()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForDeveloper;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Returns every row that the admin fertiliser script selects; it takes no parameters.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForAdmin()
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForAdmin;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Returns the user fertiliser rows through the script, filtered by the given assessment
        /// ID.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForUser(int millAssessmentId)
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForUser;
                // This is the only parameter the script is given. Fill runs directly after it, so
                // nothing else needs to be bound.
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);
                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        public DataTable GetDefaultValueFertiliserForDeveloperByID(int ID)
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForDeveloperByID;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Looks up admin rows by ID, in the same way as the developer lookup but with the admin
        /// script.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForAdminByID(int ID)
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForAdminByID;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Takes a decimal ID, while the developer and admin lookups take int. AddWithValue infers
        /// the parameter's type from the CLR type of the value it is given.
        /// </summary>
        public DataTable GetDefaultValueFertiliserForUserByID(decimal ID)
        {
            var dataTable = new DataTable();

            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueFertiliserForUserByID;
                oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@ID", ID);

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Returns the rows that the combo-box list script selects, without parameters and without
        /// any shaping beyond Fill.
        /// </summary>
        public DataTable GetFertiliserListForComboBox()
        {
            var dataTable = new DataTable();
            using (var oleDbDataAdapter = new OleDbDataAdapter())
            {
                oleDbDataAdapter.SelectCommand = new OleDbCommand();
                oleDbDataAdapter.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbDataAdapter.SelectCommand.CommandType = CommandType.Text;
                oleDbDataAdapter.SelectCommand.CommandText = DefaultValueScript.sqlGetFertiliserListForComboBox;

                oleDbDataAdapter.Fill(dataTable);

                return dataTable;
            }
        }

        /// <summary>
        /// Writes the model as a new row through the insert script chosen by UserRole. Nutrient
        /// values arrive as text, and a blank value is stored as NULL instead of an empty string.
        /// </summary>
        public void InsertDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole)
        {
            using (var oleDbCommand = new OleDbCommand())
            {
                oleDbCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbCommand.CommandType = CommandType.Text;

                // The role codes are compared exactly and case-sensitively. GHG01 selects the
                // developer script, GHG02 the admin script and GHG03 the user script, and any
                // other string selects no script.
                if (UserRole == "GHG01")
                    oleDbCommand.CommandText = DefaultValueScript.sqlInsertDefaultValueFertiliserForDeveloper;
                else if (UserRole == "GHG02")
                    oleDbCommand.CommandText = DefaultValueScript.sqlInsertDefaultValueFertiliserForAdmin;
                else if (UserRole == "GHG03")
                    oleDbCommand.CommandText = DefaultValueScript.sqlInsertDefaultValueFertiliserForUser;

                // OLE DB binds parameters by position, not by name, so these values must be added
                // in the same order as the placeholders in each insert script. The insert takes
                // @ID first, @CommonName before @ShortName as the admin and user scripts name
                // them, and @MillAssessmentId last.
                oleDbCommand.Parameters.AddWithValue("@ID", model.ID);
                // These two names are bound as given, with no blank-to-NULL mapping, so an empty
                // name is stored as an empty string.
                oleDbCommand.Parameters.AddWithValue("@CommonName", model.CommonName);
                oleDbCommand.Parameters.AddWithValue("@ShortName", model.ShortName);

                // For N, MgO, K2O and P2O5 only the empty string is turned into DBNull. Any other
                // value, including a null reference, goes on to AddWithValue unchanged.
                if (model.N == "")
                    oleDbCommand.Parameters.AddWithValue("@N", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@N", model.N);

                if (model.MgO == "")
                    oleDbCommand.Parameters.AddWithValue("@MgO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@MgO", model.MgO);

                if (model.K2O == "")
                    oleDbCommand.Parameters.AddWithValue("@K2O", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@K2O", model.K2O);

                if (model.P2O5 == "")
                    oleDbCommand.Parameters.AddWithValue("@P2O5", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@P2O5", model.P2O5);

                // From Ca through ZnO, both null and the empty string count as blank and become
                // DBNull. A value such as 12.5 is still passed as text.
                if (model.Ca == "" || model.Ca == null)
                    oleDbCommand.Parameters.AddWithValue("@Ca", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@Ca", model.Ca);

                if (model.S == "" || model.S == null)
                    oleDbCommand.Parameters.AddWithValue("@S", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@S", model.S);

                if (model.CuO == "" || model.CuO == null)
                    oleDbCommand.Parameters.AddWithValue("@CuO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@CuO", model.CuO);

                if (model.FeSO4 == "" || model.FeSO4 == null)
                    oleDbCommand.Parameters.AddWithValue("@FeSO4", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@FeSO4", model.FeSO4);

                if (model.B2O3 == "" || model.B2O3 == null)
                    oleDbCommand.Parameters.AddWithValue("@B2O3", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@B2O3", model.B2O3);

                if (model.ZnO == "" || model.ZnO == null)
                    oleDbCommand.Parameters.AddWithValue("@ZnO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@ZnO", model.ZnO);

                // The emission factor follows the same rule as N: only the empty string becomes
                // DBNull.
                if (model.MaterialKgCO2et == "")
                    oleDbCommand.Parameters.AddWithValue("@MaterialKgCO2et", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@MaterialKgCO2et", model.MaterialKgCO2et);

                // The reference text is bound as it stands, with no blank check.
                oleDbCommand.Parameters.AddWithValue("@Reference", model.Reference);

                // The five N-source shares are bound directly from the model, with no blank check,
                // in this fixed order.
                oleDbCommand.Parameters.AddWithValue("@NFromUrea", model.NFromUrea);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumNitrate", model.NFromAmmoniumNitrate);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumSulphate", model.NFromAmmoniumSulphate);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumChloride", model.NFromAmmoniumChloride);
                oleDbCommand.Parameters.AddWithValue("@NFromDiammoniumPhosphate", model.NFromDiammoniumPhosphate);

                // The three P2O5-source shares follow straight after the N sources, keeping the
                // positional order of the parameters.
                oleDbCommand.Parameters.AddWithValue("@P2O5FromDiammoniumPhosphate", model.P2O5FromDiammoniumPhosphate);
                oleDbCommand.Parameters.AddWithValue("@P2O5FromTripleSuperPhosphate", model.P2O5FromTripleSuperPhosphate);
                oleDbCommand.Parameters.AddWithValue("@P2O5FromRockPhosphate", model.P2O5FromRockPhosphate);

                // The two K2O-source shares come last among the nutrient breakdowns, just before
                // the assessment ID.
                oleDbCommand.Parameters.AddWithValue("@K2OFromPotassiumChloride", model.K2OFromPotassiumChloride);
                oleDbCommand.Parameters.AddWithValue("@K2OFromPotassiumSulphate", model.K2OFromPotassiumSulphate);

                // The assessment ID comes from the model for every role, so the developer and
                // admin inserts receive it too.
                oleDbCommand.Parameters.AddWithValue("@MillAssessmentId", model.millAssessmentId);

                // The connection is opened only after every parameter has been added, and it is
                // closed as soon as the single statement has run.
                oleDbCommand.Connection.Open();
                oleDbCommand.ExecuteNonQuery();
                oleDbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the admin rollback script with no parameters and no role check, whichever role the
        /// caller has.
        /// </summary>
        public void RollbackDefaultValueFertiliser()
        {
            using (var oleDbCommand = new OleDbCommand())
            {
                oleDbCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbCommand.CommandType = CommandType.Text;
                // The command text is fixed to the admin script, so this method never affects the
                // developer or user scripts.
                oleDbCommand.CommandText = DefaultValueScript.sqlRollbackDefaultValueFertiliserForAdmin;

                oleDbCommand.Connection.Open();
                oleDbCommand.ExecuteNonQuery();
                oleDbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one row by ID through the delete script chosen by UserRole, using the same
        /// role-code mapping as the insert.
        /// </summary>
        public void DeleteDefaultValueFertiliserByID(int ID, string UserRole)
        {
            using (var oleDbCommand = new OleDbCommand())
            {
                oleDbCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbCommand.CommandType = CommandType.Text;

                if (UserRole == "GHG01")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValueFertiliserForDeveloper;
                else if (UserRole == "GHG02")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValueFertiliserForAdmin;
                else if (UserRole == "GHG03")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteDefaultValueFertiliserForUser;

                // The ID is the single value bound for the delete scripts, so the order of
                // parameters cannot go wrong here.
                oleDbCommand.Parameters.AddWithValue("@ID", ID);

                oleDbCommand.Connection.Open();
                oleDbCommand.ExecuteNonQuery();
                oleDbCommand.Connection.Close();
            }

        }

        /// <summary>
        /// Runs the role's delete-all script with no parameters. Every row that the script matches
        /// is removed in one statement.
        /// </summary>
        public void DeleteAllDefaultValueFertiliser(string UserRole)
        {
            using (var oleDbCommand = new OleDbCommand())
            {
                oleDbCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbCommand.CommandType = CommandType.Text;

                // The same exact GHG01, GHG02 and GHG03 mapping as the other write methods; any
                // other role string selects no script.
                if (UserRole == "GHG01")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueFertiliserForDeveloper;
                else if (UserRole == "GHG02")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueFertiliserForAdmin;
                else if (UserRole == "GHG03")
                    oleDbCommand.CommandText = DefaultValueScript.sqlDeleteAllDefaultValueFertiliserForUser;

                // The connection is opened and closed around the single statement, as in the other
                // write methods.
                oleDbCommand.Connection.Open();
                oleDbCommand.ExecuteNonQuery();
                oleDbCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Updates a row through the script chosen by UserRole and binds model.ID last. Unlike the
        /// insert, it also binds the two N-loss fields and does not bind the assessment ID.
        /// </summary>
        public void UpdateDefaultValueFertiliser(DefaultValueFertiliserModel model, string UserRole)
        {
            using (var oleDbCommand = new OleDbCommand())
            {
                oleDbCommand.Connection = new OleDbConnection(ConnectionString);
                oleDbCommand.CommandType = CommandType.Text;

                if (UserRole == "GHG01")
                    oleDbCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueFertiliserForDeveloper;
                else if (UserRole == "GHG02")
                    oleDbCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueFertiliserForAdmin;
                else if (UserRole == "GHG03")
                    oleDbCommand.CommandText = DefaultValueScript.sqlUpdateDefaultValueFertiliserForUser;

                // ShortName is bound before CommonName here, the reverse of the insert. Because
                // OLE DB binds by position, this order has to follow the placeholders in the
                // update scripts, not the insert order.
                oleDbCommand.Parameters.AddWithValue("@ShortName", model.ShortName);
                oleDbCommand.Parameters.AddWithValue("@CommonName", model.CommonName);

                // Every text field in the update, from N through the N-loss fields, treats both
                // null and the empty string as blank and binds DBNull.
                if (model.N == "" || model.N == null)
                    oleDbCommand.Parameters.AddWithValue("@N", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@N", model.N);

                if (model.MgO == "" || model.MgO == null)
                    oleDbCommand.Parameters.AddWithValue("@MgO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@MgO", model.MgO);

                if (model.K2O == "" || model.K2O == null)
                    oleDbCommand.Parameters.AddWithValue("@K2O", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@K2O", model.K2O);

                if (model.P2O5 == "" || model.P2O5 == null)
                    oleDbCommand.Parameters.AddWithValue("@P2O5", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@P2O5", model.P2O5);

                if (model.Ca == "" || model.Ca == null)
                    oleDbCommand.Parameters.AddWithValue("@Ca", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@Ca", model.Ca);

                if (model.S == "" || model.S == null)
                    oleDbCommand.Parameters.AddWithValue("@S", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@S", model.S);

                if (model.CuO == "" || model.CuO == null)
                    oleDbCommand.Parameters.AddWithValue("@CuO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@CuO", model.CuO);

                if (model.FeSO4 == "" || model.FeSO4 == null)
                    oleDbCommand.Parameters.AddWithValue("@FeSO4", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@FeSO4", model.FeSO4);

                if (model.B2O3 == "" || model.B2O3 == null)
                    oleDbCommand.Parameters.AddWithValue("@B2O3", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@B2O3", model.B2O3);

                if (model.ZnO == "" || model.ZnO == null)
                    oleDbCommand.Parameters.AddWithValue("@ZnO", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@ZnO", model.ZnO);

                // The emission factor also maps null to DBNull here, while the insert checks only
                // for the empty string.
                if (model.MaterialKgCO2et == "" || model.MaterialKgCO2et == null)
                    oleDbCommand.Parameters.AddWithValue("@MaterialKgCO2et", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@MaterialKgCO2et", model.MaterialKgCO2et);

                // The run-off and volatilisation loss values are bound only in the update; the
                // insert adds no parameter for them.
                if (model.NLostThroughRunOff == "" || model.NLostThroughRunOff == null)
                    oleDbCommand.Parameters.AddWithValue("@NLostThroughRunOff", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@NLostThroughRunOff", model.NLostThroughRunOff);

                if (model.NLostThroughVolatilisation == "" || model.NLostThroughVolatilisation == null)
                    oleDbCommand.Parameters.AddWithValue("@NLostThroughVolatilisation", System.DBNull.Value);
                else
                    oleDbCommand.Parameters.AddWithValue("@NLostThroughVolatilisation", model.NLostThroughVolatilisation);

                // The source shares are bound in the same order as in the insert, after the N-loss
                // fields.
                oleDbCommand.Parameters.AddWithValue("@NFromUrea", model.NFromUrea);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumNitrate", model.NFromAmmoniumNitrate);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumSulphate", model.NFromAmmoniumSulphate);
                oleDbCommand.Parameters.AddWithValue("@NFromAmmoniumChloride", model.NFromAmmoniumChloride);
                oleDbCommand.Parameters.AddWithValue("@NFromDiammoniumPhosphate", model.NFromDiammoniumPhosphate);

                oleDbCommand.Parameters.AddWithValue("@P2O5FromDiammoniumPhosphate", model.P2O5FromDiammoniumPhosphate);
                oleDbCommand.Parameters.AddWithValue("@P2O5FromTripleSuperPhosphate", model.P2O5FromTripleSuperPhosphate);
                oleDbCommand.Parameters.AddWithValue("@P2O5FromRockPhosphate", model.P2O5FromRockPhosphate);

                oleDbCommand.Parameters.AddWithValue("@K2OFromPotassiumChloride", model.K2OFromPotassiumChloride);
                oleDbCommand.Parameters.AddWithValue("@K2OFromPotassiumSulphate", model.K2OFromPotassiumSulphate);

                // The row's ID is added after all the value parameters, so it fills the last
                // placeholder of the update script.
                oleDbCommand.Parameters.AddWithValue("@ID", model.ID);

                // The connection is opened only once every parameter is bound, and it is closed
                // after the update has run.
                oleDbCommand.Connection.Open();
                oleDbCommand.ExecuteNonQuery();
                oleDbCommand.Connection.Close();

            }
        }
    }
}
