/*
 * Declares only the Excel enumeration members the program passes. TypeIdentifier ties each enum to
 * Excel's type by scope and name, so each value goes over as its plain number and must equal
 * Excel's.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlListObjectSourceType")]
    public enum XlListObjectSourceType
    {
        xlSrcRange = 1
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlYesNoGuess")]
    public enum XlYesNoGuess
    {
        xlGuess = 0,
        xlYes = 1
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlWBATemplate")]
    public enum XlWBATemplate
    {
        /// <summary>
        /// Given to Workbooks.Add, it makes a new workbook holding a single worksheet.
        /// </summary>
        xlWBATWorksheet = -4167
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlHAlign")]
    public enum XlHAlign
    {
        xlHAlignRight = -4152,
        xlHAlignLeft = -4131
    }
}
