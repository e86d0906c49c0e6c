/*
 * Declares one call that returns a DocAttachmentRecord from the implementing object.
 */
namespace Rallato.PORep.Documents
{
    public interface IGetAttachmentSubRecord
    {
        DocAttachmentRecord GetAttachmentSubRecord();
    }
}
