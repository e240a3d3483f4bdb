/*
 * Copies tabular data from a DataTable, a DataGridView or a List<T> into a new Excel workbook over
 * COM Interop and shows it to the user. Each public Export first calls GetWorkbooks, which starts
 * Excel, swaps the thread culture to fa-IR and returns the first worksheet. The DataTable and
 * List<T> overloads fill an object[,] whose row 0 is the header, then BulkCopyToExcel writes it in
 * one assignment and formats it as a table. The DataGridView overload instead pastes the grid
 * through the clipboard. Every overload ends by making Excel visible and restoring the saved
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using Clipboard = System.Windows.Forms.Clipboard;
using DataObject = System.Windows.Forms.DataObject;
using DataTable = System.Data.DataTable;

namespace VALBEZA.Framework.Tools.Transform
{
    internal static class ExportToExcel
    {
        /// <summary>
        /// Export DataTable to Excel file through Interop
        /// </summary>
        /// <param name="dt">DataTable which exports all data</param>
        /// <param name="selectedColumns"> select columns name to export(if is null , export all of columns) /// keyvalue( first is columnDataTablesource /// second is new column or string)</param>
        /// <param name="includeHeader">is export header</param>
        /// <param name="tableStyle">table design</param>
        /// <param name="direction">direction of the sheet</param>
        public static void Export(DataTable dt, Dictionary<string, string> selectedColumns, bool includeHeader, TableStyle tableStyle = TableStyle.TableStyleLight13, WorksheetDirection direction = WorksheetDirection.RightToLeft)
        {
            // A null or empty table returns before Excel is started, so no Excel process or
            // culture change happens.
            if (dt == null || dt.Rows.Count == 0)
                return;

            // With a non-empty selection the array width is the number of dictionary entries, not
            // the number of table columns.
            int columnsCount = dt.Columns.Count;
            if (selectedColumns != null && selectedColumns.Count > 0)
                columnsCount = selectedColumns.Count;
            int rowsCount = dt.Rows.Count;

            Workbook workbook;
            Worksheet worksheet;
            CultureInfo currentCi;
            Workbooks workbooks;
            // GetWorkbooks changes the thread culture and returns the old one in currentCi, which
            // must be put back at the end of this method.
            Application excel = GetWorkbooks(out workbook, out worksheet, out currentCi, out workbooks);
            // Overrides the right-to-left default that GetWorkbooks sets, so a LeftToRight request
            // takes effect.
            worksheet.DisplayRightToLeft = direction == WorksheetDirection.RightToLeft;

            // One extra row holds the header, so data row i of the table lands at array row i + 1.
            object[,] arr = new object[rowsCount + 1, columnsCount];
            int countColumn = 0;   //نشانگر تعداد ستون نشان داده شده

            //ردیف اول جدول اکسل نام ستون های جدول مورد نظر است 
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                // All returns true when no key matches this column name case-insensitively, so
                // unselected columns are skipped and leave no gap in the array.
                if (selectedColumns != null && selectedColumns.Count > 0 && selectedColumns.All(colName => colName.Key.ToLower() != dt.Columns[col].ColumnName.ToLower()))
                    continue;

                // Header text comes from the dictionary value, so { "Name" -> "Customer" } puts
                // "Customer" over the Name column; column order still follows the DataTable, not
                // the dictionary.
                if (selectedColumns != null && selectedColumns.Count > 0)
                    arr[0, countColumn] = selectedColumns.First(colName => colName.Key.ToLower() == dt.Columns[col].ColumnName.ToLower()).Value;
                else
                    arr[0, countColumn] = dt.Columns[col].ColumnName;

                countColumn++;
            };

            // Same selection test as the header loop, so each value lines up under the header
            // written for it.
            for (int i = 0; i < rowsCount; i++)
            {
                // Restarts the compacted output column index for every row.
                countColumn = 0;
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    if (selectedColumns != null && selectedColumns.Count > 0 && selectedColumns.All(colName => colName.Key.ToLower() != dt.Columns[col].ColumnName.ToLower()))
                        continue;

                    // The value is read by its source column index but written at the compacted
                    // position countColumn.
                    arr[i + 1, countColumn] = dt.Rows[i].ItemArray[col];
                    countColumn++;
                }
            }

            // Passing rowsCount, not rowsCount + 1, is correct because GetExcelRange adds the
            // header row itself.
            BulkCopyToExcel(rowsCount, columnsCount, tableStyle, arr, worksheet, includeHeader, direction);
            // Excel is shown only after the data and formatting are in place.
            excel.Visible = true;
            Thread.CurrentThread.CurrentCulture = currentCi;
        }

        /// <summary>
        /// Export Datagridview to Excel file using Interop
        /// </summary>
        /// <param name="dg">DataGridview which exports all data</param>
        /// <param name="includeHeader">is export header</param>
        /// <param name="tableStyle">table design</param>
        /// <param name="direction">direction of the sheet</param>
        public static void Export(DataGridView dg, bool includeHeader, TableStyle tableStyle = TableStyle.TableStyleLight13, WorksheetDirection direction = WorksheetDirection.RightToLeft)
        {
            // Returns before starting Excel when there is nothing to export.
            if (dg == null || dg.Rows.Count == 0)
                return;
            Workbook workbook;
            Worksheet worksheet;
            CultureInfo currentCi;
            Workbooks workbooks;
            Application excel = GetWorkbooks(out workbook, out worksheet, out currentCi, out workbooks);
            worksheet.DisplayRightToLeft = direction == WorksheetDirection.RightToLeft;
            
            // Row headers are hidden during the copy so the clipboard text has no leading
            // row-header column; the saved value is restored afterwards.
            bool showRowHeader = dg.RowHeadersVisible;
            dg.RowHeadersVisible = false;
            // Makes the clipboard content start with the column header texts, which FormatAsTable
            // then treats as the table header row.
            dg.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dg.SelectAll();
            // GetClipboardContent copies only the selected cells, so SelectAll before it means the
            // whole grid.
            DataObject dataObj = dg.GetClipboardContent();

            if (dataObj != null)
                Clipboard.SetDataObject(dataObj, true);

            // GetExcelRange adds one row for the header, e.g. 10 rows and 3 columns give "A1:C11".
            Range range = worksheet.Range[GetExcelRange(dg.Rows.Count, dg.Columns.Count), Type.Missing];
            // Pastes whatever is on the clipboard into the range, replacing the user's previous
            // clipboard contents.
            worksheet.Paste(range, false);
            FormatAsTable(range, "Table1", tableStyle.ToString(), includeHeader, direction);
            dg.RowHeadersVisible = showRowHeader;
            dg.ClearSelection();

            excel.Visible = true;
            Thread.CurrentThread.CurrentCulture = currentCi;

           
        }

        /// <summary>
        /// Export a Generic List of T to Excel file using Interop
        /// </summary>
        /// <param name="list"> Generic List of T which exports all data</param>
        /// <param name="selectedColumns"> select columns name to export(if is null , export all of columns) /// keyvalue( first is propertyname /// second is new column or string)</param>
        /// <param name="includeHeader">is export header</param>
        /// <param name="tableStyle">table design</param>
        /// <param name="direction">direction of the sheet</param>
        public static void Export<T>(List<T> list, Dictionary<string, string> selectedColumns, bool includeHeader, TableStyle tableStyle = TableStyle.TableStyleLight13, WorksheetDirection direction = WorksheetDirection.RightToLeft)
        {
            if (list == null || list.Count == 0)
                return;

            Workbook workbook;
            Worksheet worksheet;
            CultureInfo currentCi;
            Workbooks workbooks;

            Application excel = GetWorkbooks(out workbook, out worksheet, out currentCi, out workbooks);

            // Columns are the public properties of T found by reflection.
            int columnsCount = typeof(T).GetProperties().Count();
            if (selectedColumns != null && selectedColumns.Count > 0)
                columnsCount = selectedColumns.Count;
            int rowsCount = list.Count;

            object[,] rawData = new object[rowsCount + 1, columnsCount];

            // AddHeader and AddRows apply the same case-insensitive selection in the same property
            // order, so headers and values stay aligned.
            AddHeader<T>(rawData, selectedColumns);
            AddRows(list, rawData, rowsCount, selectedColumns);

            BulkCopyToExcel(rowsCount, columnsCount, tableStyle, rawData, worksheet, includeHeader, direction);

            excel.Visible = true;
            Thread.CurrentThread.CurrentCulture = currentCi;
        }

        /// <summary>
        /// Fills row 0 with property names or, when a selection is given, with the dictionary value
        /// mapped to each selected property.
        /// </summary>
        private static void AddHeader<T>(object[,] rawData, Dictionary<string, string> selectedColumns)
        {
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();
            int countColumn = 0;   //نشانگر تعداد ستون نشان داده شده

            //ردیف اول جدول اکسل نام ستون های جدول مورد نظر است 
            for (int i = 0; i < propertyInfos.Count(); i++)
            {
                if (selectedColumns != null && selectedColumns.Count > 0 && selectedColumns.All(colName => colName.Key.ToLower() != propertyInfos[i].Name.ToLower()))
                    continue;

                if (selectedColumns != null && selectedColumns.Count > 0)
                    rawData[0, countColumn] = selectedColumns.First(colName => colName.Key.ToLower() == propertyInfos[i].Name.ToLower()).Value;
                else
                    rawData[0, countColumn] = propertyInfos[i].Name;

                countColumn++;
            };
        }
        /// <summary>
        /// Fills rows 1..rowsCount with each selected property value of list[i], converted to
        /// string, compacting skipped properties out.
        /// </summary>
        private static void AddRows<T>(IList<T> list, object[,] rawData, int rowsCount, Dictionary<string, string> selectedColumns)
        {
            PropertyInfo[] propertyInfos = typeof(T).GetProperties();
            int countColumn = 0;   //نشانگر تعداد ستون نشان داده شده
            for (int i = 0; i < rowsCount; i++)
            {
                for (int j = 0; j < propertyInfos.Count(); j++)
                {
                    if (selectedColumns != null && selectedColumns.Count > 0 &&
                        selectedColumns.All(colName => colName.Key.ToLower() != propertyInfos[j].Name.ToLower()))
                        continue;

                    PropertyInfo pro = typeof(T).GetProperty(propertyInfos[j].Name);
                    // Convert.ToString turns a null property value into an empty string, and every
                    // cell is written as text rather than a number or date.
                    rawData[i + 1, countColumn] = Convert.ToString(pro.GetValue(list[i], null));
                    countColumn++;
                }

                // Reset after each row so the next row starts at column 0 of the array.
                countColumn = 0;
            }
        }
        /// <summary>
        /// Writes the whole array to the sheet in one Value2 assignment, which avoids one COM call
        /// per cell.
        /// </summary>
        private static void BulkCopyToExcel(int rowsCount, int columnsCount, TableStyle tableStyle, object[,] rawData, Worksheet worksheet, bool includeHeader, WorksheetDirection direction)
        {

            
           
         
            // The range must match the array size exactly, e.g. 10 rows and 3 columns give
            // "A1:C11".
            string excelrange = GetExcelRange(rowsCount, columnsCount);
          
            worksheet.Range[excelrange, Type.Missing].Value2 = rawData;

            Range range = worksheet.Range[excelrange, Missing.Value];
            // The table name is fixed, which works because each export creates a fresh workbook.
            FormatAsTable(range, "Table1", tableStyle.ToString(), includeHeader, direction);

          
            //set  bold header
            ((Range)worksheet.Rows[1, Type.Missing]).Font.Bold = true;



            // Forces a garbage collection and waits for finalizers so unreferenced Interop
            // wrappers are finalized now rather than later.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
        #region tools excel sheet

        /// <summary>
        /// Converts a 1-based column count to Excel letters and builds the range from A1 down to
        /// row rowsCount + 1.
        /// </summary>
        private static string GetExcelRange(int rowsCount, int columnsCount)
        {
            string excelrange = string.Empty;
            string columnListChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int LengthColumn = columnListChar.Length;
            if (columnsCount > LengthColumn)
            {

                // Worked example: 28 columns gives (27 / 26) - 1 = 0, so "A"; then 27 % 26 = 1
                // adds "B", yielding "AB". 26 columns skip this branch and give "Z".
                excelrange = columnListChar.Substring((columnsCount - 1) / LengthColumn - 1, 1);


            }
            excelrange = excelrange + columnListChar.Substring((columnsCount - 1) % LengthColumn,
                                                               1);
            return string.Format("A1:{0}{1}", excelrange, rowsCount + 1);
        }
        private static Application GetWorkbooks(out Workbook workbook, out Worksheet worksheet, out CultureInfo currentCi, out Workbooks workbooks)
        {
            // Creating the Application starts an Excel instance, which stays running and is later
            // shown to the user.
            var excel = new Application();
            currentCi = Thread.CurrentThread.CurrentCulture;
            // The fa-IR culture stays in force on this thread until the calling Export restores
            // currentCi.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fa-IR");
            workbooks = excel.Workbooks;
            // The xlWBATWorksheet template creates a workbook with a single worksheet.
            workbook = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
            // Interop collections are 1-based, so index 1 is the first sheet.
            worksheet = (Worksheet)workbook.Worksheets[1];
            worksheet.DisplayRightToLeft = true;



            return excel;
        }
        private static void FormatAsTable(Range sourceRange, string tableName,
                                 string tableStyleName, bool includeHeader, WorksheetDirection direction)
        {
            // The range's first row is always declared as headers, so it must hold the header row
            // even when includeHeader later hides it.
            sourceRange.Worksheet.ListObjects.Add(
                SourceType: XlListObjectSourceType.xlSrcRange,
                Source: sourceRange,
                XlListObjectHasHeaders: XlYesNoGuess.xlYes).Name = tableName;

            sourceRange.Select();

            sourceRange.Worksheet.ListObjects[tableName].TableStyle = tableStyleName;
            // ShowHeaders only toggles the header row's display; the header values are still in
            // the sheet.
            sourceRange.Worksheet.ListObjects[tableName].ShowHeaders = includeHeader;

            // Cell alignment follows the sheet direction: right for RightToLeft, left otherwise.
            sourceRange.HorizontalAlignment = direction == WorksheetDirection.RightToLeft
                                                  ? XlHAlign.xlHAlignRight
                                                  : XlHAlign.xlHAlignLeft;
        }

        #endregion

    }
}
