/*
 * Declares the contracts for entities that carry document attachments, for document pages and
 * their images, for editable documents that make blank pages, and for a manager that adds,
 * removes, copies, moves, unpacks and deletes stored documents. It also has a helper that maps a
 * page format to the file extension it is saved under. The interfaces carry no behaviour; the
 * extension switch is the only code that runs. Several formats share one extension, so an
 * extension cannot be turned back into a single format.
 */
using System;
using System.Drawing;

namespace Rallato.Common.Documents
{
    /// <summary>
    /// An entity documents can be attached to (patient, provider, employer, carrier, referral).
    /// </summary>
    public interface IDocumentAttachmentEntity
    {
        DocumentAttachmentKey AttachmentKey { get; }
        bool IsValid { get; }
        string Name_AttachmentNode { get; }
        string Name_TitleBar { get; }
        string Email_Address { get; }
    }

    public interface IDocumentPage
    {
        /// <summary>
        /// PageData is an untyped object, so a reader checks Type before casting it to the content
        /// it expects.
        /// </summary>
        object PageData { get; set; }
        EDocumentFormat Type { get; }
    }

    public interface IDocumentImagePage
    {
        EImageOrientation Orientation { get; set; }
        Image CachedImage { get; }
    }

    public interface IEditableDocument
    {
        IDocumentPage CreateBlankPage();
    }

    public interface IAttachmentManager
    {
        /// <summary>
        /// The two overloads take the image either from a file on disk or from an Image already in
        /// memory, each with the same maxResolution argument.
        /// </summary>
        void AddImageFileToDocument(IAttachmentData attachRecord, string fileName, int maxResolution);
        void AddImageFileToDocument(IAttachmentData attachRecord, Image image, int maxResolution);
        bool DeleteDocument(int key);
        bool UnpackDocuments(int key, string unpackDirectory);
        double GetTotalFileSize(int claimId);
        void RemoveItemFromDocument(IAttachmentData attachRecord);
        Image GetImageForAttachment(IAttachmentData data);
        Image GetImageForAttachmentIntoMemoryStream(IAttachmentData data);
        bool CopyDocument(int sourceId, int destId);
        bool MoveDocument(int sourceId, int destId);
    }
}

namespace Rallato.Common.Documents
{
    public static class DocumentExtensionHelper
    {
        /// <summary>
        /// The file extension (with its dot) a page of the format is saved under; empty for the
        /// formats that have no file of their own (none, claim forms, OLE objects, XML data).
        /// </summary>
        public static string GetDefaultExtension(EDocumentFormat format)
        {
            // Formats are grouped by shared extension: both image formats give .jpg, four
            // text-like formats give .txt, RTF and doc_OleText give .rtf, and XML and DCXMLv1 give
            // .xml. For example, DrxImage yields ".jpg".
            switch (format)
            {
                case EDocumentFormat.Image:
                case EDocumentFormat.DrxImage:
                    return ".jpg";
                case EDocumentFormat.PDF:
                    return ".pdf";
                case EDocumentFormat.TraysheetReport:
                case EDocumentFormat.TextReport:
                case EDocumentFormat.PlainText:
                case EDocumentFormat.Electronic:
                    return ".txt";
                case EDocumentFormat.HTML:
                    return ".html";
                case EDocumentFormat.RTF:
                case EDocumentFormat.doc_OleText:
                    return ".rtf";
                case EDocumentFormat.XML:
                case EDocumentFormat.DCXMLv1:
                    return ".xml";
                case EDocumentFormat.CSV:
                    return ".csv";
                case EDocumentFormat.Excel:
                    return ".xls";
                // Any value not listed falls here and gets an empty string, so callers must handle
                // a missing extension rather than expect one that starts with a dot.
                default:
                    return string.Empty;
            }
        }
    }
}
