/*
 * Wraps one stored document record together with its lazily loaded page list, its attachments and
 * a write handle on its page file, and writes changes to the database through add, update, delete,
 * reload, merge, diverge and unfile operations. The record holds the persisted fields. The page
 * list comes from the manager's page loader and carries its own modified flag. The add, update,
 * delete and reload paths first call Validate with an operation kind and go on only when it
 * succeeds. Merge, diverge and unfile suspend the manager's events and resume them at the end.
 * Page saving goes through the nested locker, which releases its file handle during the write and
 * then restores it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Rallato.Common;
using Rallato.Common.Documents;
using Rallato.Imaging;
using Rallato.PORep.Claims;
using Rallato.PORep.Documents;
using Rallato.PORep.Reports;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// Stands for a single document and reads most of its state from the record and the page list;
    /// the two long-lived resources it owns are the locker and any temporary page files, which
    /// Close releases.
    /// </summary>
    public class DCDocument : IEditableDocument, IDBAware
    {
        /// <summary>
        /// Limit enforced only by MergeDocuments, which truncates the combined note to this many
        /// characters.
        /// </summary>
        public const int MAX_DOCUMENT_NOTE_LENGTH = 1000;
        /// <summary>
        /// Checked by IsValidDescription, so a longer description fails both add and update
        /// validation.
        /// </summary>
        public const int MAX_DOCUMENT_DESC_LENGTH = 40;
        /// <summary>
        /// Placeholder description for documents built by the shorter CreateBlankDocument overload;
        /// at 30 characters it is within the description limit, so such documents pass add
        /// validation.
        /// </summary>
        public const string TEMPORARY_DOCUMENT_DESCRIPTION = "Temporary-Document-Description";

        /// <summary>
        /// Progress callback signature; OnPageFileUpdate passes both arguments through unchanged.
        /// </summary>
        public delegate void PageFileUpdateEventHandler(string operationDescription, int percentDone);

        /// <summary>
        /// Static, so a handler receives progress raised for every document instance, not just one.
        /// </summary>
        public static event PageFileUpdateEventHandler PageFileUpdateEvent;

        private readonly IGenericAnnotationRecord _annotationRecord;
        /// <summary>
        /// Category cache filled by the Category getter from the manager and cleared by Reload, so
        /// the next read fetches it again.
        /// </summary>
        private DCDocumentCategory _docCategory;
        /// <summary>
        /// Null only for instances built through the manager-only constructor, which is why IsValid
        /// checks it.
        /// </summary>
        private readonly DCDocumentRecord _documentRecord;
        protected readonly DocumentManager _theMan;
        /// <summary>
        /// Null means not loaded. Close, ClearCachedPageData, Reload and Diverge reset it so the
        /// next page access loads from the page loader again.
        /// </summary>
        private DCXML _pagesInfo;
        /// <summary>
        /// Created by the first LockPageFile and then reused. Close disposes it, and Reload and
        /// Diverge dispose it when it holds a lock.
        /// </summary>
        private DocumentLocker _locker;

        public  bool CanBeUnpacked()
        {
            // Delegates to the manager's page loader, passing only the document id.
            return _theMan.DocumentPageLoader.CanBeUnpacked(DocumentId);
        }
        /// <summary>
        /// Leaves the record null, so IsValid is false and members that read the record cannot be
        /// used on this instance.
        /// </summary>
        internal DCDocument(DocumentManager theMan)
        {
            _theMan = theMan;
            AllAttachmentsLoaded = false;
        }
        /// <summary>
        /// Builds a record from the id alone; the fields it then holds depend on DCDocumentRecord.
        /// </summary>
        public DCDocument(DocumentManager theMan,int documentId)
        {
            _documentRecord = new DCDocumentRecord(documentId);
            _theMan = theMan;
        }
        /// <summary>
        /// Takes the given record as is, which is how CreateBlankDocument produces unsaved
        /// documents.
        /// </summary>
        internal DCDocument(DocumentManager theMan,DCDocumentRecord dc)
        {
            _documentRecord = dc;
            _theMan = theMan;
        }
        /// <summary>
        /// Dispose and the finalizer both run Close, which releases the page-file lock and deletes
        /// page files kept in the temp directory.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Running Close on collection removes temp page files even when Dispose was never called.
        /// </summary>
        ~DCDocument()
        {
            Dispose();
        }

        void Close()
        {
            // Disposing the locker zeroes its count and closes the file handle, whatever the
            // nesting depth.
            if(_locker!=null)
                _locker.Dispose();
            if(_pagesInfo!=null && _pagesInfo.Pages.Count>0)
            {
                // Only these formats have their pages scanned and cleared; for any other format
                // the loaded page list stays in place.
                if (DocumentFormat == EDocumentFormat.Electronic || DocumentFormat == EDocumentFormat.Image ||
                    DocumentFormat == EDocumentFormat.PDF || DocumentFormat == EDocumentFormat.TraysheetReport ||
                    DocumentFormat == EDocumentFormat.TextReport)
                {
                    foreach (DCPage page in _pagesInfo.Pages)
                    {
                        try
                        {
                            // A page file is deleted only when its path starts with the system
                            // temp directory, compared without regard to case. For example, with a
                            // temp path of C:\Temp\, a page at c:\temp\p1.tif is deleted and one
                            // at D:\Docs\p1.tif is left.
                            if (string.Compare(page.PageData as string, 0, Path.GetTempPath(), 0, Path.GetTempPath().Length, true) == 0)
                            {
                                if (File.Exists(page.PageData as string))
                                {
                                    File.Delete(page.PageData as string);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed delete is logged and the loop moves on to the next page.
                            Console.WriteLine("There was an error deleting temporary file : " + e.Message);
                        }

                    }
                    // Clearing the list and nulling it makes the next page access reload from the
                    // page loader.
                    _pagesInfo.Pages.Clear();
                    _pagesInfo = null;
                }
            }
        }
        /// <summary>
        /// Raises progress only when at least one handler is subscribed.
        /// </summary>
        internal static void OnPageFileUpdate(string description,int percentDone)
        {
            if (PageFileUpdateEvent != null)
                PageFileUpdateEvent(description,percentDone);
        }
        /// <summary>
        /// Lets callers skip computing progress when nothing is listening.
        /// </summary>
        internal static bool IsPageFileUpdateListenersRegistered
        {
            get { return PageFileUpdateEvent != null; }
        }
        public virtual int DocumentId
        {
            get { return _documentRecord.DocId; }
        }
        /// <summary>
        /// The integer id widened to long.
        /// </summary>
        public virtual long DocumentKey
        {
            get { return DocumentId; }
        }
        public virtual bool IsValid
        {
            // An id of 0 marks a document that has not been inserted; LoadDocumentPages gives such
            // a document an empty page list.
            get { return _documentRecord != null && DocumentId != 0; }
        }
        public virtual bool IsDirty
        {
            // Dirty when either the record fields or the loaded page list changed; a page list
            // that was never loaded counts as unmodified.
            get { return _documentRecord.Dirty || DocumentPageModified; }
        }
        public virtual DCDocumentCategory Category
        {
            get
            {
                if (_docCategory == null)
                    _docCategory = _theMan.GetCachedCategory(_documentRecord.CategoryId);
                return _docCategory;
            }
            set
            {
                if (value == null)
                    throw new InvalidOperationException("A null category may not be assigned to a document");
                // When the value equals the current category the record is left untouched, so the
                // reserved-name check runs only on a real change.
                if(Category != value)
                {
                    // Checks the new value: the reserved missing-category cannot be assigned by
                    // this setter.
                    if (DCDocumentCategory.IsMissingCategory(value.Name))
                        throw new InvalidOperationException("Reserved category may not be assigned to a normal document.");
                    // Setting both the record id and the cache stops the getter from fetching
                    // again.
                    _documentRecord.CategoryId = value.Key;
                    _docCategory = value;
                }
            }
        }

        /// <summary>
        /// Uses a loader that is created and disposed on each call; the result reports whether
        /// recompression succeeded for this id and format.
        /// </summary>
        public bool ReCompressImages()
        {
            using (ObfuscateDocumentLoader loader = new ObfuscateDocumentLoader())
            {
                return loader.ReCompressImages(DocumentId, this.DocumentFormat);
            }
        }
        
        /// <summary>
        /// Same pattern as ReCompressImages: a loader used for one call, keyed by the document id
        /// only.
        /// </summary>
        public bool DoSimpleZeniReEncrypt()
        {
            using (ObfuscateDocumentLoader loader = new ObfuscateDocumentLoader())
            {
                return loader.DoSimpleZeniReEncrypt(DocumentId);
            }
        }

        /// <summary>
        /// Reads the cached category directly and skips the lazy load in Category, so Category must
        /// have been read or set first.
        /// </summary>
        internal virtual int CategoryId
        {
            get { return _docCategory.Key; }
        }
        public byte X12DefId
        {
            get
            {
                return _documentRecord.X12DefId;
            }
            set
            {
                _documentRecord.X12DefId = value;
            }
        }
        public virtual string Description
        {
            get { return _documentRecord.Description; }
            set
            {
                // Blank and whitespace-only values are rejected, and the stored value is trimmed:
                // "  Lab  " becomes "Lab". Length is not checked here; IsValidDescription checks
                // it when the document is saved.
                if (value == null || value.Trim().Length == 0)
                    throw new InvalidOperationException("A document descrition cannot be empty.");
                _documentRecord.Description = value.Trim();
            }
        }

        /// <summary>
        /// Governs whether LockPageFile will lock the page file and whether PageFileIsLocked will
        /// try a trial lock.
        /// </summary>
        public virtual bool DocumentDataCanBeEdited
        {
            get
            {
                // True only for a valid, unlocked document whose format is not one of the listed
                // kinds. An unlocked Electronic or ClaimForm document qualifies; a PDF never does.
                return (IsValid && !IsLocked && (DocumentFormat != EDocumentFormat.PDF && DocumentFormat != EDocumentFormat.Image && DocumentFormat != EDocumentFormat.TextReport && DocumentFormat != EDocumentFormat.TraysheetReport && DocumentFormat != EDocumentFormat.CSV && DocumentFormat != EDocumentFormat.Excel && DocumentFormat != EDocumentFormat._837Electronic));
            }
        }
        public virtual string Note
        {
            get { return _documentRecord.Note; }
            set { _documentRecord.Note = value; }
        }
        public virtual DateTime ReferenceDate
        {
            get { return _documentRecord.CreateDate; }
            set
            {
                // A locked document keeps its reference date.
                if (IsLocked)
                    throw new InvalidOperationException("The create date may not be modified on a locked document");
                // The equality check rejects only the exact dates 200 years before or after today.
                if (value == DateTime.Today.AddYears(-200) || value == DateTime.Today.AddYears(200))
                    throw new InvalidOperationException("Attempt to set the create date out of range.");
                _documentRecord.CreateDate = value;
            }
        }
        public virtual DateTime ModifiedDate
        {
            get { return _documentRecord.ModifiedDate; }
        }
        public virtual DateTime LockedDate
        {
            get
            {
                return _documentRecord.LockedDate;
            }
            set
            {
                // The locked date can be written only while its current year is 1800 or earlier;
                // after that, assignments are ignored without an error.
                if (LockedDate.Year <= 1800)
                {
                    _documentRecord.LockedDate = value;
                }
            }
        }

        public IGenericAnnotationRecord Annotation
        {
            get
            {
                // Throws when the record points at an annotation but no annotation object is held;
                // with an annotation id of 0 it returns the held object.
                if (_annotationRecord == null && _documentRecord.AnnotationId != 0)
                {
                    throw new NotImplementedException("Annotations for the document center haven't been implemented yet!");
                }
                return _annotationRecord;
            }
            set
            {
                // Only the record's annotation id changes: a null value sets it to 0, any other
                // value sets it to that value's key.
                if (_annotationRecord != value)
                {
                    if (value == null)
                        _documentRecord.AnnotationId = 0;
                    else
                        _documentRecord.AnnotationId = value.Key;
                }
            }
        }
        public virtual int NumberOfPages
        {
            get
            {
                // Once pages are loaded, their live count is used instead of the stored count, so
                // unsaved additions show here.
                if (_pagesInfo != null)
                    return _pagesInfo.Pages.Count;
                return _documentRecord.Pages;
            }
        }
        /// <summary>
        /// Discards loaded pages only when this instance holds no page-file lock, so pages being
        /// edited under a lock survive.
        /// </summary>
        public void ClearCachedPageData()
        {
            if (PageFileIsLocked(false) == false)
            {
                // Close also disposes the locker and, for the formats it handles, deletes temp
                // page files.
                if (_pagesInfo != null)
                    Close();
                // Set to null even when Close kept the list, as it does for formats it does not
                // scan.
                _pagesInfo = null;
            }
        }
        public virtual EDocumentFormat DocumentFormat
        {
            get { return _documentRecord.DocumentFormat; }
        }
        /// <summary>
        /// Internal access to the concrete page list; callers outside the assembly use
        /// DocumentPages.
        /// </summary>
        internal virtual List<DCPage> Pages
        {
            get
            {
                // Every read tries to load, which does nothing once pages are cached; null comes
                // back only when the loader returned nothing.
                LoadDocumentPages();
                if (_pagesInfo != null)
                    return _pagesInfo.Pages;
                return null;
            }
        }
        internal void OverridePages(DCXML newPages)
        {
            // Replaces the page list wholesale and leaves the modified flag of both lists as it
            // was.
            _pagesInfo = newPages;
        }
        public IDocumentPage CreateBlankPage()
        {
            // The new page takes the document's format and today's date; it is not added to this
            // document.
            return new DCPage() { Type = DocumentFormat, PageCreateDate = DateTime.Today };
        }
        public bool DocumentPageModified
        {
            get
            {
                if (_pagesInfo == null)
                    return false;
                return _pagesInfo.Modified;
            }
            set
            {
                // Ignored when no page list is loaded.
                if (_pagesInfo != null)
                    _pagesInfo.Modified = value;
            }
        }
        /// <summary>
        /// Writes the format straight into the record; the public property is read-only.
        /// </summary>
        internal void SetDocumentFormat(EDocumentFormat format)
        {
            _documentRecord.DocumentFormat = format;
        }
        /// <summary>
        /// Combines the source documents into this one. For Electronic documents their pages are
        /// appended; for ClaimForm documents the first page's text is concatenated. Notes are
        /// joined, then this document and its page file are saved, and each source's attachment and
        /// the source itself are deleted. Events stay suspended for the whole run and are resumed
        /// on every path, because exceptions are caught before the resume.
        /// </summary>
        public DBOpResult MergeDocuments(List<DCDocument> documents)
        {
            // Validation runs before events are suspended; a failed result skips the body and is
            // returned unchanged.
            DBOpResult result = ValidateMergeDocument(documents);
            _theMan.SuspendEvents();
            try
            {
                if (result.Result == EDBResult.Success)
                {

                    
                    foreach (DCDocument doc in documents)
                    {
                        // Drops the source's cached pages, unless it holds a lock, so they are
                        // reloaded from its page file.
                        doc.ClearCachedPageData();
                        // Branches on this document's format; validation has already ensured each
                        // source has the same format.
                        if (DocumentFormat == EDocumentFormat.Electronic)
                        {
                            foreach (DCPage page in doc.Pages)
                            {
                                // Adding to the list does not set the modified flag; the explicit
                                // SavePageFile below writes the result.
                                Pages.Add(page);
                            }
                        }
                        else if (DocumentFormat == EDocumentFormat.ClaimForm)
                        {
                            // ClaimForm documents are merged as text: a destination page holding
                            // "A" and a source page holding "B" end up as "AB" on the
                            // destination's first page.
                            var destinationPage = Pages.FirstOrDefault();
                            var sourcePage = doc.Pages.FirstOrDefault();

                            string destinationString = destinationPage.PageData as string;
                            string sourceString = sourcePage.PageData as string;

                            destinationPage.PageData = destinationString + sourceString;
                        }
                        // Each non-blank source note is appended on a new line.
                        if (string.IsNullOrWhiteSpace(doc.Note) == false)
                            Note += Environment.NewLine + doc.Note;
                    }
                    // A combined note of 1,250 characters keeps its first 1,000.
                    if (Note != null && Note.Length > MAX_DOCUMENT_NOTE_LENGTH)
                    {
                        Note = Note.Substring(0, MAX_DOCUMENT_NOTE_LENGTH);
                    }
                    // The record is saved first. DbUpdate writes pages only when the modified flag
                    // is set, and the merge did not set it.
                    result = DbUpdate();
                    // The lock is needed because SavePageFile writes only when a locker exists.
                    // Validation made this document editable, so LockPageFile will create one.
                    LockPageFile();
                    // A failed page save overrides the DbUpdate result, which skips the source
                    // deletion below.
                    if (!SavePageFile())
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                        result.AdditionalInfoText = "The page data couldn't be saved.";
                    }
                    UnlockPageFile();
                    if (result.Result == EDBResult.SuccessWithInfo || result.Result == EDBResult.Success)
                    {
                        foreach (DCDocument doc in documents)
                        {
                            DBOpResult subResult = new DBOpResult();
                            // Validation requires each source to have exactly one attachment. The
                            // source document is deleted right after its attachment is deleted.
                            foreach (DCDocumentAttachment attach in doc.Attachments)
                            {
                                subResult = attach.DbDelete();
                                if (subResult.Result != EDBResult.Success && subResult.Result != EDBResult.SuccessWithInfo)
                                {
                                    // A failed attachment delete turns the overall result into
                                    // partial success and stops work on that source, so the source
                                    // document is kept.
                                    result.Result = EDBResult.SuccessWithInfo;
                                    result.AdditionalInformation = EDBAdditionalInformation.PartialDataUpdate;
                                    result.AdditionalInfoText = "The destination document was merged but not all the source document and or attachments could be deleted";
                                    break;
                                }
                                doc.DbDelete();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error merging documents : "+e.Message);
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = e.Message;
            }
            _theMan.ResumeEvents();
            return result;
            
        }
        /// <summary>
        /// Passes only when this document is valid, unlocked and Electronic or ClaimForm, the list
        /// is non-empty, and each source is valid, unlocked, of the same format and filed under
        /// exactly one attachment that is not unfiled. A failing source sets the shared message;
        /// the loop does not stop early.
        /// </summary>
        public DBOpResult ValidateMergeDocument(List<DCDocument> documents)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            try
            {
                EDocumentFormat destinationFormat = DocumentFormat;
                if (!IsValid || IsLocked ||
                    !(destinationFormat == EDocumentFormat.Electronic || destinationFormat == EDocumentFormat.ClaimForm))
                {
                    result.Result = EDBResult.ValidationFailed;
                    result.AdditionalInfoText = "Destination document is not in a valid state for a document merger.";
                }
                else
                {
                    if (documents == null || documents.Count == 0)
                    {
                        result.Result = EDBResult.ValidationFailed;
                        result.AdditionalInfoText = "There are not documents to merge to the destination document.";
                    }
                    else
                    {
                        foreach (DCDocument doc in documents)
                        {
                            if (!(doc.IsValid && !doc.IsLocked && doc.DocumentFormat == destinationFormat && (doc.Attachments.Length == 1 && doc.Attachments[0].DocumentAttachmentKey.Type != EAttachmentEntityType.Unfiled)))
                            {
                                result.Result = EDBResult.ValidationFailed;
                                result.AdditionalInfoText = "One or more of the documents in the merge list are not in a valid state for a merger.";
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error validating document merge: "+e.Message);
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = e.Message;
            }
            return result;
        }

        public DocumentManager Manager
        {
            get { return _theMan; }
        }

        /// <summary>
        /// While false, GetAttachments has the manager load this document's attachments from the
        /// database before reading its cache.
        /// </summary>
        internal bool AllAttachmentsLoaded
        {
            get;
            set;
        }
        public DCDocumentAttachment[] Attachments
        {
            get { return GetAttachments(null); }
        }
        /// <summary>
        /// Builds a new array from the manager's cache on each call; the optional connection is
        /// used only for the load step.
        /// </summary>
        public DCDocumentAttachment[] GetAttachments(IConnection connection = null)
        {
            if (AllAttachmentsLoaded == false)
                _theMan.LoadAllAttachmentsForDocument(this,connection);
            return _theMan.GetAttachmentsForDocument(this).ToArray(); 
        }
        public static bool IsValidDescription(string description)
        {
            // The trimmed text must be non-empty, but the length limit applies to the untrimmed
            // text: "Lab" passes, "   " fails, and any string of 41 characters or more fails.
            if (description != null && description.Trim().Length > 0 && description.Length <= MAX_DOCUMENT_DESC_LENGTH)
                return true;
            return false;
        }
        /// <summary>
        /// A document whose only attachment is unfiled is never locked; otherwise it is locked when
        /// its locked date is later than the fixed cut-off.
        /// </summary>
        public virtual bool IsLocked
        {
            get
            {
                if (Attachments.Length == 1)
                {
                    if (Attachments[0].DocumentAttachmentKey.Type == EAttachmentEntityType.Unfiled)
                    {
                        //If an unfiled document and we can update it's ok
                        return false;
                    }
                }
                // Locked dates on or before this cut-off, including the default DateTime, count as
                // unlocked.
                var lockCutOff = new DateTime(1701, 3, 21);
                return LockedDate > lockCutOff;
            }
        }
        /// <summary>
        /// When true, Validate lets an update through even while IsLocked holds.
        /// </summary>
        internal bool AllowUpdateEvenIfLocked
        {
            get;
            set;
        }
        /// <summary>
        /// Builds an unsaved record with its id left at the record's default; the X12 definition id
        /// is taken from the category.
        /// </summary>
        internal static DCDocument CreateBlankDocument(DocumentManager theMan,DateTime createTime,string description,DCDocumentCategory cat)
        {
            DCDocumentRecord dc = new DCDocumentRecord();
            dc.CreateDate = createTime;
            dc.Description = description;
            dc.CategoryId = cat.Key;
            dc.X12DefId = cat.X12DefId;
            return new DCDocument(theMan, dc);
        }
        internal static DCDocument CreateBlankDocument(DocumentManager theMan,DCDocumentCategory cat,IConnection connection = null)
        {
            // The create date comes from the server clock, read through the optional connection.
            return CreateBlankDocument(theMan, ServerTime.GetServerTime(connection), TEMPORARY_DOCUMENT_DESCRIPTION, cat);
        }
        /// <summary>
        /// Splits off a document when this one has more than one attachment. A new record gets this
        /// document's category, date, description, format, note, page count and page list, and is
        /// added to the database. This instance then drops its pages and lock and reloads its
        /// record. Returns ValidationFailed and does nothing when the document is locked or has at
        /// most one attachment.
        /// </summary>
        internal DBOpResult Diverge(out DCDocument divergedDocument)
        {
            DBOpResult result = new DBOpResult(EDBResult.ValidationFailed);
            divergedDocument = null;
            if (!IsLocked && Attachments.Length > 1)
            {
                _theMan.SuspendEvents();
                try
                {
                    divergedDocument = CreateBlankDocument(_theMan, Category);
                    divergedDocument.ReferenceDate = ReferenceDate;
                    divergedDocument.Description = Description;
                    divergedDocument._documentRecord.DocumentFormat = DocumentFormat;
                    divergedDocument.Note = Note;
                    divergedDocument._documentRecord.Pages = NumberOfPages;
                    // The new document takes over the same page list, so its DbAdd writes these
                    // pages under the new id.
                    divergedDocument._pagesInfo = _pagesInfo;
                    divergedDocument._documentRecord.KeyValueChanged = false;

                    result = divergedDocument.DbAdd();

                    if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                    {
                        // The original's lock and pages are released so the reload starts from the
                        // stored state.
                        if (PageFileIsLocked(false))
                            _locker.Dispose();
                        _pagesInfo = null;
                        if (Reload().Result != EDBResult.Success)
                        {
                            Console.WriteLine("Error reloading the orginal document");
                        }

                    }
                }
                catch (Exception e)
                {

                    Console.WriteLine("Error diverging the document :" + e.Message);
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = e.Message;
                }
                // A page list that still reports changes here is dropped, so the next access
                // reloads the saved pages.
                if (DocumentPageModified)
                {
                    _pagesInfo = null;
                }
                _theMan.ResumeEvents();
            }
            return result;
            
        }
        /// <summary>
        /// Compares with DocumentAttachmentKey.Equals and stops at the first match.
        /// </summary>
        public bool EntityIsAttachedToDocument(DocumentAttachmentKey key, IConnection connection = null)
        {
            foreach (DCDocumentAttachment attach in GetAttachments(connection))
            {
                if (attach.DocumentAttachmentKey.Equals(key))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The manager creates the attachment for the given key and this document.
        /// </summary>
        public DCDocumentAttachment CreateNewAttachment(DocumentAttachmentKey key)
        {
            return _theMan.CreateNewAttachment(key, this);
        }
        /// <summary>
        /// Moves the document to the unfiled area. The first attachment is reassigned to the
        /// unfiled entity, or an unfiled attachment is created if there is none, and every other
        /// attachment is deleted. An exception makes the result a generic failure; otherwise the
        /// result reflects only the validation or the last delete.
        /// </summary>
        public DBOpResult Unfile()
        {
            // Uses the archive check, which unlike the delete check lets a document that still has
            // attachments through.
            DBOpResult result = Validate(EValidationOperation.ArchiveRecord);
            
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                _theMan.SuspendEvents();
                try
                {
                    UnfiledDocumentEntity unfiledEntity = new UnfiledDocumentEntity();
                    // With no attachments, a new unfiled attachment is created through the
                    // manager.
                    if (Attachments.Length == 0)
                    {
                        CreateNewAttachment(unfiledEntity.AttachmentKey);

                    }
                    else
                    {
                        // Only the first attachment is retargeted and saved; the loop below
                        // deletes the others.
                        Attachments[0].ReassignAttachmentToUnfiledEntity();
                        Attachments[0].DbUpdate();
                    }
                    // Deletes each attachment that is not of the unfiled type. The result keeps
                    // only the last delete's outcome, so an earlier failed delete does not show in
                    // it.
                    foreach (DCDocumentAttachment attach in Attachments)
                    {
                        if (attach.DocumentAttachmentKey.Type != EAttachmentEntityType.Unfiled)
                            result = attach.DbDelete();
                    }

                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception moving an document to unfiled");
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = e.Message;
                }
                _theMan.ResumeEvents();
            }
            return result;
        }
        public virtual string GetNodeDescription
        {
            get
            {
                // Short date text, a colon, then the description, formatted in the current
                // culture.
                return ReferenceDate.ToShortDateString() + ":" + Description;
            }
        }
        internal bool HasElectronicAttachments
        {
            get
            {
                // Queries the database on every read; any electronic record tied to this id
                // counts.
                return ElectronicAttachmentRecord.LoadAllTiedToDocumentCenterRecord(DocumentId).Count>0;
            }
        }
        public virtual DBOpResult DbAdd()
        {
            // The null cast selects the Connection overload.
            return DbAdd((Connection)null);
        }
        public virtual DBOpResult DbAdd(IConnection con)
        {
            // An IConnection that is not a Connection becomes null through the as cast.
            return DbAdd(con as Connection);
        }

        /// <summary>
        /// Inserts the record, then writes the pages. Needs a valid description and at least one
        /// loaded page. If the page write fails, the inserted record is deleted again and a failure
        /// returned; on success the page list is marked clean and the document is added to the
        /// manager's cache.
        /// </summary>
        public virtual DBOpResult DbAdd(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result == EDBResult.Success)
            {
                // Stores the live page count so the record matches what is written.
                _documentRecord.Pages = NumberOfPages;
                // A failed insert sets a failure result, but the page write below still runs.
                if (_documentRecord.Insert(con) == false)
                    result.Result = EDBResult.GenericOperationFailure;
                if (_theMan.DocumentPageLoader.SavePageDocuments(this) == false)
                {
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = "Unable to write zed file";
                    Console.WriteLine("Unable to write ZED file");
                    _documentRecord.Delete(con);
                }
                else
                {
                    _pagesInfo.Modified = false;
                    _theMan.AddDocumentToCache(this);
                }
            }
            return result;
        }
        public virtual DBOpResult DbUpdate()
        {
            return DbUpdate((Connection)null);
        }
        public virtual DBOpResult DbUpdate(IConnection con)
        {
            return DbUpdate(con as Connection);
        }
        /// <summary>
        /// Saves the page file first, and only when pages are modified, then the record. A record
        /// failure after a page save is reported as a partial update. Success raises an
        /// info-changed event naming this document.
        /// </summary>
        public virtual DBOpResult DbUpdate(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                bool modified = DocumentPageModified;
                // SavePageFile writes only while a locker exists, so a document with modified
                // pages must have been locked for this branch to succeed.
                if (!modified || SavePageFile())
                {
                    // Brings the stored page count in line with a loaded, non-empty page list; an
                    // empty list leaves the stored count as it was.
                    if (_pagesInfo != null && _pagesInfo.Pages.Count != _documentRecord.Pages && _pagesInfo.Pages.Count != 0)
                        _documentRecord.Pages = _pagesInfo.Pages.Count;
                    if (_documentRecord.Update(con) == false)
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                        if (modified == true)
                        {
                            result.AdditionalInformation = EDBAdditionalInformation.PartialDataUpdate;
                            result.AdditionalInfoText = "The page data modification was applied, but the document information itself couldn't be saved";
                        }
                    }
                    else
                    {
                        POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        e.ModifiedObjects = new object[] { this };
                        _theMan.OnInfoChanged(e);
                    }
                }
                else
                {
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = "The page data couldn't be saved.";
                }

            }
            return result;
        }
        /// <summary>
        /// Delete goes through Validate first, which refuses while any attachment or electronic
        /// link remains.
        /// </summary>
        public virtual DBOpResult DbDelete()
        {
            return DbDelete((Connection)null);
        }
        public virtual DBOpResult DbDelete(IConnection con)
        {
            return DbDelete(con as Connection);
        }
        /// <summary>
        /// Deletes the record, releases every lock level, deletes the page file and removes the
        /// document from the manager's cache; the result of the file delete is not used.
        /// </summary>
        public virtual DBOpResult DbDelete(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.DeleteRecord);
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                if (_documentRecord.Delete(con))
                {
                    // Unlocks one level at a time until the count reaches zero, so the file handle
                    // is closed before the file is deleted.
                    while (PageFileIsLocked(false))
                        UnlockPageFile();
                    bool result2 = DCDocumentLoader.GetStaticInstance.DeleteFile(_documentRecord.DocId);
                    _theMan.RemoveDocumentFromCache(this);
                }
                else
                    result.Result = EDBResult.GenericOperationFailure;
            }
            return result;
        }
        /// <summary>
        /// Starts from ValidationFailed and sets a result for each operation kind; unsupported
        /// kinds are logged and stay failed.
        /// </summary>
        public virtual DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult result = new DBOpResult(EDBResult.ValidationFailed);
            switch (eOperation)
            {
                case EValidationOperation.ReloadRecord:
                    result.Result = EDBResult.Success;
                    break;
                case EValidationOperation.AddRecord:
                    // A document needs a valid description and loaded, non-empty pages before it
                    // can be added.
                    if (IsValidDescription(Description) && _pagesInfo != null && _pagesInfo.Pages.Count > 0)
                        result.Result = EDBResult.Success;
                    break;
                case EValidationOperation.UpdateRecord:
                    // Update needs a valid category and record, an unlocked document unless
                    // AllowUpdateEvenIfLocked is set, and a valid description.
                    if (Category.IsValid && IsValid)
                    {
                        if (!IsLocked || AllowUpdateEvenIfLocked)
                        {
                            if (IsValidDescription(Description))
                            {
                                //Check for deletion
                                DCDocumentRecord dcdr = new DCDocumentRecord();
                                if (!dcdr.Load<DCDocumentRecord>(DocumentId))
                                {
                                    //This record has been deleted since we last loaded.
                                    result.Result = EDBResult.UpdateFailedBecauseRecordWasDeleted;
                                    result.AdditionalInfoText = "Unable to reload the record this indicates that the document has been deleted on another workstation.";
                                    return result;
                                }
                                // A stale copy returns ValidationFailedWithInfo, which DbUpdate
                                // does not accept, so the update stops.
                                if (_documentRecord.DataIsStale)
                                {
                                    result.Result = EDBResult.ValidationFailedWithInfo;
                                    result.AdditionalInformation = EDBAdditionalInformation.RecordModifiedFromEditedCopy;
                                    result.AdditionalInfoText = "Record changed on another workstation.";
                                    return result;
                                }
                                result.Result = EDBResult.Success;
                            }
                        }
                    }
                    break;
                case EValidationOperation.DeleteRecord:
                case EValidationOperation.ArchiveRecord:
                    result.Result = EDBResult.Success;
                    // Archive skips only the attachment-count check; the electronic-attachment,
                    // validity and lock checks apply to both kinds.
                    if (Attachments.Length > 0 && eOperation != EValidationOperation.ArchiveRecord)
                    {
                        result.AdditionalInfoText = "All attachments must be removed before deleting a document";
                        result.Result = EDBResult.NotInValidStateForDeletion;
                    }
                    else if (HasElectronicAttachments)
                    {
                        result.AdditionalInfoText = "Unable to delete document because is attached to one or more insurance claims. All attachments must be removed before deleting a document.";
                        result.Result = EDBResult.NotInValidStateForDeletion;
                    }
                    else if (!IsValid)
                    {
                        result.AdditionalInfoText = "This document is not valid in the database";
                        result.Result = EDBResult.NotInValidStateForDeletion;
                    }
                    else if (IsLocked)
                    {
                        result.AdditionalInfoText = "The document is locked and may not be deleted";
                        result.Result = EDBResult.NotInValidStateForDeletion;
                    }
                    break;
                default:
                    Console.WriteLine("Validation encountered unsupported request - DCDocument");
                    break;
            }
            return result;
        }
        /// <summary>
        /// Reload validation always succeeds, so the result depends only on loading the record.
        /// </summary>
        public virtual DBOpResult Reload()
        {
            return Reload((Connection)null);
        }
        public virtual DBOpResult Reload(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.ReloadRecord);
            if (result.Result == EDBResult.Success)
            {
                // After a successful load, the page list, lock and category cache are dropped so
                // they reload from the new state, and a modification event is raised.
                if (_documentRecord.Load<DCDocumentRecord>(_documentRecord.DocId, con))
                {
                    _pagesInfo = null;
                    if (PageFileIsLocked(false))
                        _locker.Dispose();
                    _locker = null;
                    _docCategory = null;
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                    e.ModifiedObjects = new object[] { this };
                    _theMan.OnInfoChanged(e);
                }
                else
                {
                    result.Result = EDBResult.GenericOperationFailure;
                }
            }
            return result;
        }
        /// <summary>
        /// Locks only when the document is editable.
        /// </summary>
        public bool LockPageFile()
        {
            return LockPageFile(false);
        }

        /// <summary>
        /// With alwaysTryToCreate false, a document that cannot be edited is never locked; true
        /// skips that check. The locker is created once and reused for later locks.
        /// </summary>
        public bool LockPageFile(bool alwaysTryToCreate)
        {
            if (!DocumentDataCanBeEdited && !alwaysTryToCreate)
                return false;
            if (_locker == null)
                _locker = new DocumentLocker(DocumentId);
            return _locker.Lock();
        }
        /// <summary>
        /// Writes the loaded pages through the page loader, and only when a locker exists. The lock
        /// is suspended during the write and restored to its previous depth afterwards. On success
        /// the stored page count is corrected and saved and the modified flag cleared. Exceptions
        /// are logged and make the method return false.
        /// </summary>
        public bool SavePageFile()
        {
            bool done = false;
            try
            {
                if (_locker != null)
                {
                    _locker.SuspendLock();
                    try
                    {
                        done = _theMan.DocumentPageLoader.SavePageDocuments(this);
                        if (done)
                        {
                            if (_documentRecord.Pages != _pagesInfo.Pages.Count)
                            {
                                _documentRecord.Pages = _pagesInfo.Pages.Count;
                                // Saves the record right away so its count matches the written
                                // file.
                                _documentRecord.Update();
                            }
                            _pagesInfo.Modified = false;
                        }
                    }
                    finally
                    {
                        _locker.ResumeLock();
                    }
                }
            }
            catch (Exception e)
            {
                done = false;
                Console.WriteLine("Error unable save document page information : " + e.Message);
            }
            return done;
        }
        /// <summary>
        /// Drops one lock level; the handle closes only when the count reaches zero.
        /// </summary>
        public void UnlockPageFile()
        {
            if (_locker != null)
            {
                _locker.Unlock();
            }
        }
        public void RefreshManager()
        {
            _theMan.Refresh();
        }
        /// <summary>
        /// Asks the shared loader whether a page file exists for this id.
        /// </summary>
        public bool ZedFileExists()
        {
            return DCDocumentLoader.GetStaticInstance.ZFileExists(DocumentId);
        }
        /// <summary>
        /// Path of the existing page file as reported by the shared loader.
        /// </summary>
        public string ZFileName
        {
            get
            {
                return DCDocumentLoader.GetStaticInstance.GetExistingDCFileName(DocumentId);
            }
        }
        
        /// <summary>
        /// Returns true when this instance holds a lock. When asked to check other workstations, it
        /// also returns true if a trial lock on an editable document fails. The trial lock is
        /// released before returning.
        /// </summary>
        public bool PageFileIsLocked(bool checkForLocksOnOtherWorkstations)
        {
            bool lockObtained = false;
            if (_locker != null)
            {
                lockObtained = _locker.IsLocked;
            }
            if (lockObtained == false)
            {
                if (checkForLocksOnOtherWorkstations == true)
                {
                    // A document that cannot be edited is never trial-locked, so it reports
                    // unlocked.
                    if (DocumentDataCanBeEdited)
                    {
                        if (!LockPageFile())
                        {
                            //Unable to take out a lock
                            lockObtained = true;
                        }
                    }
                    //cleanup the lock if we were able to obtain it.
                    UnlockPageFile();
                }
            }
            return lockObtained;
        }
        /// <summary>
        /// Loads only once: an unsaved document (id 0) gets an empty list, and others load through
        /// the page loader. Returns false when the loader returned nothing.
        /// </summary>
        public bool LoadDocumentPages()
        {
            if (_pagesInfo == null)
            {
                if (DocumentId == 0)
                    _pagesInfo = new DCXML();
                else
                    _pagesInfo = _theMan.DocumentPageLoader.LoadPageDocuments(DocumentId, DocumentFormat);
            }
            if (_pagesInfo == null)
                return false;
            return true;
        }
        
        /// <summary>
        /// The getter builds a new list on each call, keeping the pages that are IDocumentPage.
        /// </summary>
        public List<IDocumentPage> DocumentPages
        {
            get
            {
                if (Pages != null)
                {
                    return Pages.OfType<IDocumentPage>().ToList();
                }
                return new List<IDocumentPage>();
            }
            set
            {
                // Ignored for null or empty input, unloaded pages or a locked document; otherwise
                // the list is replaced in place and marked modified. Each element must be a
                // DCPage, since the foreach casts it.
                if (value != null && value.Count > 0 && Pages != null && IsLocked == false)
                {
                    _pagesInfo.Pages.Clear();
                    foreach (DCPage p in value)
                    {
                        _pagesInfo.Pages.Add(p);
                    }
                    _pagesInfo.Modified = true;
                }
            }

        }

        /// <summary>
        /// Extensions are stored in upper case, each with a leading dot.
        /// </summary>
        public static string[] SUPPORTED_EXTENSIONS = new string[] { 
            ".BMP", 
            ".DIB", 
            ".GIF", 
            ".PNG", 
            ".JPG" , 
            ".JPEG" , 
            ".JPE" , 
            ".JFIF" , 
            ".TIF" , 
            ".TIFF" ,  
            ".PDF" ,  
            ".DOC" ,  
            ".DOCX" , 
            ".PPT" ,  
            ".PPTX" , 
            ".XLS" ,  
            ".XLSX" , 
            ".TXT",   
            ".RTF",   
            ".XML" ,  
            ".HTML"   
        };
        /// <summary>
        /// Holds a write handle on the document's page file that still lets others read it. A
        /// reference count lets nested Lock calls share one handle. SuspendLock and ResumeLock
        /// close the handle and reopen it around work that needs the file, keeping the nesting
        /// depth.
        /// </summary>
        internal class DocumentLocker : IDisposable
        {
            private int _documentId;
            private int _lockCount;
            private FileStream _lockedFile;
            private int _suspendCount;

            public DocumentLocker(int documentId)
            {
                _documentId = documentId;
            }
            internal bool Lock()
            {
                // The count rises even when opening fails, so IsLocked reports true until the
                // matching Unlock.
                _lockCount++;
                // Only the first level opens the file; deeper levels only count.
                if (_lockCount == 1)
                {
                    try
                    {
                        string dcFile = DCDocumentLoader.GetStaticInstance.GetExistingDCFileName(_documentId);
                        // Opened for writing with read sharing, so others may read the file but
                        // not open it for writing.
                        _lockedFile = File.Open(dcFile, FileMode.Open, FileAccess.Write, FileShare.Read);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Error locking file: " + e.Message);
                        return false;
                    }
                }
                return true;
            }
            internal void Unlock()
            {
                // The count never drops below zero; extra Unlock calls leave it at zero.
                if (_lockCount > 0)
                    _lockCount--;
                if (_lockCount <= 0 && _lockedFile != null)
                {
                    _lockedFile.Close();
                    _lockedFile.Dispose();
                    _lockedFile = null;
                }
            }
            /// <summary>
            /// Reopens the file and restores the saved depth: a depth of 3 that was suspended is
            /// reopened at 1 and then set back to 3.
            /// </summary>
            public void ResumeLock()
            {
                if (_suspendCount != 0)
                {
                    Lock();
                    _lockCount = _suspendCount;
                }
                _suspendCount = 0;
            }
            /// <summary>
            /// While a non-zero depth is suspended, a second call throws. Setting the count to 1
            /// before Unlock closes the handle at any depth.
            /// </summary>
            public void SuspendLock()
            {
                if (_suspendCount != 0)
                    throw new Exception("Suspension of locks may occur only once");
                _suspendCount = _lockCount;
                if (_suspendCount != 0)
                {
                    _lockCount = 1;
                    Unlock();
                }
            }
            public bool IsLocked
            {
                get
                {
                    return _lockCount != 0;
                }
            }
            /// <summary>
            /// Zeroing the count first makes Unlock close the handle at any depth.
            /// </summary>
            public void Dispose()
            {
                _lockCount = 0;
                Unlock();
            }

        }
    }
}
