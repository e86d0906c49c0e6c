/*
 * Declares the few members of Word's _Application COM interface used to drive a Word instance.
 * Documents and Selection lead to the collection and selection interfaces, Visible shows or hides
 * the window, Activate brings it forward, and Quit closes it.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Name is the default member, with DispId 0.
    /// </summary>
    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("Name")]
    public interface _Application
    {
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] get; }
        [DispId(6)]
        Documents Documents { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        [DispId(5)]
        Selection Selection { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        /// <summary>
        /// DispId 0x17 is 23; read and write.
        /// </summary>
        [DispId(0x17)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)] [param: In] set; }
        /// <summary>
        /// DispId 0x451 is 1105. SaveChanges takes a WdSaveOptions value; all three arguments are
        /// optional ref VARIANTs.
        /// </summary>
        [DispId(0x451), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Quit([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        [DispId(0x181), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate();
    }
}
