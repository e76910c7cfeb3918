/*
 * Reads and writes previous-LUC default values, per-mill custom values and reference translations
 * through OleDb, each method running one statement from DefaultValueScript on a new
 * OleDbConnection built from the inherited ConnectionString. Read methods fill a DataTable through
 * an OleDbDataAdapter, which opens and closes the connection itself. Write methods open the
 * connection, call ExecuteNonQuery and close it again. A role code string (GHG01, GHG02 or GHG03)
 * picks which variant of the insert, update and delete statements runs, and only the first two
 * also receive an @AllowCustom value. Parameters are added in a fixed order because OleDb binds
 * text-command parameters by position rather than by name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.ORMMapper;
using GarveLin.Data.VirtualModel;
using GarveLin.Data.Sql;
namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Each public method is self-contained: it builds its own command and connection from
    /// ConnectionString, so calls can be made in any order and the class holds no fields of its
    /// own.
    /// </summary>
    public class DefaultValuePreviousLUCAccess : ConnectionAccess, IDefaultValuePreviousLUCAccess
    {
        /// <summary>
        /// Reads a single scalar from the Developer max-ID query and turns it into an int.
        /// </summary>
        public int GetMaxIDForDeveloper()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCMaxIDForDeveloper;
                da.Fill(tableResult);
                // Only the first column of the first row is read, so the query must return at
                // least one row. A DBNull value, as an aggregate gives over no rows, converts to
                // "" and is mapped to 0; otherwise the text is parsed, e.g. "57" gives 57.
                return tableResult.Rows[0][0].ToString() == "" ? 0 : int.Parse(tableResult.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Same scalar pattern as the Developer variant but over the Admin max-ID query; an empty
        /// value also yields 0.
        /// </summary>
        public int GetMaxIDForAdmin()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCMaxIDForAdmin;
                da.Fill(tableResult);
                return tableResult.Rows[0][0].ToString() == "" ? 0 : int.Parse(tableResult.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Same scalar pattern over the User max-ID query, but the empty-value fallback is 100
        /// instead of 0.
        /// </summary>
        public int GetMaxIDForUser()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCMaxIDForUser;
                da.Fill(tableResult);
                // Example: a DBNull result gives "" and the method returns 100; a result of "112"
                // returns 112.
                return tableResult.Rows[0][0].ToString() == "" ? 100 : int.Parse(tableResult.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Scalar read over the custom-value max-ID query, falling back to 0 when the value is
        /// empty.
        /// </summary>
        public int GetMaxCustomIDForUser()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetCustomValuePreviousLUCMaxIDForUser;
                da.Fill(tableResult);
                return tableResult.Rows[0][0].ToString() == "" ? 0 : int.Parse(tableResult.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Returns every row the Developer query yields for one language; Fill opens and closes the
        /// connection around the read.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForDeveloper(string LanguageCode)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCForDeveloper;
                // The statement's single placeholder takes the language code; a null string is
                // passed on as it stands.
                da.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Admin counterpart of the Developer language-filtered read, with the same single language
        /// parameter.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForAdmin(string LanguageCode)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCForAdmin;
                da.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Runs the second Admin query, which takes no parameters, so it is not filtered by
        /// language.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForAdminNew()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCForAdminNew;
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Returns the full User result set with no parameters bound.
        /// </summary>
        public DataTable GetDefaultValuePreviousLUCForUser()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCForUser;
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Returns default and custom rows for one mill, language and mill assessment as a
        /// DataTable.
        /// </summary>
        public DataTable GetDefaultAndCustomValuePreviousLUCForUser(int MillID, string LanguageCode, int millAssessmentId)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultAndCustomValuePreviousLUCForUser;
                // Positional binding means these three values must stay in this order: mill ID,
                // then language code, then mill assessment ID.
                da.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                da.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                da.SelectCommand.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Runs the same statement and parameters as GetDefaultAndCustomValuePreviousLUCForUser but
        /// streams the rows through an OleDbDataReader and hands them to DefValLucMapper.Convert to
        /// build the list.
        /// </summary>
        public List<PreviousLucVM> GetDefaultAndCustomValuePreviousLUCForUserAsList(int MillID, string LanguageCode, int millAssessmentId)
        {
            OMMapper<PreviousLucVM> dmap = new Data.ORMMapper.OMMapper<PreviousLucVM>();
            DataTable tableResult = new DataTable();

            OleDbConnection conn = new OleDbConnection(ConnectionString);
            OleDbCommand cmd = new OleDbCommand()
            {
                CommandType = CommandType.Text,
                Connection = conn,
                CommandText = DefaultValueScript.sqlGetDefaultAndCustomValuePreviousLUCForUser,
            };
            // Kept in the same order as the DataTable variant, since both share one statement and
            // OleDb binds by position.
            cmd.Parameters.AddWithValue("@MillID", MillID);
            cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
            cmd.Parameters.AddWithValue("@MillAssessmentId", millAssessmentId);
            // ExecuteReader needs an open connection, unlike Fill, so it is opened here
            // explicitly.
            cmd.Connection.Open();

            // CloseConnection ties the connection's lifetime to the reader: closing the reader
            // also closes the connection.
            OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            PreviousLucVM castRequest = new PreviousLucVM();
            // The reader is handed over still open; the list returned by Convert is the method's
            // result.
            return DefValLucMapper.Convert(rdr);
        }

        /// <summary>
        /// Returns the result set of the combo-box list query with no parameters.
        /// </summary>
        public DataTable GetPreviousLUCListForComboBox()
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetPreviousLUCListForComboBox;
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Same list query filtered by a type string supplied through the single positional
        /// parameter.
        /// </summary>
        public DataTable GetPreviousLUCListForComboBoxByType(string Type)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetPreviousLUCListForComboBoxByType;
                da.SelectCommand.Parameters.AddWithValue("@Type", Type);
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// The ID is taken and bound as a string here, whereas other methods bind IDs as int.
        /// </summary>
        public DataTable GetPreviousLUCListForComboBoxByID(string ID)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetPreviousLUCListForComboBoxByID;
                da.SelectCommand.Parameters.AddWithValue("@ID", ID);
                da.Fill(tableResult);
                return tableResult;
            }
        }

        /// <summary>
        /// Looks up one translated reference text for a Developer record by ID and language.
        /// </summary>
        public string GetDefaultValuePreviousLUCReferenceForDeveloper(int ID, string LanguageCode)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCReferenceForDeveloper;
                // ID must be added before the language code to match the statement's placeholder
                // order.
                da.SelectCommand.Parameters.AddWithValue("@ID", ID);
                da.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                da.Fill(tableResult);
                // No matching row returns an empty string rather than null; otherwise the
                // Reference column of the first row is returned, with DBNull becoming "".
                if (tableResult.Rows.Count == 0) return "";
                else return tableResult.Rows[0]["Reference"].ToString();
            }
        }

        /// <summary>
        /// Admin counterpart of the Developer reference lookup, with the same ID-then-language
        /// binding and "" for a missing row.
        /// </summary>
        public string GetDefaultValuePreviousLUCReferenceForAdmin(int ID, string LanguageCode)
        {
            DataTable tableResult = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter())
            {
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValuePreviousLUCReferenceForAdmin;
                da.SelectCommand.Parameters.AddWithValue("@ID", ID);
                da.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                da.Fill(tableResult);
                if (tableResult.Rows.Count == 0) return "";
                else return tableResult.Rows[0]["Reference"].ToString();
            }
        }

        /// <summary>
        /// Inserts one previous-LUC record into the table set chosen by the role code, taking all
        /// values from the model.
        /// </summary>
        public void InsertDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                // The role code picks the statement: GHG01 the Developer insert, GHG02 the Admin
                // insert, GHG03 the User insert.
                if (UserRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlInsertDefaultValuePreviousLUCForDeveloper;
                else if (UserRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlInsertDefaultValuePreviousLUCForAdmin;
                else if (UserRole == "GHG03")
                    cmd.CommandText = DefaultValueScript.sqlInsertDefaultValuePreviousLUCForUser;

                // Six values are bound in this fixed order for every role; their order must match
                // the chosen statement's placeholders.
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Parameters.AddWithValue("@Type", model.Type);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@tCHa", model.tCHa);
                cmd.Parameters.AddWithValue("@tCO2Ha", model.tCO2Ha);
                cmd.Parameters.AddWithValue("@MillAssessmentId", model.MillAssessmentId);
                // Only GHG01 and GHG02 add a seventh value, so the User insert receives six values
                // and the others seven.
                if (UserRole == "GHG01" || UserRole == "GHG02")
                    cmd.Parameters.AddWithValue("@AllowCustom", model.AllowCustomValue);

                // The command's connection is opened here because ExecuteNonQuery, unlike Fill,
                // does not open it.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts one custom value tied to a mill, binding custom ID, mill ID, record ID,
        /// reference and the two per-hectare figures in that order.
        /// </summary>
        public void InsertCustomValue(DefaultValuePreviousLUCModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertCustomValuePreviousLUCForUser;
                cmd.Parameters.AddWithValue("@CustomID", model.CustomID);
                cmd.Parameters.AddWithValue("@MillID", model.MillID);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@tCHa", model.tCHa);
                cmd.Parameters.AddWithValue("@tCO2Ha", model.tCO2Ha);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the Admin rollback statement as it stands; it has no parameters and no role choice.
        /// </summary>
        public void RollbackDefaultValuePreviousLUC()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlRollbackDefaultValuePreviousLUCForAdmin;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Inserts one reference translation for a Developer record; the ID, language and text
        /// order must match the statement.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValuePreviousLUCReferenceTranslationForDeveloper;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Parameters.AddWithValue("@Reference", Reference);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Admin counterpart of the Developer translation insert, binding ID, language and text in
        /// the same order.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValuePreviousLUCReferenceTranslationForAdmin;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Parameters.AddWithValue("@Reference", Reference);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one record by ID from the table set chosen by the role code, using the same
        /// GHG01/GHG02/GHG03 mapping as the insert.
        /// </summary>
        public void DeleteDefaultValuePreviousLUC(int ID, string UserRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                if (UserRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValuePreviousLUCForDeveloper;
                else if (UserRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValuePreviousLUCForAdmin;
                else if (UserRole == "GHG03")
                    cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValuePreviousLUCForUser;

                // The ID is the only value bound, and it is bound for every role.
                cmd.Parameters.AddWithValue("@ID", ID);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes one custom value, matched by its custom ID alone.
        /// </summary>
        public void DeleteCustomValue(int CustomID)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteCustomValuePreviousLUCForUser;
                cmd.Parameters.AddWithValue("@CustomID", CustomID);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the role's delete-all statement with no parameters; nothing here limits which rows
        /// it removes.
        /// </summary>
        public void DeleteAllDefaultValuePreviousLUC(string UserRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                if (UserRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlDeleteAllDefaultValuePreviousLUCForDeveloper;
                else if (UserRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlDeleteAllDefaultValuePreviousLUCForAdmin;
                else if (UserRole == "GHG03")
                    cmd.CommandText = DefaultValueScript.sqlDeleteAllDefaultValuePreviousLUCForUser;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Removes one Developer reference translation identified by record ID and language code,
        /// bound in that order.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValuePreviousLUCReferenceTranslationForDeveloper;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Admin counterpart of the Developer translation delete, with the same ID-then-language
        /// binding.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValuePreviousLUCReferenceTranslationForAdmin;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Updates one record in the table set chosen by the role code, with the same role mapping
        /// as insert and delete.
        /// </summary>
        public void UpdateDefaultValuePreviousLUC(DefaultValuePreviousLUCModel model, string UserRole)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                if (UserRole == "GHG01")
                    cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValuePreviusLUCForDeveloper;
                else if (UserRole == "GHG02")
                    cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValuePreviusLUCForAdmin;
                else if (UserRole == "GHG03")
                    cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValuePreviusLUCForUser;

                // The bound order differs from the insert: type, reference and the two figures
                // come first, as the SET values, followed by the optional @AllowCustom.
                cmd.Parameters.AddWithValue("@Type", model.Type);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@tCHa", model.tCHa);
                cmd.Parameters.AddWithValue("@tCO2Ha", model.tCO2Ha);
                if (UserRole == "GHG01" || UserRole == "GHG02")
                    cmd.Parameters.AddWithValue("@AllowCustom", model.AllowCustomValue);
                // The ID is bound last for every role, so it takes the final placeholder, after
                // @AllowCustom when that is present.
                cmd.Parameters.AddWithValue("@ID", model.ID);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Updates the reference and the two per-hectare figures of one custom value.
        /// </summary>
        public void UpdateCustomValue(DefaultValuePreviousLUCModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlUpdateCustomValuePreviousLUCForUser;
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@tCHa", model.tCHa);
                cmd.Parameters.AddWithValue("@tCO2Ha", model.tCO2Ha);
                // The custom ID is bound last, after the three new values, to match the
                // placeholder order of the update statement.
                cmd.Parameters.AddWithValue("@CustomID", model.CustomID);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
    }
}
