// Stands in for: System.Data.OleDb.OleDbDataReader (ACE provider). Holds the rows that
// OleDbCommand has already read, so it keeps no statement or lock on the database file open.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly string[] names;
        private readonly string[] declared;
        private readonly List<object[]> rows;
        private int current = -1;

        internal OleDbDataReader(string[] names, string[] declared, List<object[]> rows)
        {
            this.names = names;
            this.declared = declared;
            this.rows = rows;
        }

        public int FieldCount { get { return names.Length; } }

        /// <summary>
        /// Before Read, or past the last row, this throws ArgumentOutOfRangeException, unlike the
        /// real reader's InvalidOperationException.
        /// </summary>
        public object this[int ordinal] { get { return rows[current][ordinal]; } }

        public object this[string name] { get { return rows[current][GetOrdinal(name)]; } }

        public bool Read()
        {
            if (current < rows.Count) current++;
            return current < rows.Count;
        }

        public string GetName(int ordinal)
        {
            return names[ordinal];
        }

        public int GetOrdinal(string name)
        {
            int ordinal = Array.IndexOf(names, name);
            if (ordinal < 0) ordinal = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0) throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public void Close()
        {
            // Close only moves past the last row, so a later Read returns false, whereas the real
            // reader throws.
            current = rows.Count;
        }

        public void Dispose()
        {
            Close();
        }

        internal List<object[]> Rows { get { return rows; } }

        /// <summary>
        /// The DataTable column type: that of the values (Int32 and Double together give Double),
        /// or the declared type when every value is null.
        /// </summary>
        internal Type ColumnType(int ordinal)
        {
            Type type = null;
            foreach (object[] row in rows)
            {
                object value = row[ordinal];
                if (value is DBNull || value.GetType() == type) continue;
                if (type == null) type = value.GetType();
                else if (Rank(type) > 0 && Rank(value.GetType()) > 0) type = Rank(type) > Rank(value.GetType()) ? type : value.GetType();
                else return typeof(object);
            }
            if (type != null) return type;
            string d = declared[ordinal].ToUpperInvariant();
            if (d.Contains("INT")) return typeof(int);
            if (d.Contains("REAL") || d.Contains("DOUB") || d.Contains("FLOA")) return typeof(double);
            if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
            if (d.Contains("DEC") || d.Contains("NUM")) return typeof(decimal);
            return typeof(string);
        }

        private static int Rank(Type type)
        {
            return Array.IndexOf(new[] { typeof(int), typeof(long), typeof(decimal), typeof(double) }, type) + 1;
        }
    }
}
