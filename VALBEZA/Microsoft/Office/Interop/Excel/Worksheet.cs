/*
 * Declares the sheet members the program calls: DisplayRightToLeft for direction, Range and Rows
 * for cells, ListObjects for tables and Paste for clipboard content.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Range and Rows return a Range whose default indexer takes the cell or row arguments, so
    /// worksheet.Range["A1:B2", Type.Missing] reads as in the interop assembly.
    /// </summary>
    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier,
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet
    {
        /// <summary>
        /// True puts column A at the right edge of the window; cell addresses and values stay as
        /// they are.
        /// </summary>
        bool DisplayRightToLeft
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1774)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1774)]
            [param: In]
            set;
        }

        Range Range
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(197)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Range Rows
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(258)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ListObjects ListObjects
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2259)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// With Destination left out, Excel pastes the clipboard at the sheet's current selection,
        /// so the target range has to be selected first.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(211)]
        void Paste([In, Optional, MarshalAs(UnmanagedType.Struct)] object Destination, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Link);
    }
}
