/*
 * Reads and writes mill default values, their per-language reference texts and per-mill custom
 * values through OLE DB, taking each SQL text from DefaultValueScript. Every method builds its own
 * command and a new connection from the inherited ConnectionString, so calls share no state and
 * can run in any order. Reads fill a DataTable through an adapter, which opens and closes the
 * connection itself. Writes open the connection, run ExecuteNonQuery and close it. OLE DB binds
 * text-command parameters by position, so the order of AddWithValue calls must follow the
 * placeholder order in each script. The Developer and Admin pairs differ in which script they run
 * and, for updates, in which fields they send.
 */
using GarveLin.Data.Sql;
using GarveLin.Data.DataModel;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess
{
    /// <summary>
    /// Has no fields of its own. The only value it reads besides its arguments is ConnectionString
    /// from ConnectionAccess.
    /// </summary>
    public class DefaultValueMillAccess : ConnectionAccess, IDefaultValueMillAccess
    {
        /// <summary>
        /// Reads one value from the first cell of the first row and parses it as an int. A cell
        /// holding "42" gives 42. A DBNull cell, whose ToString() is empty, gives 0.
        /// InsertCustomValue takes CustomID from the model, so any caller that numbers new custom
        /// rows has to get the number from here or from elsewhere.
        /// </summary>
        public int GetMaxCustomID()
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetMillMaxCustomID;
                // Fill opens the closed connection for the query and closes it again afterwards,
                // so this read path needs no explicit Open or Close.
                oda.Fill(dtable);
                // The query must return at least one row, or Rows[0] throws. int.Parse throws on
                // any non-empty text that is not a whole number in the current culture.
                return (dtable.Rows[0][0].ToString() == "") ? 0 : int.Parse(dtable.Rows[0][0].ToString());
            }
        }

        /// <summary>
        /// Returns every row the developer script yields for the language code. If nothing matches,
        /// the result is an empty table with the query's columns, not null.
        /// </summary>
        public DataTable GetDefaultValueMillForDeveloper(string LanguageCode)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillForDeveloper;
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Same shape as the developer read, but it runs the admin script. Callers get whatever
        /// columns that script selects, which need not match the developer columns.
        /// </summary>
        public DataTable GetDefaultValueMillForAdmin(string LanguageCode)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillForAdmin;
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Returns the rows for one mill, one assessment and one language. The three arguments are
        /// added in the order the script first uses them, not in the order of this method's
        /// parameters.
        /// </summary>
        public DataTable GetDefaultValueMillForUser(int MillID, string LanguageCode, int MillAssessmentID)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillForUser;
                // Bound by position in the order the script first names them: @millAssessmentID
                // (the saleofEFB subquery, used again in the custom filter), @MillID, then
                // @LanguageCode.
                oda.SelectCommand.Parameters.AddWithValue("@MillAssessmentID", MillAssessmentID);
                oda.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Returns the rows for one mill and takes no language code, so the result is not localised
        /// by this method.
        /// </summary>
        public DataTable GetDefaultValueEFB(int MillID)
        {
            DataTable dtable = new DataTable();
            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.GetDefaultValueEFB;
                oda.SelectCommand.Parameters.AddWithValue("@MillID", MillID);
                oda.Fill(dtable);
                return dtable;
            }
        }

        /// <summary>
        /// Looks up the reference text for one default-value ID in one language. It returns a
        /// string rather than a table so that callers can show it directly.
        /// </summary>
        public string GetDefaultValueMillReferenceForDeveloper(int ID, string LanguageCode)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillReferenceForDeveloper;
                oda.SelectCommand.Parameters.AddWithValue("@ID", ID);
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dtable);
                // A missing row gives an empty string rather than null or an exception. When
                // several rows match, only the first is read, in whatever order the query returns
                // them.
                if (dtable.Rows.Count == 0)
                {
                    return "";
                }
                else
                {
                    // The query must return a column named Reference. A DBNull in that column also
                    // comes back as an empty string.
                    return dtable.Rows[0]["Reference"].ToString();
                }
            }
        }

        /// <summary>
        /// Works like the developer lookup but reads through the admin script. The same
        /// empty-string result applies when no row matches.
        /// </summary>
        public string GetDefaultValueMillReferenceForAdmin(int ID, string LanguageCode)
        {
            DataTable dtable = new DataTable();

            using (OleDbDataAdapter oda = new OleDbDataAdapter())
            {
                oda.SelectCommand = new OleDbCommand();
                oda.SelectCommand.Connection = new OleDbConnection(base.ConnectionString);
                oda.SelectCommand.CommandType = CommandType.Text;
                oda.SelectCommand.CommandText = DefaultValueScript.sqlGetDefaultValueMillReferenceForAdmin;
                oda.SelectCommand.Parameters.AddWithValue("@ID", ID);
                oda.SelectCommand.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                oda.Fill(dtable);
                if (dtable.Rows.Count == 0)
                {
                    return "";
                }
                else
                {
                    return dtable.Rows[0]["Reference"].ToString();
                }
            }
        }


        /// <summary>
        /// Inserts one developer default-value row using the ID the model already holds. The eight
        /// parameters are added in the column order the insert script expects: ID, name, reference,
        /// unit, default, minimum, maximum and the custom-value flag.
        /// </summary>
        public void InsertDefaultValueForDeveloper(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValueMillForDeveloper;
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Parameters.AddWithValue("@ParameterName", model.ParameterName);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@UOM", model.UOM);
                cmd.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                cmd.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                cmd.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                cmd.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                // ExecuteNonQuery, unlike Fill, needs an already open connection, so the
                // connection is opened here before the try block.
                cmd.Connection.Open();
                try
                {
                    // If this throws, the Close below still runs.
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Sends the same eight fields in the same order as the developer insert, but through the
        /// admin script.
        /// </summary>
        public void InsertDefaultValueForAdmin(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValueMillForAdmin;
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Parameters.AddWithValue("@ParameterName", model.ParameterName);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@UOM", model.UOM);
                cmd.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                cmd.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                cmd.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                cmd.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                cmd.Connection.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Inserts a per-mill custom value. The row links CustomID, MillID, the default-value ID
        /// and the assessment ID, and all of them are taken from the model as given.
        /// </summary>
        public void InsertCustomValue(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertCustomValueMillForUser;
                cmd.Parameters.AddWithValue("@CustomID", model.CustomID);
                cmd.Parameters.AddWithValue("@MillID", model.MillID);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Parameters.AddWithValue("@CustomValue", model.CustomValue);
                cmd.Parameters.AddWithValue("@CustomReference", model.CustomReference);
                cmd.Parameters.AddWithValue("@MillAssessmentId", model.MillAssessmentId);
                cmd.Connection.Open();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }
        }

        public void InsertDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode, string Reference)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValueMillReferenceTranslationForDeveloper;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Parameters.AddWithValue("@Reference", Reference);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Admin version of the translation insert, with the same three positional parameters.
        /// </summary>
        public void InsertDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode, string Reference)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlInsertDefaultValueMillReferenceTranslationForAdmin;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Parameters.AddWithValue("@Reference", Reference);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Deletes by default-value ID alone. Whether related translation or custom rows go too
        /// depends only on the script's text.
        /// </summary>
        public void DeleteDefaultValueForDeveloper(int ID)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValueMillForDeveloper;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void DeleteDefaultValueForAdmin(int ID)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValueMillForAdmin;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Removes one custom value by CustomID and leaves the default-value rows alone.
        /// </summary>
        public void DeleteCustomValue(int CustomID)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteCustomValueMillForUser;
                cmd.Parameters.AddWithValue("@CustomID", CustomID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void DeleteDefaultValueReferenceTranslationForDeveloper(int ID, string LanguageCode)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValueMillReferenceTranslationForDeveloper;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Admin version of the translation delete, with the same ID and language keys.
        /// </summary>
        public void DeleteDefaultValueReferenceTranslationForAdmin(int ID, string LanguageCode)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlDeleteDefaultValueMillReferenceTranslationForAdmin;
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.Parameters.AddWithValue("@LanguageCode", LanguageCode);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void UpdateDefaultValueForDeveloper(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValueMillForDeveloper;
                cmd.Parameters.AddWithValue("@ParameterName", model.ParameterName);
                cmd.Parameters.AddWithValue("@UOM", model.UOM);
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                cmd.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                cmd.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                cmd.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Sends only Reference, the default, minimum and maximum values, the custom-value flag and
        /// the key. ParameterName and UOM are not passed on this path.
        /// </summary>
        public void UpdateDefaultValueForAdmin(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlUpdateDefaultValueMillForAdmin;
                cmd.Parameters.AddWithValue("@Reference", model.Reference);
                cmd.Parameters.AddWithValue("@DefaultValue", model.DefaultValue);
                cmd.Parameters.AddWithValue("@MinDefaultValue", model.MinDefaultValue);
                cmd.Parameters.AddWithValue("@MaxDefaultValue", model.MaxDefaultValue);
                cmd.Parameters.AddWithValue("@AllowCustomValue", model.AllowCustomValue);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Changes only the value and the reference text of an existing custom row, found by
        /// CustomID. Its mill, default-value ID and assessment are not sent.
        /// </summary>
        public void UpdateCustomValue(DefaultValueMillModel model)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = DefaultValueScript.sqlUpdateCustomValueMillForUser;
                cmd.Parameters.AddWithValue("@CustomValue", model.CustomValue);
                cmd.Parameters.AddWithValue("@CustomReference", model.CustomReference);
                cmd.Parameters.AddWithValue("@CustomID", model.CustomID);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
    }
}
