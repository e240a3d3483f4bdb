namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier,
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets
    {
        /// <summary>
        /// A sheet by 1-based number or by name, returned as a dispatch object.
        /// </summary>
        [IndexerName("_Default")]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
