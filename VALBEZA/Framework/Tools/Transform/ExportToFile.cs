/*
 * Writes a DataTable or DataGridView to a UTF-8 text file with every value followed by the
 * separator, so each line ends with one. When no path is given a SaveFileDialog asks for one,
 * offering .txt when the separator is a tab and .Csv otherwise. A cancelled dialog ends the export
 * without writing anything. After writing, the file can be opened with the program the shell
 * associates with its extension.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;


namespace VALBEZA.Framework.Tools.Transform
{
    internal static class ExportToFile 
    {
        /// <summary>
        /// Replaced by a new dialog on each GetFileName call.
        /// </summary>
        private static SaveFileDialog _saveFileDialog1;

        /// <summary>
        /// Export DataTable to Text File
        /// </summary>
        /// <param name="dataTable">DataTable that Exports</param>
        /// <param name="fileAddress">Export path</param>
        /// <param name="includeHeader">is export header</param>
        /// <param name="openTextFile">open File after export</param>
        /// <param name="separator">end column last of this separator</param>
        public static void Export(DataTable dataTable, string fileAddress, bool includeHeader, bool openTextFile = true, string separator = "\t")
        {
            if (string.IsNullOrEmpty(fileAddress))
            {
                // A tab separator selects the text filter; any other separator selects the Csv
                // filter.
                fileAddress = GetFileName(separator == "\t");
            }

            // An empty name here means the dialog was cancelled.
            if (string.IsNullOrEmpty(fileAddress))
                return;

            if (string.IsNullOrEmpty(fileAddress))
                return;
            // Passing false overwrites an existing file instead of appending.
            var output = new StreamWriter(fileAddress, false, Encoding.UTF8);

            if (includeHeader)
            {
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    output.Write(dataTable.Columns[i].ColumnName + separator);
                }
            }

            // Runs even when the header is skipped, so the file then begins with an empty line.
            output.WriteLine();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A null or DBNull value concatenates as an empty string, leaving just the
                // separator.
                for (int j = 0; j < dataTable.Columns.Count; j++)
                    output.Write(dataTable.Rows[i][j] + separator);
                output.WriteLine();
            }

            output.Close();

            // Process.Start with a file path opens it in the associated application.
            if (openTextFile)
                Process.Start(fileAddress);
        }

        /// <summary>
        /// Export DataGridView to Text File
        /// </summary>
        /// <param name="dataGridView">DataGridView that Exports</param>
        /// <param name="fileAddress">Export path</param>
        /// <param name="includeHeader">is export header</param>
        /// <param name="openTextFile">open File after export</param>
        /// <param name="separator">end column last of this separator</param>
        public static void Export(DataGridView dataGridView, string fileAddress, bool includeHeader, bool openTextFile = true, string separator = "\t")
        {
            if (string.IsNullOrEmpty(fileAddress))
            {
                 fileAddress =GetFileName(separator == "\t");
            }

            if (string.IsNullOrEmpty(fileAddress))
                return;

            var output = new StreamWriter(fileAddress, false, Encoding.UTF8);

            if (includeHeader)
            {
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    output.Write(dataGridView.Columns[i].HeaderText + separator);
                }
            }

            // As in the DataTable overload, a blank first line is written when includeHeader is
            // false.
            output.WriteLine();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                // Skips the placeholder row for new entries that an editable grid shows at the
                // bottom.
                if (dataGridView.Rows[i].IsNewRow) continue;
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                    output.Write(dataGridView.Rows[i].Cells[j].Value + separator);
                output.WriteLine();
            }

            output.Close();
            if (openTextFile)
                Process.Start(fileAddress);
        }

        private static string GetFileName(bool isTextfile)
        {
            _saveFileDialog1 = new SaveFileDialog();
            if (isTextfile)
                _saveFileDialog1.Filter = "Text TextFile|*.txt";
            else
                _saveFileDialog1.Filter = "Csv TextFile|*.Csv";

            // The dialog result is not checked; on cancel FileName stays empty, which the callers
            // treat as a cancelled export.
            _saveFileDialog1.ShowDialog();
            string fileAddress = _saveFileDialog1.FileName;

            return fileAddress;
        }

    }
}
