// Stand-in for the package ExcelDataReader.DataSet, which no registry here serves: the members
// Class/Tab/Plu.cs calls (AsDataSet with a header-row option), built on ExcelDataReader itself.
using System;
using System.Data;

namespace ExcelDataReader
{
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>Reads every sheet into a table named after it; with UseHeaderRow the first row names the columns.</summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration = null)
        {
            var result = new DataSet();
            do
            {
                var headerRow = configuration?.ConfigureDataTable?.Invoke(reader)?.UseHeaderRow ?? false;
                var table = new DataTable(reader.Name);
                var first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        for (var i = 0; i < reader.FieldCount; i++)
                        {
                            var name = headerRow ? Convert.ToString(reader.GetValue(i)) : "";
                            if (name == "" || table.Columns.Contains(name))
                                name = "Column" + i;
                            table.Columns.Add(name, typeof(object));
                        }
                        first = false;
                        if (headerRow)
                            continue;
                    }
                    var row = table.NewRow();
                    for (var i = 0; i < reader.FieldCount && i < table.Columns.Count; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                result.Tables.Add(table);
            } while (reader.NextResult());
            return result;
        }
    }
}
