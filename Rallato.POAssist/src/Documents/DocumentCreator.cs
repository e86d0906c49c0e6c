/*
 * Saves a string as a new document-center document in the named category, then stores the note on
 * it and keeps the resulting attachment key.
 */
using Rallato.Common.Documents;
using Rallato.Persist.Core;
using Rallato.Persist.Common;

namespace Rallato.POAssist.Documents
{
    public class DocumentCreator
    {
        private int _dcAttachmentId;

        public int DcAttachmentId
        {
            get { return _dcAttachmentId; }
        }

        /// <summary>
        /// Returns the new document id, or 0 when either the creation or the note update fails.
        /// DcAttachmentId gets the attachment key only when both succeed and is reset to 0
        /// otherwise.
        /// </summary>
        public int SaveStringToDocCenter(string documentString, string documentNote, string categoryName, string postfix, EDocumentFormat documentFormat,
            DocumentAttachmentKey key, IConnection connection)
        {
            DocumentManager dm = new DocumentManager();
            int documentId = 0;
            DCDocumentCategory outCat = dm.GetCategoryByName(categoryName, connection);
            DBOpResult result;
            DCDocumentAttachment attachment;

            result = dm.CreateNewOLEDocumentFromString(documentString, documentFormat, key, out attachment, outCat, postfix, connection);

            if (result.OperationSuccessful)
            {
                // The note needs a second DbUpdate because the creation call takes no note
                // argument.
                attachment.Document.Note = documentNote;
                result = attachment.Document.DbUpdate(connection);
                _dcAttachmentId = 0;
                if (result.OperationSuccessful)
                {
                    documentId = attachment.Document.DocumentId;
                    _dcAttachmentId = (int)attachment.AttachmentKey;
                }
            }
            else
            {
                _dcAttachmentId = 0;
            }
            return documentId;
        }
    }
}
