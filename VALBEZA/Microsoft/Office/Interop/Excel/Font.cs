/*
 * Declares a minimal late-bound COM interface for Excel's font object with only its Bold property;
 * TypeIdentifier and the Guid let it stand in for the matching interop type.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0002084D-0000-0000-C000-000000000046"),
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface Font
    {
        object Bold
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(96)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(96)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
