// Stands in for: System.Data.OleDb.OleDbDataAdapter (ACE provider), the Fill calls the program
// makes. Fill opens a closed connection and closes it again, as the real adapter does.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Fills the data set's table named "Table", made when missing.</summary>
        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table"));
        }

        /// <summary>
        /// Adds the rows, and the columns the table does not have yet; a name that comes twice in
        /// the result gets a number (ID, ID1), as the real adapter names it.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = SelectCommand.Connection;
            bool wasOpen = connection.IsOpen;
            if (!wasOpen) connection.Open();
            OleDbDataReader reader;
            try { reader = SelectCommand.Query(); }
            finally { if (!wasOpen) connection.Close(); }

            var columns = new DataColumn[reader.FieldCount];
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < columns.Length; i++)
            {
                string name = reader.GetName(i);
                for (int n = 1; !used.Add(name); n++) name = reader.GetName(i) + n;
                columns[i] = dataTable.Columns.Contains(name) ? dataTable.Columns[name] : dataTable.Columns.Add(name, reader.ColumnType(i));
            }
            foreach (object[] values in reader.Rows)
            {
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < columns.Length; i++) row[columns[i]] = values[i];
                dataTable.Rows.Add(row);
                row.AcceptChanges();
            }
            return reader.Rows.Count;
        }

        public void Dispose()
        {
        }
    }
}
