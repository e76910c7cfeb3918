// Stands in for: System.Data.OleDb.OleDbCommand with the ACE provider. The Access SQL is rewritten
// for SQLite (SqlRewriter) and run through Mono.Data.Sqlite; values bind by position as in ACE.
// A query is read to its end at once, so no statement stays open (and holds no lock) afterwards.
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
                return command == null ? 0 : command.ExecuteNonQuery();
        }

        /// <summary>With CloseConnection the connection is closed at once: the rows are already read.</summary>
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            OleDbDataReader reader = Query();
            if ((behavior & CommandBehavior.CloseConnection) != 0) Connection.Close();
            return reader;
        }

        public void Dispose()
        {
        }

        internal OleDbDataReader Query()
        {
            using (SqliteCommand command = Prepare())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                int count = reader.FieldCount;
                var names = new string[count];
                var declared = new string[count];
                for (int i = 0; i < count; i++)
                {
                    names[i] = reader.GetName(i);
                    declared[i] = reader.GetDataTypeName(i) ?? "";
                }
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[count];
                    for (int i = 0; i < count; i++) row[i] = Value(reader, i);
                    rows.Add(row);
                }
                names = SqlRewriter.QualifyDuplicates(command.CommandText, names, Connection.ColumnsOf);
                return new OleDbDataReader(names, declared, rows);
            }
        }

        /// <summary>
        /// As ACE: no command text is an error, and so is a missing or null value; values beyond
        /// the markers are ignored.
        /// </summary>
        private SqliteCommand Prepare()
        {
            if (string.IsNullOrWhiteSpace(CommandText))
                throw new InvalidOperationException("Command text was not set for the command object.");
            int count;
            string sql = SqlRewriter.Rewrite(CommandText, out count, Connection.ColumnsOf);
            if (sql == null) return null;
            if (Parameters.Count < count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < count; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, Bind(Parameters.Items[i])));
            return command;
        }

        private static object Bind(OleDbParameter parameter)
        {
            object value = parameter.Value;
            if (value == null) throw new InvalidOperationException("Parameter " + parameter.ParameterName + " has no default value.");
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? -1 : 0;
            if (value is Enum) return Convert.ToInt64(value);
            if (value is decimal || value is float) return Convert.ToDouble(value);
            return value;
        }

        /// <summary>Integers come back as Int32 (Access Long), REAL as Double.</summary>
        private static object Value(SqliteDataReader reader, int i)
        {
            if (reader.IsDBNull(i)) return DBNull.Value;
            object value;
            try { value = reader.GetValue(i); }
            catch (FormatException) { return reader.GetString(i); }
            if (value is float) return reader.GetDouble(i);
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            if (value is short || value is byte) return Convert.ToInt32(value);
            return value;
        }
    }
}
