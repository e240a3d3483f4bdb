/*
 * Formats how a WinForms DataGridView displays its data: row numbering and striping, date and
 * currency text produced in CellFormatting handlers, and a grouped number format on columns.
 * Overloads that take column names resolve them to indexes and then share the index-based private
 * formatters. Each date or currency call subscribes another anonymous handler that captures the
 * column index and stays attached to the grid, so repeated calls add handlers instead of replacing
 * them. Only the displayed text changes; the cell values themselves are left as they are.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VALBEZA.Framework.Formating;

namespace VALBEZA.Framework.Tools.UI
{
    public static class DataGridViewFormat
    {
        /// <summary>
        /// Works only on the rows present when it is called; rows added later get no number or
        /// colour until it is called again. Row 0 shows "1" with the even colour, and row 1 shows
        /// "2" with the odd colour. AutoSizeToAllHeaders widens the header column to fit the
        /// longest number.
        /// </summary>
        public static void AutoNumberGrid(DataGridView dg)
        {
            dg.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dg.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int rowIndex = 0; rowIndex < dg.Rows.Count; rowIndex++)
            {
                dg.Rows[rowIndex].HeaderCell.Value = String.Format("{0}", rowIndex + 1);

                if (rowIndex % 2 == 0)
                    dg.Rows[rowIndex].DefaultCellStyle.BackColor = ColorHelper.EvenRowColor();
                else
                    dg.Rows[rowIndex].DefaultCellStyle.BackColor = ColorHelper.OddRowColor();
            }
        }

        public static void ApplyDateFormat(this DataGridView currentDataGridview, int columnIndex)
        {
            GridDateFormater(currentDataGridview, columnIndex);
        }

        public static void ApplyDateFormat(this DataGridView currentDataGridview, string columnName)
        {
            int columnIndex = GetColumnIndex(currentDataGridview, columnName);
            GridDateFormater(currentDataGridview, columnIndex);
        }

        public static void ApplyPriceFormat(this DataGridView currentDataGridview, int[] columnIndexs)
        {
            GridPriceFormater(currentDataGridview, columnIndexs);
        }

        public static void ApplyPriceFormat(this DataGridView currentDataGridview, string[] columnName)
        {
            // The array is sized to the number of names, which is an upper bound on the matches.
            // count tracks how many slots were filled, and Take(count) drops the unused zero
            // slots, which would otherwise format column 0. Names with no matching column are
            // skipped silently, unlike with GetColumnIndex.
            int[] columnIndexs = new int[columnName.Length];
            int count = 0;

            foreach (DataGridViewColumn column in currentDataGridview.Columns)
            {
                if (columnName.Contains(column.Name))
                {
                    columnIndexs[count] = column.Index;
                    count++;
                }
            }

            GridPriceFormater(currentDataGridview, columnIndexs.Take(count).ToArray());
        }

        public static void ApplyCurrencyFormat(this DataGridView currentDataGridview, int columnIndex)
        {
            GridFormaterCurrency(currentDataGridview, columnIndex);
        }

        public static void ApplyCurrencyFormat(this DataGridView currentDataGridview, string columnName)
        {
            int columnIndex = GetColumnIndex(currentDataGridview, columnName);
            GridFormaterCurrency(currentDataGridview, columnIndex);
        }

        /// <summary>
        /// Matches Name exactly and case-sensitively. It throws a plain Exception when nothing
        /// matches, so the name-based date and currency overloads fail before attaching any
        /// handler.
        /// </summary>
        private static int GetColumnIndex(DataGridView currentDataGridView, string columnName)
        {
            foreach (DataGridViewColumn column in currentDataGridView.Columns)
            {
                if (column.Name == columnName)
                    return column.Index;
            }

            throw new Exception("Column not found !");
        }

        private static void GridDateFormater(DataGridView gridview, int columnindex)
        {
            // The lambda captures columnindex and rewrites only e.Value for that column. The "FD"
            // specifier is interpreted by the custom DateFormat provider.
            gridview.CellFormatting += delegate (object sender, DataGridViewCellFormattingEventArgs e)
            {
                if (e.ColumnIndex == columnindex && e.Value != null)
                {
                    e.Value = String.Format(new DateFormat(), "{0:FD}", e.Value);
                }
            };
        }

        private static void GridPriceFormater(DataGridView gridview, int[] columnindexs)
        {
            foreach (int columnindex in columnindexs)
            {
                // "n0" shows thousands separators and no decimals in the current culture, so
                // 1234.6 displays as "1,235" in en-US. It takes effect only for numeric cell
                // values; string values are shown unchanged.
                gridview.Columns[columnindex].DefaultCellStyle.Format = "n0";
            }
        }

        private static void GridFormaterCurrency(DataGridView gridview, int columnindx)
        {
            gridview.CellFormatting += delegate (object sender, DataGridViewCellFormattingEventArgs e)
            {
                // Null and empty values are skipped. Others are read back through ToString and
                // parsed with the current culture; text that will not parse is left as shown. "C0"
                // adds the currency symbol with no decimals, so 1500 shows as "$1,500" in en-US.
                if (e.ColumnIndex == columnindx && e.Value != null && e.Value.ToString() != "")
                {
                    double value;
                    if (double.TryParse(e.Value.ToString(), out value))
                        e.Value = value.ToString("C0");
                }
            };
        }
    }
}
