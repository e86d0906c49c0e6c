/*
 * Declares the slice of Word's MailMerge COM interface used here. A caller sets Destination, calls
 * OpenDataSource to attach the data, then calls Execute to run the merge. Calls go through the
 * declared DispIds, so each id must match Word's.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00020920-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface MailMerge
    {
        /// <summary>
        /// Takes a WdMailMergeDestination value; for example, wdSendToPrinter (1) sends merged
        /// output to the printer instead of a new document.
        /// </summary>
        [DispId(3)]
        Microsoft.Office.Interop.Word.WdMailMergeDestination Destination { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        /// <summary>
        /// DispId 0x69 is 105. Pause is optional and can be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        void Execute([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Pause);
        /// <summary>
        /// DispId 0x70 is 112. Only Name is a required BSTR; the fifteen ref object parameters
        /// after it are optional VARIANTs that callers may omit.
        /// </summary>
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenDataSource([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object LinkToSource, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Revert, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Connection, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SQLStatement, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SQLStatement1, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OpenExclusive, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SubType);
    }
}
