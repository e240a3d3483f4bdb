/*
 * Declares part of Excel's COM collection of tables: adding a table and fetching one by index,
 * with IEnumerable letting foreach walk the collection.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier,
     Guid("00024470-0000-0000-C000-000000000046")]
    public interface ListObjects : IEnumerable
    {
        /// <summary>
        /// Omitted arguments fall back to the declared defaults, a range source and a guessed
        /// header row; the object arguments are marshalled as VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(2085)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ListObject Add([In, Optional, DefaultParameterValue(XlListObjectSourceType.xlSrcRange)] XlListObjectSourceType SourceType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Source, [In, Optional, MarshalAs(UnmanagedType.Struct)] object LinkSource, [In, Optional, DefaultParameterValue(XlYesNoGuess.xlGuess)] XlYesNoGuess XlListObjectHasHeaders, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Destination);

        /// <summary>
        /// DispId 0 makes this indexer the default dispatch member.
        /// </summary>
        [IndexerName("_Default")]
        ListObject this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
