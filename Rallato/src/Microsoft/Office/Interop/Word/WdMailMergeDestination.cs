/*
 * Lists the output targets a mail merge can send to; the value goes into MailMerge.Destination.
 */
namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdMailMergeDestination")]
    public enum WdMailMergeDestination
    {
        wdSendToNewDocument = 0,
        wdSendToPrinter = 1,
        wdSendToEmail = 2,
        wdSendToFax = 3
    }
}
