/*
 * Reads the first worksheet of an .xls or .xlsx file into ClientInfo rows, taking INN, KPP, name
 * and contract from the first four columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Connector.Common;
using Excel;
using NLog;

namespace Connector.Modules.Nordavo.Core
{
    public static class XlsParser
    {
        public static List<ClientInfo> LoadDataFromExcel(string filePath)
        {
            using FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read);
            IExcelDataReader excelReader;

            // The comparison ignores case: ".xls" gets the binary reader and any other extension
            // gets the OpenXml reader.
            if (string.Equals(Path.GetExtension(filePath), ".xls", StringComparison.CurrentCultureIgnoreCase))
                excelReader = ExcelReaderFactory.CreateBinaryReader(fileStream);
            else
                excelReader = ExcelReaderFactory.CreateOpenXmlReader(fileStream);
            // The first row is taken as headers, so data begins at spreadsheet row 2.
            excelReader.IsFirstRowAsColumnNames = true;
            DataSet result = excelReader.AsDataSet();
            excelReader.Close();
            var listCompany = new List<ClientInfo>();
            // Only the first sheet is read; other sheets are ignored.
            for (int i = 0; i < result.Tables[0].Rows.Count; i++)
            {
                DataRow row = result.Tables[0].Rows[i];
                try
                {
                    // Empty cells come back as DBNull, whose ToString gives an empty string.
                    // Number maps the index back to the sheet: i = 0 gives row 2.
                    listCompany.Add(new ClientInfo()
                    {
                        Name = row[2].ToString(),
                        Inn = row[0].ToString(),
                        Kpp = row[1].ToString(),
                        Contract = row[3].ToString(),
                        Number = i+2
                    });
                }
                catch (Exception ex)
                {
                    // A row whose columns can't be read is logged and skipped, and the rest are
                    // kept.
                    NordavoLogger.Logger.Error("Ошибка загрузки xls. Message " + ex.Message + ex.InnerException, ExchangePlatform.Nordavo);
                    continue;
                }
            }

            return listCompany;
        }
    }
}
