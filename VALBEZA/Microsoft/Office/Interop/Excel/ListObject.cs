/*
 * Declares part of Excel's COM dispatch interface for a table: its name, whether the header row
 * shows, and its style. The getter and setter of each property share one DispId, so both reach the
 * same dispatch member.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier,
     Guid("00024471-0000-0000-C000-000000000046"), DefaultMember("_Default"),
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ListObject
    {
        /// <summary>
        /// Name crosses as a BSTR in both directions.
        /// </summary>
        string Name
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(110)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        bool ShowHeaders
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2678)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(2678)]
            [param: In]
            set;
        }

        /// <summary>
        /// TableStyle is marshalled as a VARIANT, so it reads and takes an untyped boxed value.
        /// </summary>
        object TableStyle
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1504)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(1504)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
