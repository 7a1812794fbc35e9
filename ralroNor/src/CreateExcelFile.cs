using System;
using System.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace ralroNor
{
    /// <summary>
    /// Writes a DataTable as an Excel workbook (.xlsx): one sheet named after the table, a header
    /// row of the column names, then one row per data row, every value as text.
    /// </summary>
    public static class CreateExcelFile
    {
        /// <summary>
        /// Creates (or overwrites) the workbook at path, whatever its extension says. Returns true
        /// once it is written; a path that can't be written throws.
        /// </summary>
        public static bool CreateExcelDocument(DataTable dt, string path)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                SheetData sheetData = new SheetData();
                worksheetPart.Worksheet = new Worksheet(sheetData);

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                string sheetName = string.IsNullOrEmpty(dt.TableName) ? "Sheet1" : dt.TableName;
                sheets.Append(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1U, Name = sheetName.Length > 31 ? sheetName.Substring(0, 31) : sheetName });

                Row header = new Row();
                foreach (DataColumn column in dt.Columns)
                {
                    header.Append(TextCell(column.ColumnName));
                }
                sheetData.Append(header);

                foreach (DataRow dataRow in dt.Rows)
                {
                    Row row = new Row();
                    foreach (DataColumn column in dt.Columns)
                    {
                        row.Append(TextCell(dataRow[column] == DBNull.Value ? "" : Convert.ToString(dataRow[column])));
                    }
                    sheetData.Append(row);
                }
                workbookPart.Workbook.Save();
            }
            return true;
        }

        static Cell TextCell(string text)
        {
            return new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
        }
    }
}
