/*
 * Declares the Range members the program calls: a cell or row lookup inside the range, values read
 * or written through Value2, the owning sheet, its font, horizontal alignment and Select. Each
 * call goes through IDispatch by the DispId given.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier,
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        /// <summary>
        /// DispId 0 is Excel's Item, so range[row, column] gives the cell at that position, counted
        /// from 1 from the range's top-left cell; for example, range[2, 1] on B3:D9 is B4.
        /// </summary>
        [IndexerName("_Default")]
        Range this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The cell values; a two-dimensional object array fills the whole range in one call.
        /// </summary>
        object Value2
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1388)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1388)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        Worksheet Worksheet
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(348)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Font Font
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(146)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Typed object because Excel exposes a VARIANT; set it with an XlHAlign value such as
        /// xlHAlignRight.
        /// </summary>
        object HorizontalAlignment
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(136)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(136)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Excel fails this call unless the range's sheet is the active one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(235)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Select();
    }
}
