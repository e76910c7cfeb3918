/*
 * Reads and writes language, page and translation rows over OleDb, with each method building its
 * own connection from the inherited ConnectionString and running one SQL text taken from
 * LanguageTranslationScript. Read methods fill a fresh DataTable through an OleDbDataAdapter,
 * while write methods open a connection, execute an OleDbCommand and close it. Calls share no
 * state beyond the connection string, so any method can be called alone and in any order. OleDb
 * binds parameters by position rather than by name, so in every method the order of the
 * AddWithValue calls has to follow the placeholder order in its script.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;

namespace GarveLin.Data.DataAccess
{
    public class LanguageTranslationAccess : ConnectionAccess, ILanguageTranslationAccess
    {
        /// <summary>
        /// Get the List Of Language
        /// </summary>
        /// <returns></returns>
        public DataTable GetListLanguage()
        {
            var table = new DataTable();
            // Fill opens the connection itself when it is closed and returns it to closed
            // afterwards, which is why the read methods never call Open.
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetListLanguage;
                // Each call returns a new table, and the rows and columns are whatever the script
                // selects; an empty result gives a table with no rows rather than null.
                cmd.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Get the list of page
        /// </summary>
        /// <returns></returns>
        public DataTable GetListPage()
        {
            var table = new DataTable();
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetListPage;
                cmd.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Get the list of transalation by page
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public DataTable GetListTranslationByPage(int pageCode, string languageCode)
        {
            var table = new DataTable();
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetListTranslationByPage;
                // PageCode is bound first and LanguageCode second, and this order must match the
                // placeholders in sqlGetListTranslationByPage.
                cmd.SelectCommand.Parameters.AddWithValue("@PageCode", pageCode);
                cmd.SelectCommand.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Get the list of translation
        /// </summary>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public DataTable GetListTranslation(string languageCode)
        {
            var table = new DataTable();
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetListTranslation;
                cmd.SelectCommand.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Get translation by translation code and language
        /// </summary>
        /// <param name="defaultLanguageCode"></param>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public string GetTranslation(int defaultLanguageCode, string languageCode)
        {
            var table = new DataTable();
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetTranslation;
                // The first parameter is an int key for the default-language text, despite its
                // name, and the second is the target language code.
                cmd.SelectCommand.Parameters.AddWithValue("@DefaultLanguageCode", defaultLanguageCode);
                cmd.SelectCommand.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.Fill(table);
                // When no row matches, an empty string is returned rather than null, so callers
                // can show it directly.
                if (table.Rows.Count == 0)
                {
                    return "";
                }
                // Column 1 holds the translated text and column 0 the fallback. A DBNull converts
                // to an empty string, so a missing translation also falls back, and a row
                // ("Save<br/>All", "") returns "Save" + Environment.NewLine + "All".
                if (table.Rows[0][1].ToString() == "")
                {
                    return table.Rows[0][0].ToString().Replace("<br/>", Environment.NewLine);
                }
                // Only the first row is used, and any other rows the query returns are ignored.
                return table.Rows[0][1].ToString().Replace("<br/>", Environment.NewLine);
            }
        }

        /// <summary>
        /// Get translation by page
        /// </summary>
        /// <param name="pageID"></param>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public DataTable GetTranslationByPage(int pageID, string languageCode)
        {
            var table = new DataTable();
            using (var cmd = new OleDbDataAdapter())
            {
                cmd.SelectCommand = new OleDbCommand();
                cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                cmd.SelectCommand.CommandType = CommandType.Text;
                cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetTranslationByPage;
                // The order here is language first and page second, the reverse of
                // GetListTranslationByPage, because it has to follow the placeholder order in
                // sqlGetTranslationByPage.
                cmd.SelectCommand.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.SelectCommand.Parameters.AddWithValue("@PageID", pageID);
                cmd.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Get translation
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string TranslateString(string text)
        {
            try
            {
                var table = new DataTable();
                using (var cmd = new OleDbDataAdapter())
                {
                    cmd.SelectCommand = new OleDbCommand();
                    cmd.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                    cmd.SelectCommand.CommandType = CommandType.Text;
                    cmd.SelectCommand.CommandText = LanguageTranslationScript.sqlGetTranlationByStringChunck;
                    // The text is matched through the DefaultLanguage parameter, so the lookup is
                    // keyed on the full source string.
                    cmd.SelectCommand.Parameters.AddWithValue("@DefaultLanguage", text);
                    cmd.Fill(table);
                    if (table.Rows.Count == 0)
                    {
                        return text;
                    }
                    // Column 3 is the translated text. When it is empty or DBNull the original
                    // text is returned, so untranslated strings pass through unchanged.
                    if (table.Rows[0][3].ToString() == "")
                    {
                        return text;
                    }
                    // "<br/>" markers in the stored translation become Environment.NewLine before
                    // returning, the same as in GetTranslation.
                    return table.Rows[0][3].ToString().Replace("<br/>", Environment.NewLine);
                }
            }
            catch (Exception)
            {
                return text;
            }
        }

        /// <summary>
        /// For update selected language
        /// </summary>
        /// <param name="langCode"></param>
        public void UpdateSelectedLanguage(string langCode)
        {
            using (var cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                // The clearing statement runs first and the setting statement second, so that
                // after both have run only the rows matched by sqlUpdateSelection are left marked
                // as selected.
                cmd.CommandText = LanguageTranslationScript.sqlUnsetSelection;
                // ExecuteNonQuery needs an open connection, unlike the adapter's Fill, so each
                // write opens and closes it by hand.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            // The second statement runs on a separate connection with no shared transaction, so an
            // exception here leaves the earlier clearing in place with nothing selected.
            using (var cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = LanguageTranslationScript.sqlUpdateSelection;
                cmd.Parameters.AddWithValue("@LanguageCode", langCode);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Insert Translation
        /// </summary>
        /// <param name="translationModel"></param>
        public void InsertTranslation(LanguageTranslationModel translationModel)
        {
            using (var cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = LanguageTranslationScript.sqlInsertTranslation;
                // The values are bound in the order default-language key, language code,
                // translation text, which must match the column order in sqlInsertTranslation.
                cmd.Parameters.AddWithValue("@DefaultLanguageCode", translationModel.DefaultLanguageCode);
                cmd.Parameters.AddWithValue("@LanguageCode", translationModel.LanguageCode);
                cmd.Parameters.AddWithValue("@Translation", translationModel.Translation);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// For delete translation
        /// </summary>
        /// <param name="pageCode"></param>
        /// <param name="languageCode"></param>
        public void DeleteTranslationByPage(int pageCode, string languageCode)
        {
            using (var cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = LanguageTranslationScript.sqlDeleteTranslationByPage;
                // The page code is bound before the language code, matching the order used by
                // GetListTranslationByPage.
                cmd.Parameters.AddWithValue("@PageCode", pageCode);
                cmd.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        public void DeleteTranslation(string languageCode)
        {
            using (var cmd = new OleDbCommand())
            {
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = LanguageTranslationScript.sqlDeleteTranslation;
                // The language code is the only parameter, and the rows removed are exactly those
                // that sqlDeleteTranslation matches for it.
                cmd.Parameters.AddWithValue("@LanguageCode", languageCode);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }
    }
}
