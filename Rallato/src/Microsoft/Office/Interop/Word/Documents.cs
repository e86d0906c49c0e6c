/*
 * Declares the Word Documents collection as an embedded COM interface, with Add as its one member,
 * so Word can be driven without a separate interop assembly.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and TypeIdentifier attributes let the runtime treat this interface as the same type
    /// as Word's own declaration.
    /// </summary>
    [ComImport, Guid("0002096C-0000-0000-C000-000000000046"), DefaultMember("Item"), TypeIdentifier]
    public interface Documents : IEnumerable
    {
        /// <summary>
        /// Each argument is an optional ref VARIANT that the caller may leave out, which lets Word
        /// use its defaults.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        Document Add([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Template, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object NewTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object DocumentType, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Visible);
    }
}
