// Stand-in for Microsoft Word's interop types (Microsoft.Office.Interop.Word) that the embedded
// interop files (Rallato/src/Microsoft/Office/Interop/Word) name but do not hold: the
// Application and Document coclass interfaces and _Document, with the members the letter merge
// (Rallato.Shared.QueryLetterMerge) calls, under Word's GUIDs and dispatch ids. Source compiled by
// Rallato.POAssist beside those files (it extends their _Application and returns their MailMerge). Word itself
// is a Windows COM server: under Mono creating it from its class id fails, the case the merge
// answers with "MS Word not found".
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Application : _Application
    {
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Document
    {
        [DispId(0x1b)]
        MailMerge MailMerge { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x1b)] get; }
        [DispId(0x28)]
        bool Saved { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x28)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x28)] [param: In] set; }
        [DispId(0x451), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        [DispId(0xffff), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Select();
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Document : _Document
    {
    }
}
