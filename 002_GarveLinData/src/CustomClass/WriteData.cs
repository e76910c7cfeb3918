/*
 * Round-trips a DataTable through a plain text file, using the two-character separator held in
 * delimiter. WriteDataToTextFile writes a header line of column names, then one line per row.
 * WriteTextFileToDataTable reads that layout back: each header field becomes a column and each
 * later line becomes a row. Values are written with ToString and read back as strings, so typed
 * columns come back as string columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Data.SqlClient;

namespace GarveLin.Data.CustomClass
{
    public class WriteData
    {
        public void WriteDataToTextFile(DataTable data, string textFilePath) // Write data to text file
        {
            // Passing false overwrites the file rather than appending. The system default encoding
            // matches the one the reader uses.
            StreamWriter sw = new StreamWriter(textFilePath, false, System.Text.Encoding.Default);

            string delimiter = "<>";

            string columnsText = string.Empty;
            foreach (DataColumn column in data.Columns)
            {
                columnsText += column.ColumnName + delimiter;
            }

            // Removes the trailing separator; the 2 is the separator length, so A<>B<> becomes
            // A<>B. A table with no columns leaves an empty string, and Remove then throws.
            sw.WriteLine(columnsText.Remove(columnsText.Length - 2, 2));

            foreach (DataRow row in data.Rows)
            {
                string valuesOnRow = string.Empty;

                foreach (object item in row.ItemArray)
                {
                    // Values are written unescaped, so the file reads back correctly only if no
                    // value contains the separator or a line break.
                    valuesOnRow += item.ToString() + delimiter;
                }

                sw.WriteLine(valuesOnRow.Remove(valuesOnRow.Length - 2, 2));
            }
            sw.Flush();
            sw.Close();
        }

        public void WriteTextFileToDataTable(DataTable data, string textFilePath) // Convert text files back to data
        {
            StreamReader sr = new StreamReader(textFilePath, System.Text.Encoding.Default);

            string delimiter = "<>";

            // Add columns (first row)
            foreach (string colName in sr.ReadLine().Split(new[] { delimiter }, StringSplitOptions.None))
            {
                // Columns added by name alone get the string type, whatever type they had when
                // written.
                data.Columns.Add(colName);
            }

            // Add rows (second row and below)
            while (sr.Peek() > 0)
            {
                // The split fields fill the row in column order. Rows.Add throws if a line has
                // more fields than there are columns, while fewer fields leave the remaining
                // columns at their default values.
                object[] obj = sr.ReadLine().Split(new[] { delimiter }, StringSplitOptions.None);
                data.Rows.Add(obj);
            }
            
            sr.Close();
        }

        
    }
}
