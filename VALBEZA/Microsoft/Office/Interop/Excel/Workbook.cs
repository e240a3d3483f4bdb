/*
 * Gives a workbook's sheets through Worksheets; the Sheets indexer returns each sheet as a
 * dispatch object, which is then cast to Worksheet.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier,
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        Sheets Worksheets
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(494)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
