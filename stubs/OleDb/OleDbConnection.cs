// Stands in for: System.Data.OleDb.OleDbConnection with the ACE provider (Microsoft.ACE.OLEDB.12.0)
// opening the program's .accdb file. Here the Data Source of the ACE connection string names a
// SQLite file (backslashes read as folder separators), opened through Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal bool IsOpen { get { return sqlite != null; } }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (sqlite == null) throw new InvalidOperationException("The connection is not open.");
                return sqlite;
            }
        }

        /// <summary>Like ACE: the file must exist, and opening an open connection is an error.</summary>
        public void Open()
        {
            if (sqlite != null) throw new InvalidOperationException("The connection is already open.");
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            object source;
            builder.TryGetValue("Data Source", out source);
            string path = Convert.ToString(source).Replace('\\', '/');
            AccessFunctions.Register();
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, FailIfMissing = true }.ConnectionString);
            connection.Open();
            sqlite = connection;
        }

        public void Close()
        {
            if (sqlite == null) return;
            sqlite.Dispose();
            sqlite = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>The column names of a table, in table order (for INSERT INTO x SELECT * and a.* names).</summary>
        internal List<string> ColumnsOf(string table)
        {
            var columns = new List<string>();
            using (SqliteCommand command = Sqlite.CreateCommand())
            {
                command.CommandText = "PRAGMA table_info([" + table + "])";
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) columns.Add(reader.GetString(1));
            }
            if (columns.Count == 0) throw new InvalidOperationException("The table '" + table + "' does not exist.");
            return columns;
        }
    }
}
