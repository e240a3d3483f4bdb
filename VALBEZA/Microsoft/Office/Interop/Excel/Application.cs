/*
 * Declares only the Excel members the program uses, as embedded COM types tied to Excel's own by
 * TypeIdentifier. Each accessor reaches Excel through IDispatch by its DispId, so those ids must
 * match Excel's.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Embedded view of Excel's Application; new Application() creates Excel through the coclass.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier,
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        bool Visible
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(558)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(558)]
            [param: In]
            set;
        }

        Workbooks Workbooks
        {
            [MethodImpl(MethodImplOptions.PreserveSig), DispId(572)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Has no members; it only carries the CLSID that new Application() activates.
    /// </summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046")]
    public class ApplicationClass
    {
    }
}
