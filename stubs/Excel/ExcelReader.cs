// Stand-in for the ExcelDataReader 2.x API (namespace Excel) that the Nordavo module calls. It
// hands the reading on to ExcelDataReader 3.6.0 and builds the DataSet itself, since the 3.x
// DataSet package is not to be had.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader
    {
        bool IsFirstRowAsColumnNames { get; set; }
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateBinaryReader(Stream stream)
        {
            return new ExcelReader(ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream));
        }

        public static IExcelDataReader CreateOpenXmlReader(Stream stream)
        {
            return new ExcelReader(ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(stream));
        }
    }

    internal class ExcelReader : IExcelDataReader
    {
        private readonly ExcelDataReader.IExcelDataReader _reader;

        public ExcelReader(ExcelDataReader.IExcelDataReader reader)
        {
            _reader = reader;
        }

        public bool IsFirstRowAsColumnNames { get; set; }

        /// <summary>
        /// A table for each sheet, named after it; with IsFirstRowAsColumnNames the first row of
        /// a sheet names its columns instead of being a row.
        /// </summary>
        public DataSet AsDataSet()
        {
            var dataSet = new DataSet();
            do
            {
                var table = dataSet.Tables.Add(_reader.Name);
                while (_reader.Read())
                {
                    while (table.Columns.Count < _reader.FieldCount)
                        table.Columns.Add("Column" + table.Columns.Count, typeof(object));
                    var row = table.NewRow();
                    for (int i = 0; i < _reader.FieldCount; i++)
                        row[i] = _reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                if (IsFirstRowAsColumnNames && table.Rows.Count > 0)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        string name = table.Rows[0][column].ToString();
                        if (name != "" && !table.Columns.Contains(name))
                            column.ColumnName = name;
                    }
                    table.Rows.RemoveAt(0);
                }
            } while (_reader.NextResult());
            return dataSet;
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
