/*
 * Declares .NET views of a COM reporting library's types so managed code can call it through COM
 * interop: an enum of export formats, interfaces for controls, subreports and export options, and
 * an event delegate. TypeIdentifier marks each type for type equivalence, so it is matched to the
 * library's type by GUID and name rather than by a referenced assembly. Interfaces extend one
 * another, and the As... properties return a more specific interface type.
 */
namespace grproLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Values cross COM as int and must equal the library's own numbers, so renumbering breaks
    /// every export call.
    /// </summary>
    [TypeIdentifier("715cbe0f-4f50-46ef-b009-caced3a5c868", "grproLib.GRExportType")]
    [Guid("F28567EB-0F37-4701-A474-2FCB2DC353DD")]
    public enum GRExportType : int
    {
        gretXLS = 1,
        gretTXT = 2,
        gretHTM = 3,
        gretRTF = 4,
        gretPDF = 5,
        gretCSV = 6,
        gretIMG = 7,
    }

    [ComImport, TypeIdentifier]
    [Guid("CDAA7F5B-E100-49B7-93F2-6B66FC93BE55")]
    public interface IGRSubReport : IGRControl
    {
        /// <summary>
        /// In ComImport interfaces, vtable slots follow declaration order, so this
        /// setter-before-getter order must be kept as is.
        /// </summary>
        [DispId(101)]
        GridppReport Report { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)][param: In, MarshalAs(UnmanagedType.Interface)] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier]
    [Guid("07120975-B963-4F75-9B4D-0AC979FEBB5D")]
    public interface IGRControl : IGRObject
    {
        [DispId(40)]
        IGRSubReport AsSubReport { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, TypeIdentifier]
    [Guid("3BB506AB-425B-43B0-BC82-28A61FCCF686")]
    public interface IGRE2TXTOption : IGRE2CellOption
    {
        [DispId(52)]
        bool OnlyExportDetailGrid { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(52)][param: In] set; }
        [DispId(53)]
        bool SupressEmptyLines { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)][param: In] set; }
    }

    [ComImport, Guid("60EB191F-5E63-41E7-807F-C66EC7A8EF26"), TypeIdentifier]
    public interface IGRExportOption
    {
        /// <summary>
        /// The file name is marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(11)]
        IGRE2TXTOption AsE2TXTOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// The scope GUID and name tie this parameterless delegate to the library's FetchRecord event
    /// handler type.
    /// </summary>
    [TypeIdentifier("715cbe0f-4f50-46ef-b009-caced3a5c868", "grproLib._IGridppReportEvents_FetchRecordEventHandler")]
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();
}
