/*
 * Exposes Word's current selection through a single Text property, which can be read or written as
 * a BSTR.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Text is marked as the default member, with DispId 0.
    /// </summary>
    [ComImport, Guid("00020975-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("Text")]
    public interface Selection
    {
        [DispId(0)]
        string Text { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
