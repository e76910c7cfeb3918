/*
 * Reads and switches the application's active theme in the OLE DB database, using SQL text held in
 * ThemeScripts and a new connection built from the inherited ConnectionString for each statement.
 * ActiveTheme reads its value from the first returned row. changeActiveTheme first runs the reset
 * script and then the update script for the chosen name, each on its own connection.
 */
using GarveLin.Data.DataModel;
using GarveLin.Data.Sql;
using System.Data;
using System.Data.OleDb;

namespace GarveLin.Data.DataAccess
{
    class ThemeAccess : ConnectionAccess
    {
        /// <summary>
        /// Returns the third column of the first row, or "#ffffff" when the query returns no rows.
        /// </summary>
        public string ActiveTheme()
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter copyCommand = new OleDbDataAdapter())
            {
                copyCommand.SelectCommand = new OleDbCommand();
                copyCommand.SelectCommand.Connection = new OleDbConnection(ConnectionString);
                copyCommand.SelectCommand.CommandType = CommandType.Text;
                copyCommand.SelectCommand.CommandText = ThemeScripts.sqlGetActiveTheme;

                // Fill opens the closed connection and closes it again afterwards, so no explicit
                // Open is needed here.
                copyCommand.Fill(dt);
                if (dt.Rows.Count == 0)
                {
                    return "#ffffff";
                }




                return dt.Rows[0][2].ToString();

            }
        }

        public void changeActiveTheme(string themeName)
        {

            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                // The reset runs first, on its own connection and outside any shared transaction,
                // so if the update below throws, the reset has already been applied.
                resetingTheme();
                insertCommand.Connection = new OleDbConnection(ConnectionString);
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = ThemeScripts.sqlUpdateActiveTheme;
                // OLE DB binds parameters by position rather than by name, so this value fills the
                // first placeholder in the update script.
                insertCommand.Parameters.AddWithValue("@themeName", themeName);

                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }

        }

        /// <summary>
        /// Runs the reset script with no parameters; it is called only from changeActiveTheme,
        /// before the new theme is set.
        /// </summary>
        void resetingTheme()
        {
            using (OleDbCommand insertCommand = new OleDbCommand())
            {
                insertCommand.Connection = new OleDbConnection(ConnectionString);
                insertCommand.CommandType = CommandType.Text;
                insertCommand.CommandText = ThemeScripts.sqlResetActiveTheme;
                insertCommand.Connection.Open();
                insertCommand.ExecuteNonQuery();
                insertCommand.Connection.Close();
            }
        }
    }
}
