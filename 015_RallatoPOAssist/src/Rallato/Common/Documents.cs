using System;
using System.Drawing;

namespace Rallato.Common.Documents
{
    /// <summary>
    /// What a document category's attachments stand for on a claim.
    /// </summary>
    public enum EAttachmentRequirement : short
    {
        None = 0,
        LaboratorySlip = 1,
    }

    /// <summary>
    /// The kind of electronic transmission an attachment zip belongs to.
    /// </summary>
    public enum ElectronicAttachmentTarget : short
    {
        Claim = 0,
        DDX = 1,
        LabCase = 2,
    }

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

    /// <summary>
    /// One image attached to an electronic transmission (claim, DDX, lab case).
    /// </summary>
    public interface IAttachmentData
    {
        int Id { get; }
        int TargetId { get; }
        int AttachmentKey { get; }
        string AttachmentSource { get; }
        string Description { get; }
    }

    public interface IAttachmentManager
    {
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
