// Stand-in for System.Data.OleDb with the ACE driver (Microsoft.ACE.OLEDB.12.0), which Mono and this machine lack:
// only what the Admin's Excel import calls. It reads the sheet that "SELECT * FROM [Sheet1$]" names from the file in
// the connection string's Data Source through NuGet's ExcelDataReader. As the ACE driver does, the header row gives
// the column names and each other row a data row, each cell as the sheet holds it (text as string, numbers as double,
// date cells as DateTime, empty cells as DBNull). It is compiled into SPM.Web, so it takes the place of Mono's type.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string connectionString)
        {
            this.selectCommandText = selectCommandText;
            this.connectionString = connectionString;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            var file = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
            var sheet = Regex.Match(selectCommandText, @"FROM\s+\[(.+)\$\]", RegexOptions.IgnoreCase).Groups[1].Value;
            using (var stream = File.OpenRead(file))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Name != sheet)
                    if (!reader.NextResult())
                        throw new InvalidOperationException("The file has no sheet named " + sheet);
                var table = dataSet.Tables.Add(srcTable);
                if (!reader.Read())
                    return 0;
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var name = Convert.ToString(reader.GetValue(i));
                    table.Columns.Add(name == "" ? "F" + (i + 1) : name, typeof(object));
                }
                while (reader.Read())
                {
                    var row = table.NewRow();
                    for (int i = 0; i < table.Columns.Count; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                return table.Rows.Count;
            }
        }
    }
}
