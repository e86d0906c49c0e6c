/*
 * Keeps in-memory caches of documents, their attachments, document categories and the entities
 * that attachments hang off, and creates and writes new documents together with the attachments
 * that tie them to an entity. Most operations wrap their work in SuspendEvents/ResumeEvents, so
 * cache-change notifications raised through OnInfoChanged are held by the suspender rather than
 * sent one by one. Creation paths first add the document record, then an attachment record, and
 * delete the document again when the attachment cannot be written. Lookups fill the caches lazily
 * from the database: categories on first access to Categories, attachments per entity or per
 * document, and documents per attachment or per category. Clear and Refresh empty every cache
 * after giving InfoChanging subscribers a chance to cancel.
 */
namespace Rallato.POAssist.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Drawing;

    using Rallato.PORep.Documents;

    using Rallato.Common.Documents;
    using Rallato.Persist.Common;

    using Rallato.Shared.Legacy;
    using Rallato.Shared.Nondb;

    using Rallato.Persist.Core;

    public class DocumentManager : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IPOSuspendEnabled, IDisposable
    {
        #region Attributes
        /// <summary>
        /// Placeholder category handed out by GetCachedCategory for category ids that cannot be
        /// loaded; it is built once and re-added by PopulateCategoryCache each time the category
        /// list is rebuilt.
        /// </summary>
        private DCDocumentCategory _missingCategoryRepository = null;

        // Some classes don't lend themselves ( the Test harness for example ) to full POA lifespans so in those
        // circumstances they will be able to be asked to load themselves from sources external to POA.
        private DCDocumentLoader                                _pageLoader;

        // This sorted lists are here for later development or interface needs.
        private readonly SortedDictionary<long, DCDocument>     _cachedDocument;
        /// <summary>
        /// Null until the first Categories or GetCategoryByName access fills it through
        /// PopulateCategoryCache; PurgeCaches(true) sets it back to null.
        /// </summary>
        private          List<DCDocumentCategory>               _cachedCategories = null;
        private readonly SortedDictionary<long, DCDocumentAttachment> _cachedAttachments;

        /// <summary>
        /// Keyed by DocumentAttachmentKey.LongKey; an entry here marks that entity's attachments as
        /// already loaded, so LoadAttachmentsForEntity answers from _cachedAttachments instead of
        /// the database.
        /// </summary>
        private readonly SortedDictionary<long, IDocumentAttachmentEntity> _cachedEntitys;
        /// <summary>
        /// Holds back InfoChanged notifications while events are suspended; OnInfoChanged hands it
        /// the event instead of raising it directly.
        /// </summary>
        private readonly POEventSuspender _suspender;
        /// <summary>
        /// Resolved on the first GetEConsentCategory call and then reused without looking at the
        /// category list again.
        /// </summary>
        private DCDocumentCategory _econsentCategory;
        #endregion

        #region Initialization/ Uninitialization

        /// <summary>
        /// The dictionaries start empty and are filled on demand; categories are not created here
        /// because _cachedCategories is built lazily by the Categories getter.
        /// </summary>
        public DocumentManager()
        {
            //The following sorted lists have only been populated to anticipate future needs for Document center.
            _cachedAttachments = new SortedDictionary<long, DCDocumentAttachment>();
            _cachedDocument = new SortedDictionary<long, DCDocument>();
            _cachedEntitys = new SortedDictionary<long, IDocumentAttachmentEntity>();

            _suspender = new POEventSuspender(this);

            _pageLoader = new DCDocumentLoader();
        }

        public void Dispose()
        {
            // Clear raises InfoChanging first, so a subscriber that cancels leaves the caches
            // filled; the page loader is disposed either way.
            Clear(false);

            _pageLoader.Dispose();
            _pageLoader = null;
        }

        #endregion

        #region DCDocument Internal methods

        /// <summary>
        /// Returns the cached document for the attachment, or builds it from the database. If the
        /// built document is not valid, the attachment is asked to rebuild its document record and
        /// a second build is tried. When the rebuild fails, the attachment is deleted at low level
        /// and dropped from the cache, and null is returned; null is also returned if the second
        /// build is still invalid.
        /// </summary>
        internal DCDocument GetDocumentForAttachment(DCDocumentAttachment attachment)
        {
            DCDocument retDocument = null;

            // Rebuild document if not on app server
            if (!this._cachedDocument.ContainsKey(attachment.DocumentIdentify))
            {
                // The long document id is cast to Int32 to match the DCDocument constructor.
                var newDocument = new DCDocument(this, (Int32)attachment.DocumentIdentify);
                if (newDocument.IsValid)
                {
                    this._cachedDocument.Add(attachment.DocumentIdentify, newDocument);
                    retDocument = newDocument;
                }
                else
                {
                    // Reached only when the first build is invalid; the argument false is passed
                    // through to RebuildDocumentRecord as it stands.
                    if (attachment.RebuildDocumentRecord(false))
                    {
                        newDocument = new DCDocument(this, (Int32)attachment.DocumentIdentify);
                        if (newDocument.IsValid)
                        {
                            this._cachedDocument.Add(attachment.DocumentIdentify, newDocument);
                            retDocument = newDocument;
                        }
                    }
                    else
                    {
                        // With no rebuildable document record, the attachment is removed both from
                        // storage and from the cache, and RemoveAttachmentFromCache raises an
                        // ExistingItemRemoved event for it.
                        attachment.DoLowLevelDelete();
                        RemoveAttachmentFromCache(attachment);
                    }
                }
            }
            else
            {
                //Get the item from the POADictionary
                this._cachedDocument.TryGetValue(attachment.DocumentIdentify, out retDocument);
            }

            return retDocument;
        }

        /// <summary>
        /// Loads (or reuses) the entity's attachments and returns each one's Document in the same
        /// order, so a document attached twice to the entity appears twice.
        /// </summary>
        public DCDocument[] LoadDocumentsForEntity(DocumentAttachmentKey key)
        {
            List<DCDocument> retList = new List<DCDocument>();

            DCDocumentAttachment[] attachments = LoadAttachmentsForEntity(key);

            foreach (var attachment in attachments)
            {
                retList.Add(attachment.Document);
            }
            
            return retList.ToArray();
        }

        /// <summary>
        /// Reads every document record of the category and returns documents from _cachedDocument
        /// where present, creating and caching the rest. Newly cached documents raise NewItemsAdded
        /// events, which are held until the final ResumeEvents.
        /// </summary>
        public DCDocument[] LoadDocumentsForCategory(DCDocumentCategory cat)
        {
            List<DCDocument> retList = new List<DCDocument>();

            this.SuspendEvents();

            try
            {
                // A reserved category throws here, but the catch below does not rethrow for
                // reserved categories, so the caller gets an empty array instead of an exception.
                if (cat.IsReservedCategory)
                {
                    throw new Exception("Documents may not be loaded for a reserved category");
                }

                List<DCDocumentRecord> loadedDocuments =
                    DCDocumentRecord.LoadAllForCategory(cat.Key);

                foreach (var item in loadedDocuments)
                {
                    // Reuses the cached instance so callers share one DCDocument object per
                    // document id.
                    if (!this._cachedDocument.ContainsKey(item.DocId))
                    {
                        DCDocument newDoc = new DCDocument(this, item);
                        AddDocumentToCache(newDoc);
                        retList.Add(newDoc);
                    }
                    else
                    {
                        DCDocument doc;

                        //Get the item from the POADictionary
                        if (this._cachedDocument.TryGetValue(item.DocId, out doc))
                        {
                            retList.Add(doc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred loading the documents for the category : " + ex.Message);
                // Only non-reserved failures propagate; ResumeEvents is called before the rethrow
                // so the suspend/resume pair stays balanced on that path.
                if (cat == null || !cat.IsReservedCategory)
                {
                    ResumeEvents();
                    throw;
                }
            }

            ResumeEvents();

            return retList.ToArray();
        }

        #endregion
        #region DCDocument创建方法

        /// <summary>
        /// Tests whether System.Drawing can open the file as an image; any exception, whether a
        /// missing file or an unknown format, yields false.
        /// </summary>
        private bool IsValidImage(string filename)
        {
            /* has to work or it will raise an exception in all cases */
            try
            {
                // The using block disposes the image at once, releasing the file handle that
                // Image.FromFile keeps open.
                using (Image img = Image.FromFile(filename))
                { }
            }
            catch
            {
                Console.WriteLine("[E]Invalid Image format file:" + filename + " ");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds an image document from the given files, writes it, then writes an attachment
        /// linking it to key. Files that fail IsValidImage are skipped without error. The document
        /// write accepts Success or SuccessWithInfo, but the attachment write must return Success
        /// exactly, otherwise the document is deleted again. newAttachement is assigned before its
        /// own DbAdd, so callers judge success by the returned result. Exceptions become
        /// GenericOperationFailure with the message in AdditionalInfoText.
        /// </summary>
        public DBOpResult CreateNewImageDocument(List<string> filenames,
            Rallato.Common.Documents.DocumentAttachmentKey key, DCDocumentCategory cat,
            out DCDocumentAttachment newAttachement, string description = "",
            EImageOrientation orientation = EImageOrientation.Unspecified)
        {
            DBOpResult ret = new DBOpResult();
            newAttachement = null;

            SuspendEvents();

            try
            {
                DCDocument dc = DCDocument.CreateBlankDocument(this, cat, null);
                dc.SetDocumentFormat(EDocumentFormat.Image);

                if (!string.IsNullOrEmpty(description))
                {
                    dc.Description = description;
                }

                foreach (var filename in filenames)
                {
                    // An unreadable file is only logged inside IsValidImage; the remaining files
                    // are still added as pages.
                    if (IsValidImage(filename))
                    {
                        POAssist.Documents.DCPage newPage =
                            new POAssist.Documents.DCPage(filename, EDocumentFormat.Image)
                            {
                                Orientation = orientation
                            };

                        FileInfo finfo = new FileInfo(filename);
                        // FileInfo.Name drops the directory, so for example C:\scans\p1.jpg is
                        // stored as p1.jpg.
                        newPage.OriginalFileName = finfo.Name;
                        dc.Pages.Add(newPage);
                    }
                }

                // When every file was rejected (or the list was empty) nothing is written; events
                // are resumed here because this return bypasses the ResumeEvents at the end.
                if (dc.Pages == null || dc.Pages.Count == 0) { ResumeEvents(); return new DBOpResult(EDBResult.GenericOperationFailure); }

                ret = dc.DbAdd();

                if (ret.Result == EDBResult.Success || ret.Result == EDBResult.SuccessWithInfo)
                {
                    newAttachement = DCDocumentAttachment.CreateBlankAttachment(this, key, dc);

                    ret = newAttachement.DbAdd();
                    // SuccessWithInfo from the attachment write also triggers removal of the
                    // document.
                    if (ret.Result != EDBResult.Success)
                    {
                        dc.DbDelete();
                    }
                }

                // Runs after both success and failure of the writes, as long as nothing threw.
                dc.Reload();
            }
            catch (Exception ex)
            {
                Console.WriteLine(
                    "Error creating new document in CreateNewDocument(fileList, key, out attachment): " + ex.Message);
                ret.Result = EDBResult.GenericOperationFailure;
                ret.AdditionalInfoText = ex.Message;
            }

            ResumeEvents();

            return ret;
        }

        /// <summary>
        /// Same as CreateNewImageDocument, with the attachment key of an UnfiledDocumentEntity so
        /// the document is stored as unfiled.
        /// </summary>
        public DBOpResult CreateUnfiledImageDocument(List<string> fileNames, DCDocumentCategory cat,
            out DCDocumentAttachment newAttachement, string description = "",
            EImageOrientation orientation = EImageOrientation.Unspecified)
        {
            return CreateNewImageDocument(fileNames, (new UnfiledDocumentEntity()).AttachmentKey, cat,
                out newAttachement, description, orientation);
        }

        /// <summary>
        /// Single-file convenience: an empty or null name returns ValidationFailed without touching
        /// the database; otherwise the file goes into FirstSelectableCategory as an unfiled
        /// document.
        /// </summary>
        public DBOpResult CreateUnfiledImageDocument(string fileName, out DCDocumentAttachment newAttachement,
            string description = "", EImageOrientation orientation = EImageOrientation.Unspecified)
        {
            DBOpResult ret = new DBOpResult(EDBResult.ValidationFailed);
            newAttachement = null;

            if (!string.IsNullOrEmpty(fileName))
            {
                List<string> fileNames = new List<string>();
                fileNames.Add(fileName);
                ret = CreateNewImageDocument(fileNames, (new UnfiledDocumentEntity()).AttachmentKey, FirstSelectableCategory,
                    out newAttachement, description, orientation);
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds a document from a stored page file: the document id is taken from the file name
        /// without extension, the page data is loaded through the page loader, and the result is
        /// written as an unfiled document in FirstSelectableCategory. ValidationFailed comes back
        /// for an empty name, an id of 0, or page data that is null or has no pages.
        /// </summary>
        public DBOpResult CreateUnfiledDocumentForRestoreUtillity(string fileName)
        {
            DBOpResult ret = new DBOpResult(EDBResult.ValidationFailed);

            if (!string.IsNullOrEmpty(fileName))
            {
                // An id of 0 is treated as a file name that yields no document id, and the method
                // stops with ValidationFailed.
                int dcId = _pageLoader.GetDCIdFromFileName(Path.GetFileNameWithoutExtension(fileName));
                if (dcId != 0)
                {
                    DCXML dcXml = _pageLoader.LoadPageData(dcId, EDocumentFormat.Unknown, fileName);

                    if (dcXml != null && dcXml.Pages.Count > 0)
                    {
                        try
                        {
                            DCDocument dc = DCDocument.CreateBlankDocument(this, FirstSelectableCategory, null);
                            // The document format is taken from the first loaded page;
                            // OverridePages then replaces the blank document's pages with the
                            // loaded ones.
                            dc.SetDocumentFormat(dcXml.Pages[0].Type);

                            dc.Description = "Recovered document file";
                            dc.OverridePages(dcXml);

                            ret = dc.DbAdd();

                            if (ret.Result == EDBResult.Success || ret.Result == EDBResult.SuccessWithInfo)
                            {
                                DCDocumentAttachment newAttach = DCDocumentAttachment.CreateBlankAttachment(this,
                                    (new UnfiledDocumentEntity()).AttachmentKey, dc);
                                ret = newAttach.DbAdd();

                                // As in the other creation paths, anything but Success from the
                                // attachment write deletes the document just added.
                                if (ret.Result != EDBResult.Success)
                                {
                                    dc.DbDelete();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error creating new document in CreateUnfiledDocumentForRestoreUtillity(): " +
                                          ex.Message);
                            ret.Result = EDBResult.GenericOperationFailure;
                            ret.AdditionalInfoText = ex.Message;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Files an OLE document as unfiled; an empty or null name returns ValidationFailed, and a
        /// null category becomes FirstSelectableCategory inside SetupNewOLEDocument.
        /// </summary>
        public DBOpResult CreateNewOLEDocument(string fileName, EDocumentFormat format,
            out DCDocumentAttachment newAttachement, DCDocumentCategory cat = null, string description = "")
        {
            DBOpResult ret = new DBOpResult(EDBResult.ValidationFailed);
            newAttachement = null;

            if (!string.IsNullOrEmpty(fileName))
            {
                ret = this.CreateNewOLEDocument(fileName, format, (new UnfiledDocumentEntity()).AttachmentKey,
                    out newAttachement, cat, description);
            }

            return ret;
        }

        /// <summary>
        /// Creates a one-page document from a file and writes it with an attachment through
        /// WriteNewOLEDocument. Any exception, including a file read failure, returns
        /// GenericOperationFailure without AdditionalInfoText and with newAttachment null.
        /// </summary>
        public DBOpResult CreateNewOLEDocument(string fileName, EDocumentFormat format,
            DocumentAttachmentKey key, out DCDocumentAttachment newAttachment, DCDocumentCategory cat = null,
            string description = "")
        {
            try
            {
                DCDocument dc = SetupNewOLEDocument(format, cat, description);
                dc.Pages.Add(new DCPage(fileName, format));

                // For HTML, RTF, XML and plain text the whole file content is copied into
                // PageData; other formats keep only the file name on the page.
                if (this.IsTextBasedDocumentFormat(format))
                    dc.Pages[0].PageData = File.ReadAllText(fileName);

                return WriteNewOLEDocument(dc, key, out newAttachment);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Error creating new document in CreateNewOLEDocumentFromStream: " +
                              ex.Message);
                newAttachment = null;
                return new DBOpResult(EDBResult.GenericOperationFailure);
            }
        }

        /// <summary>
        /// Like CreateNewOLEDocument but takes the content as a string; the page gets the fixed
        /// name StreamSource, and the optional connection is used for both the document and the
        /// attachment writes.
        /// </summary>
        public DBOpResult CreateNewOLEDocumentFromString(string sourceString, EDocumentFormat format,
            DocumentAttachmentKey key, out DCDocumentAttachment newAttachment,
            DCDocumentCategory cat = null, string description = "", IConnection connection = null)
        {
            newAttachment = null;

            try
            {
                DCDocument dc = SetupNewOLEDocument(format, cat, description, connection);
                dc.Pages.Add(new DCPage("StreamSource", format));

                if (this.IsTextBasedDocumentFormat(format))
                {
                    dc.Pages[0].PageData = sourceString;
                }
                else
                {
                    // Only the four text formats are accepted, since a string can only be stored
                    // as PageData; nothing is written for other formats.
                    Console.WriteLine("[E]Non text documents do not currently support stream logic");
                    return new DBOpResult(EDBResult.GenericOperationFailure);
                }

                return WriteNewOLEDocument(dc, key, out newAttachment, connection);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Error creating new document in CreateNewOLEDocumentFromStream: " +
                              ex.Message);
                return new DBOpResult(EDBResult.GenericOperationFailure);
            }
        }

        /// <summary>
        /// Creates the unsaved blank document shared by the OLE paths, defaulting to
        /// FirstSelectableCategory and to a fixed placeholder description when none is given.
        /// </summary>
        private DCDocument SetupNewOLEDocument(EDocumentFormat format, DCDocumentCategory cat, string description,
            IConnection connection = null)
        {
            if (cat == null) cat = FirstSelectableCategory;
            DCDocument dc = DCDocument.CreateBlankDocument(this, cat, connection);
            dc.SetDocumentFormat(format);

            if (!string.IsNullOrEmpty(description))
            {
                dc.Description = description;
            }
            else
            {
                dc.Description = "Temporary-Document-Description";
            }

            return dc;
        }

        /// <summary>
        /// Passes a null connection, which is handed unchanged to the document and attachment DbAdd
        /// calls.
        /// </summary>
        public DBOpResult WriteNewOLEDocument(DCDocument newDocument, DocumentAttachmentKey key,
            out DCDocumentAttachment newAttachment)
        {
            return WriteNewOLEDocument(newDocument, key, out newAttachment, null);
        }

        /// <summary>
        /// Writes the document, then its attachment on the same connection, with events suspended
        /// for both. As elsewhere, the document write may return Success or SuccessWithInfo, while
        /// the attachment write must return Success exactly or the document is deleted on that
        /// connection.
        /// </summary>
        public DBOpResult WriteNewOLEDocument(DCDocument newDocument, DocumentAttachmentKey key,
            out DCDocumentAttachment newAttachment, IConnection connection)
        {
            DBOpResult ret = new DBOpResult();
            newAttachment = null;

            SuspendEvents();

            try
            {
                ret = newDocument.DbAdd(connection);

                if (ret.Result == EDBResult.Success || ret.Result == EDBResult.SuccessWithInfo)
                {
                    newAttachment = DCDocumentAttachment.CreateBlankAttachment(this, key, newDocument);

                    ret = newAttachment.DbAdd(connection);
                    if (ret.Result != EDBResult.Success)
                    {
                        newDocument.DbDelete(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Error creating new document in CreateNewDocument(fileName, key, out attachment): " +
                              ex.Message);
                ret.Result = EDBResult.GenericOperationFailure;
                ret.AdditionalInfoText = ex.Message;
            }

            ResumeEvents();

            return ret;
        }

        /// <summary>
        /// The formats whose page content is stored as text in PageData.
        /// </summary>
        private bool IsTextBasedDocumentFormat(EDocumentFormat format)
        {
            return (format == EDocumentFormat.HTML || format == EDocumentFormat.RTF || format == EDocumentFormat.XML ||
                    format == EDocumentFormat.PlainText);
        }
        #endregion
        #region DocumentAttachment Internal methods

        // This is always the one-off method for retrieving a single attachment. It should really
        // only be used by DCDocument and Graphical Renderer
        internal DCDocumentAttachment GetAttachmentByKey(long key)
        {
            // Cache hit returns the shared instance; on a miss the attachment is loaded by id
            // (cast to int) and cached only if valid, so an unknown key returns null and is looked
            // up again on the next call.
            DCDocumentAttachment retAttachment = null;

            if (!this._cachedAttachments.TryGetValue(key, out retAttachment))
            {
                var newAttachment = new DCDocumentAttachment(this, (int) key);

                if (newAttachment.IsValid)
                {
                    retAttachment = newAttachment;
                    this._cachedAttachments.Add(newAttachment.Key, newAttachment);
                }
            }
            return retAttachment;
        }

        internal bool IsAttachmentCached(long key)
        {
            return this._cachedAttachments.ContainsKey(key);
        }

        /// <summary>
        /// Scans only attachments already in the cache, with no database read, so the list is
        /// complete only after LoadAllAttachmentsForDocument has run for this document.
        /// </summary>
        internal List<DCDocumentAttachment> GetAttachmentsForDocument(DCDocument doc)
        {
            List<DCDocumentAttachment> retAttachments = new List<DCDocumentAttachment>();

            // Find all attachments for the document. (no explicit db load for these)
            foreach (DCDocumentAttachment attach in _cachedAttachments.Values)
            {
                if (attach.DocumentIdentify == doc.DocumentKey)
                {
                    retAttachments.Add(attach);
                }
            }

            return retAttachments;
        }

        /// <summary>
        /// Empties the document, entity and attachment caches; categories are dropped only when
        /// asked. _missingCategoryRepository is kept, so the next PopulateCategoryCache puts the
        /// placeholder back.
        /// </summary>
        internal void PurgeCaches(bool purgeCategories)
        {
            if (purgeCategories)
            {
                if (_cachedCategories != null)
                {
                    this._cachedCategories.Clear();
                }
                this._cachedCategories = null;
            }
            if (_cachedDocument != null)
            {
                this._cachedDocument.Clear();
            }
            if (_cachedEntitys != null)
            {
                this._cachedEntitys.Clear();
            }
            if (_cachedAttachments != null)
            {
                this._cachedAttachments.Clear();
            }
        }

        /// <summary>
        /// Loads every attachment record of the document once and adds the unknown ones to the
        /// attachment cache, making GetAttachmentsForDocument complete for it.
        /// </summary>
        internal void LoadAllAttachmentsForDocument(DCDocument document, IConnection connection = null)
        {
            SuspendEvents();

            try
            {
                // The document's AllAttachmentsLoaded flag limits the database read to the first
                // call.
                if (!document.AllAttachmentsLoaded)
                {
                    List<DocAttachmentRecord> loadDocs = new List<DocAttachmentRecord>();

                    var records = DocAttachmentRecord.LoadForDocument(document.DocumentId, connection);
                    if (records != null)
                    {
                        foreach (DocAttachmentRecord rec in records)
                        {
                            loadDocs.Add(rec);
                        }
                    }

                    AddAttachmentsToCache(loadDocs);
                    // Set only after caching succeeds; on a failure the flag stays false and the
                    // next call tries again.
                    document.AllAttachmentsLoaded = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell a failed load from a
                // document without attachments.
                Console.WriteLine("DocumentManager.LoadAllAttachmentsForDocument( " + document.Description + "," +
                              document.DocumentId.ToString() + "):" + ex.Message);
            }

            ResumeEvents();
        }
        #endregion

        #region IDocumentAttachmentEntity - Load Operations - DocumentAttachment
        /// <summary>
        /// Returns the attachments linked to an entity. The first call for an entity reads its
        /// attachment records and caches them; later calls take the cached path and filter
        /// _cachedAttachments by DocumentAttachmentKey. Any exception yields an empty array.
        /// </summary>
        public DCDocumentAttachment[] LoadAttachmentsForEntity(DocumentAttachmentKey key)
        {
            List<DCDocumentAttachment> retList = new List<DCDocumentAttachment>();

            SuspendEvents();

            try
            {
                //Has this already been done
                if (this._cachedEntitys.ContainsKey(key.LongKey))
                {
                    // The cached path scans every cached attachment, so its cost grows with the
                    // cache, not with the entity.
                    foreach (DCDocumentAttachment doc in _cachedAttachments.Values)
                    {
                        DocumentAttachmentKey cacheKey = doc.DocumentAttachmentKey;
                        if (cacheKey.Equals(key))
                        {
                            retList.Add(doc);
                        }
                    }
                }
                else
                {
                    //Load relations that have not been loaded b4 - only relational attachments and unfiled are backed like this
                    var loaded = DocAttachmentRecord.LoadForEntity(key);
                    List<DocAttachmentRecord> loadDocs = new List<DocAttachmentRecord>();

                    if (loaded != null)
                    {
                        foreach (DocAttachmentRecord rec in loaded)
                        {
                            loadDocs.Add(rec);
                        }
                    }

                    /* loads the sub-entity for serialization from other db connections and 
                     * makes the connection to it in the attachment cache for more db data */
                    GetEntity(key);
                    // GetEntity above records the entity in _cachedEntitys, which switches later
                    // calls to the cached path; the Unfiled entity is not stored there, so unfiled
                    // attachments are read from the database on every call.
                    retList = AddAttachmentsToCache(loadDocs);
                }
            }
            catch (Exception ex)
            {
                // Partial results are discarded so the caller never sees a half-loaded list.
                retList.Clear();
                Console.WriteLine("DocumentManager.LoadDocumentsForEntity( " + key.Type.ToString() + "," +
                              key.ForiegnKey.ToString() + "):" + ex.Message);
            }

            ResumeEvents();

            return retList.ToArray();
        }

        /// <summary>
        /// This is the proper place for all additions of document attachments to the document manager cache.
        /// Some duplication of the database load logic since it is initially instantiated as pure records.
        /// </summary>
        /// <param name="addmeList"></param>
        /// <returns> The final list of loaded (non-duplicated) attachments </returns>
        private List<DCDocumentAttachment> AddAttachmentsToCache(List<DocAttachmentRecord> addmeList)
        {
            // List of newly loaded attachments
            List<DCDocumentAttachment> retList = new List<DCDocumentAttachment>();

            // List of all items passed in (even previously loaded ones)
            List<DCDocumentAttachment> retAll = new List<DCDocumentAttachment>();

            // An empty input list skips the suspension and returns an empty list at once. Records
            // already cached by AutoIncKey reuse the existing attachment object; only new ones are
            // created, stored and reported. The returned list holds every passed-in record as an
            // attachment, old and new, in input order.
            if (addmeList.Count > 0)
            {
                try
                {
                    SuspendEvents();

                    foreach (DocAttachmentRecord rec in addmeList)
                    {
                        DCDocumentAttachment loadAttach;
                        // Lookup uses the record's AutoIncKey while insertion uses the new
                        // attachment's AttachmentKey, so both must name the same id for the
                        // duplicate check to hold.
                        if (!_cachedAttachments.TryGetValue(rec.AutoIncKey, out loadAttach))
                        {
                            loadAttach = new DCDocumentAttachment(this, rec);
                            this._cachedAttachments.Add(loadAttach.AttachmentKey, loadAttach);
                            retList.Add(loadAttach);
                        }
                        retAll.Add(loadAttach);
                    }

                    // One NewItemsAdded event covers all newly cached attachments; it is held
                    // until the suspension ends.
                    if (retList.Count > 0)
                    {
                        var e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                            EPOAEventSpecifics.NewItemsAdded)
                        {
                            ModifiedObjects = retList.ToArray()
                        };

                        OnInfoChanged(e);
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred adding attachments to the document manager caches : " + ex.Message);
                }
                ResumeEvents();
            }

            return retAll;
        }

        #endregion

        #region Unfiled Methods

        /// <summary>
        /// Builds a fresh list on each access, and because the Unfiled entity is never cached this
        /// reads the database every time.
        /// </summary>
        public List<DCDocumentAttachment> UnfiledAttachments
        {
            get
            {
                return new List<DCDocumentAttachment>(LoadAttachmentsForEntity(new UnfiledDocumentEntity().AttachmentKey));
            }
        }

        /// <summary>
        /// Counts unfiled attachments directly in the database on a new connection that is disposed
        /// afterward, without using or changing any cache.
        /// </summary>
        public int GetUnfiledCount()
        {
            int retval = 0;

            using (var con = Manager.GetNewConnection())
            {
                // ToString("D") renders the enum as its integer value, so the SQL compares
                // attachtotype to a number rather than a name.
                retval = (int)con.ExecuteSQLScalarQuery("SELECT COUNT(attachid) FROM admin.docattach WHERE attachtotype =" +
                                                        EAttachmentEntityType.Unfiled.ToString("D"));
            }

            return retval;
        }


        #endregion

        #region IDocumentManager Members

            #region DocCategory Cache
            #region Query Methods
            /// <summary>
            /// Looks the id up in the category list (filling it if needed), then tries the
            /// database. A loaded record is cached and returned; if neither finds it, the shared
            /// placeholder category is returned instead of null, so callers always get a category.
            /// </summary>
            internal DCDocumentCategory GetCachedCategory(int categoryId)
            {
                // Find the category in the cache
                DCDocumentCategory retCat = null;

                foreach (DCDocumentCategory cat in this.Categories)
                {
                    if (cat.Key == categoryId)
                    {
                        retCat = cat;
                        break;
                    }
                }

                // if it wasn't found, attempt to load it
                if (retCat == null)
                {
                    DocCategoryRecord rec = new DocCategoryRecord();

                    // The loaded record is used to build the category, which is added to the
                    // category cache and returned.
                    if (rec.Load<DocCategoryRecord>(categoryId))
                    {
                        // Loaded a category only, add it to the category cache
                        retCat = new DCDocumentCategory(this, rec);
                        AddCategoryToCache(retCat);
                    }
                    else
                    {
                        // The placeholder is named Unknown-Type with key -101 and is created only
                        // once per manager.
                        if (this._missingCategoryRepository == null)
                        {
                            var categoryRecord = new DocCategoryRecord();
                            categoryRecord.Name = "Unknown-Type";
                            categoryRecord.Key = -101;

                            this._missingCategoryRepository = new DCDocumentCategory(this, categoryRecord);
                            AddCategoryToCache(this._missingCategoryRepository);
                        }

                        return this._missingCategoryRepository;
                    }
                }

                return retCat;
            }

            /// <summary>
            /// Returns a copy of the cached list, so callers can change the array without touching
            /// the cache.
            /// </summary>
            public DCDocumentCategory[] Categories
            {
                get
                {
                    // An empty list counts as unloaded, so if the database has no categories and
                    // no placeholder exists, every access reloads from the database.
                    if (this._cachedCategories == null || this._cachedCategories.Count <= 0)
                    {
                        this.PopulateCategoryCache();
                    }

                    // Return a new buffer copy of the cache list
                    return this._cachedCategories.ToArray();
                }
            }

            /// <summary>
            /// Unlike the other name lookups this match is case-sensitive; First throws
            /// InvalidOperationException when no category has that exact name.
            /// </summary>
            public DCDocumentCategory GetCategoryByName(string categoryName, IConnection connection = null)
            {
                if (this._cachedCategories == null || this._cachedCategories.Count <= 0)
                {
                    this.PopulateCategoryCache(connection);
                }

                return this._cachedCategories.First((m) => m.Name.Equals(categoryName));
            }

            /// <summary>
            /// Non-reserved categories sorted by Name with the default string ordering; each call
            /// builds a new list.
            /// </summary>
            private List<DCDocumentCategory> GetNonReservedCategories()
            {
                return Categories.Where((x) => x.IsReservedCategory == false)
                    .OrderBy((x) => x.Name).ToList();
            }

            /// <summary>
            /// The sorted non-reserved list, with the passed category appended at the end when it
            /// is reserved, so a reserved category currently in use still shows up as a choice.
            /// </summary>
            public IEnumerable<DCDocumentCategory> SelectableCategoriesWithReserved(DCDocumentCategory cat)
            {
                var retList = GetNonReservedCategories();

                if (cat.IsReservedCategory)
                {
                    retList.Add(cat);
                }

                return retList;
            }

            public DCDocumentCategory[] SelectableCategories
            {
                get
                {
                    return GetNonReservedCategories().ToArray();
                }
            }

            /// <summary>
            /// Returns the first category in the list.
            /// </summary>
            public DCDocumentCategory FirstCategory
            {
                get
                {
                    DCDocumentCategory[] cats = Categories;
                    // Sorting on upper-cased names makes the choice case-insensitive: of "apple"
                    // and "Banana", "apple" comes first; null when there are no categories.
                    return cats.OrderBy((cat) => cat.Name.ToUpper()).FirstOrDefault();
                }
            }

            /// <summary>
            /// Used as the default category by the unfiled and OLE creation paths; null when every
            /// category is reserved or none exist.
            /// </summary>
            public DCDocumentCategory FirstSelectableCategory
            {
                get
                {
                    DCDocumentCategory[] cats = SelectableCategories;
                    return cats.OrderBy((cat) => cat.Name.ToUpper()).FirstOrDefault();
                }
            }
            #endregion

            #region Add operations
            /// <summary>
            /// Rebuilds the category list from the database, using the given connection when one is
            /// passed. This is the only place the list is created.
            /// </summary>
            internal void PopulateCategoryCache(IConnection connection = null)
            {
                if (_cachedCategories != null)
                {
                    _cachedCategories.Clear();
                }

                _cachedCategories = new List<DCDocumentCategory>();
                var tmpCatList = DocCategoryRecord.LoadAll(connection);
                
                foreach (DocCategoryRecord rec in tmpCatList)
                {
                    DCDocumentCategory newCat = new DCDocumentCategory(this, rec);
                    _cachedCategories.Add(newCat);
                }

                // Keeps GetCachedCategory's placeholder visible after a reload; AddCategoryToCache
                // also raises a NewItemsAdded event for it.
                if (this._missingCategoryRepository != null)
                {
                    AddCategoryToCache(this._missingCategoryRepository);
                }
            }

            /// <summary>
            /// Finds the category by exact name; if none exists, a reserved category with that name
            /// is created and added to the cache.
            /// </summary>
            public DCDocumentCategory GetEConsentCategory()
            {
                if(_econsentCategory == null)
                {
                    _econsentCategory = Categories.FirstOrDefault(x => string.Compare(x.Name, "Treatment Planner Consent Forms") == 0);
                    if(_econsentCategory == null)
                    {
                        // The x12DefId argument 0 is the same as CreateNewCategory's default.
                        _econsentCategory = CreateNewCategory("Treatment Planner Consent Forms", 0, true);
                        _cachedCategories.Add(_econsentCategory);
                    }
                }
                return _econsentCategory;
            }

            /// <summary>
            /// Creates and stores a new category after trimming the name. It returns null for an
            /// empty name, a name that IsMissingCategory rejects, a name already used by any
            /// category regardless of case, a failed database write, or an exception. The new
            /// category is not added to the list here; GetEConsentCategory adds its own result.
            /// </summary>
            public DCDocumentCategory CreateNewCategory(string categoryName, byte x12DefId = 0, bool reservedFlag = false)
            {
                DCDocumentCategory retCategory = null;

                SuspendEvents();

                try
                {
                    // Trimming happens inside the try, so a null name throws here and ends as a
                    // logged error with a null result.
                    categoryName = categoryName.Trim();

                    if (categoryName.Length > 0 && !DCDocumentCategory.IsMissingCategory(categoryName))
                    {
                        bool isUnique = true;

                        foreach (DCDocumentCategory category in Categories)
                        {
                            // The third argument makes the comparison case-insensitive, so
                            // "X-Rays" blocks "x-rays".
                            if (String.Compare(category.Name, categoryName, true) == 0)
                            {
                                isUnique = false;
                                break;
                            }
                        }
                        
                        if (isUnique)
                        {
                            DocCategoryRecord rec = new DocCategoryRecord();
                            rec.Name = categoryName;
                            rec.IsReserved = reservedFlag;
                            rec.X12DefId = x12DefId;

                            DCDocumentCategory newCat = new DCDocumentCategory(this, rec);

                            DBOpResult res = newCat.DbAdd();
                            if (res.Result == EDBResult.Success || res.Result == EDBResult.SuccessWithInfo)
                            {
                                retCategory = newCat;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Unable to add new document center category: " + ex.Message);
                }

                ResumeEvents();

                return retCategory;
            }

            #endregion

            /// <summary>
            /// True when the password returned by PageLoader.GetPassword(true) is neither null nor
            /// empty.
            /// </summary>
            public bool IsThereAValidPasswordForZENI()
            {
                return !string.IsNullOrEmpty(PageLoader.GetPassword(true));
            }

            /// <summary>
            /// Launches an external helper program with the /INITPASS argument and blocks until it
            /// exits.
            /// </summary>
            public void CreateZeniPassword()
            {
                RallatoLauncherFuncs.LaunchPelneroAppAndWait("Document.Obfuscate.exe", "/INITPASS");
            }

        #endregion

        #region DocumentCategory Internal Methods
        /// <summary>
        /// Case-insensitive search over the cached categories; if nothing matches and
        /// createIfNotFound is set, CreateNewCategory is tried, which can still return null.
        /// </summary>
        public DCDocumentCategory FindCategoryByName(string categoryName, bool createIfNotFound)
        {
            DCDocumentCategory retCategory = null;

            foreach (DCDocumentCategory category in this.Categories)
            {
                if (String.Compare(category.Name, categoryName, true) == 0)
                {
                    retCategory = category;
                    break;
                }
            }

            if (retCategory == null)
            {
                if (createIfNotFound)
                {
                    retCategory = CreateNewCategory(categoryName);
                }
            }

            return retCategory;
        }
        #endregion

        #region DocumentCategory Internal Methods
        /// <summary>
        /// Creates and writes a single attachment; unlike the document creation paths,
        /// SuccessWithInfo counts as success here. Any other result or an exception returns null.
        /// </summary>
        public DCDocumentAttachment CreateNewAttachment(DocumentAttachmentKey key, DCDocument dc)
        {
            DCDocumentAttachment result = null;
            SuspendEvents();

            try
            {
                result = DCDocumentAttachment.CreateBlankAttachment(this, key, dc);
                var dbRes = result.DbAdd();

                if (dbRes.Result != EDBResult.Success && dbRes.Result != EDBResult.SuccessWithInfo)
                {
                    result = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error creating new Attachment in DocumentManager: " + ex.Message);
                result = null;
            }

            ResumeEvents();

            return result;
        }
        #endregion

        #region DocumentCategory Public Methods

        /// <summary>
        /// Determines if a string is in use by a category.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsCategoryNameInUse(string name)
        {
            return IsCategoryNameInUse(name, null);
        }

        /// <summary>
        /// Determines if a string is in use by a category.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="dontCountMe">A category that is the owner of the name</param>
        /// <returns></returns>
        public bool IsCategoryNameInUse(string name, DCDocumentCategory dontCountMe)
        {
            foreach (DCDocumentCategory cat in Categories)
            {
                // The match ignores case, and the dontCountMe category is skipped so a category
                // can keep its own name when renamed.
                if (String.Compare(name, cat.Name, true) == 0 && cat != dontCountMe)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Assigns all documents in one category to another
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public bool ReassignDocumentCategories(DCDocumentCategory source, DCDocumentCategory destination)
        {
            // Moves each document of source to destination, stopping at the first failed update.
            // On failure, every document whose CategoryId now equals destination.Key is set back
            // to source and updated again, without checking the outcome of those updates. Any
            // exception returns false.
            bool succeeded = true;

            // No spam in the log please
            this.SuspendEvents();

            try
            {
                DCDocument[] documentcollection = this.LoadDocumentsForCategory(source);

                // Attempt to reassign all documents of the source category to the destination.
                foreach (DCDocument doc in documentcollection)
                {
                    doc.Category = destination;
                    // Set only around DbUpdate so locked documents can be recategorized, then
                    // reset straight after.
                    doc.AllowUpdateEvenIfLocked = true;

                    DBOpResult result = doc.DbUpdate();
                    doc.AllowUpdateEvenIfLocked = false;

                    if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                    {
                        succeeded = false;
                        // Documents after the failing one are left untouched, so the rollback
                        // below only has to undo the ones already moved.
                        break;
                    }
                }
                    
                // Implement rollback if an error occurred - 
                if (!succeeded)
                {
                    foreach (DCDocument doc in documentcollection)
                    {
                        // Attempt to reassign to the original category
                        if (doc.CategoryId == destination.Key)
                        {
                            doc.Category = source;
                            doc.AllowUpdateEvenIfLocked = true;

                            doc.DbUpdate();
                            doc.AllowUpdateEvenIfLocked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                succeeded = false;
                Console.WriteLine("Error reassigning document categories : " + ex.Message);
            }

            this.ResumeEvents();

            return succeeded;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, and unlike the other cache
        /// helpers no event is raised.
        /// </summary>
        internal void AddAttachmentToCache(DCDocumentAttachment item)
        {
            this._cachedAttachments.Add(item.AttachmentKey, item);
        }

        /// <summary>
        /// Remove does nothing when the key is absent, yet the ExistingItemRemoved event is raised
        /// either way.
        /// </summary>
        internal void RemoveAttachmentFromCache(DCDocumentAttachment item)
        {
            this._cachedAttachments.Remove(item.AttachmentKey);
            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                EPOAEventSpecifics.ExistingItemRemoved);

            e.ModifiedObjects = new object[] { item };

            OnInfoChanged(e);
        }

        /// <summary>
        /// Keyed by DocumentId, the same key AddDocumentToCache uses; the removal event is raised
        /// even if the document was not cached.
        /// </summary>
        internal void RemoveDocumentFromCache(DCDocument item)
        {
            this._cachedDocument.Remove(item.DocumentId);
            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                EPOAEventSpecifics.ExistingItemRemoved);

            e.ModifiedObjects = new object[] { item };

            OnInfoChanged(e);

        }

        /// <summary>
        /// Needs _cachedCategories to be filled already; a List allows duplicates, so adding a
        /// category twice lists it twice.
        /// </summary>
        internal void AddCategoryToCache(DCDocumentCategory item)
        {
            this._cachedCategories.Add(item);

            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                EPOAEventSpecifics.NewItemsAdded);

            e.ModifiedObjects = new object[] { item };

            OnInfoChanged(e);

        }

        internal void RemoveCategoryFromCache(DCDocumentCategory item)
        {
            this._cachedCategories.Remove(item);
            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                EPOAEventSpecifics.ExistingItemRemoved);

            e.ModifiedObjects = new object[] { item };

            OnInfoChanged(e);
        }

        /// <summary>
        /// Throws on a document id that is already cached; callers check ContainsKey first.
        /// </summary>
        internal void AddDocumentToCache(DCDocument item)
        {
            this._cachedDocument.Add(item.DocumentId, item);

            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                EPOAEventSpecifics.NewItemsAdded);

            e.ModifiedObjects = new object[] { item };

            OnInfoChanged(e);

        }

        #endregion
        #endregion

        #region Entity Methods

        /// <summary>
        /// Returns the entity an attachment key points to, built from the foreign key by entity
        /// type and cached by LongKey. Adding it to _cachedEntitys is what marks the entity's
        /// attachments as loaded for LoadAttachmentsForEntity.
        /// </summary>
        internal IDocumentAttachmentEntity GetEntity(DocumentAttachmentKey attachmentKey)
        {
            IDocumentAttachmentEntity retEntity;

            // This creates a buffer to the actual object per provider,patient ect).
            if (!this._cachedEntitys.TryGetValue(attachmentKey.LongKey, out retEntity))
            {
                switch (attachmentKey.Type)
                {
                    case EAttachmentEntityType.Patient:
                        retEntity = new Patient(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.Provider:
                        retEntity = RallatoSysCache.Users.FindById(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.WorkPlace:
                        retEntity = new Employer(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.MedicalCarrier:
                        retEntity = new Rallato.POAssist.Insurance.MedicalCarrier(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.DentalCarrier:
                        retEntity = new Rallato.POAssist.Insurance.DentalCarrier(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.ReferrerEntity:
                        retEntity = new ReferredByEntity(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.ReferredEntity:
                        retEntity = new ReferredToEntity(attachmentKey.ForiegnKey);
                        break;
                    case EAttachmentEntityType.Unfiled:
                        // Returns directly, so unfiled entities are never cached and are rebuilt
                        // on each call.
                        return new UnfiledDocumentEntity();

                    default:
                        // Entity types without a case here throw NotSupportedException to the
                        // caller.
                        throw new NotSupportedException("Haven't written this part yet.");
                }

                // A provider id not found in the user cache yields null, which is not stored, so
                // the lookup is repeated on later calls.
                if (retEntity != null)
                    _cachedEntitys.Add(attachmentKey.LongKey, retEntity);

            }

            return retEntity;
        }

        /// <summary>
        /// Loads all entities of a type whose names fall in the range and caches them along with
        /// their attachments. For most types the attachment rows come from a joined record query
        /// over the same range; providers instead load attachments per provider. Unfiled and
        /// unknown types throw inside the try and are only logged, so the caller gets an empty
        /// list.
        /// </summary>
        internal List<IDocumentAttachmentEntity> LoadByNameRange(string beginNameRange, string endNameRange,
            EAttachmentEntityType entityType)
        {
            //Some entities require a duplicate query which we can't sub-query with the unit of work pattern
            List<IDocumentAttachmentEntity> Entities = new List<IDocumentAttachmentEntity>();
            System.Collections.IList records = null;

            SuspendEvents();

            try
            {
                if (entityType == EAttachmentEntityType.Patient)
                {
                    foreach (Patient item in Patient.LoadPatientsByRange(beginNameRange, endNameRange))
                    {
                        Entities.Add(item);
                    }

                    // The attachment query runs only when at least one entity matched, saving a
                    // database round trip for empty ranges.
                    if (Entities.Count > 0)
                    {
                        records = PatientAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange);
                    }
                }
                else if (entityType == EAttachmentEntityType.Provider)
                {
                    foreach (Provider item in RallatoSysCache.Users.GetUsersByNameRange(beginNameRange, endNameRange))
                    {
                        Entities.Add(item);

                        // Providers have no joined query, so each uncached provider loads its
                        // attachments here, which also caches the provider through GetEntity.
                        if (!this._cachedEntitys.ContainsKey(item.AttachmentKey.LongKey))
                        {
                            LoadAttachmentsForEntity(item.AttachmentKey);
                        }
                    }
                    // No OJ records for providers
                }
                else if (entityType == EAttachmentEntityType.WorkPlace)
                {
                    foreach (Employer item in Employer.LoadEmployersByRange(beginNameRange, endNameRange))
                    {
                        Entities.Add(item);
                    }

                    if (Entities.Count > 0)
                    {
                        records = EmployerAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange);
                    }
                }
                else if (entityType == EAttachmentEntityType.DentalCarrier)
                {
                    foreach (Rallato.POAssist.Insurance.InsuranceCarrier item in
                        Rallato.POAssist.Insurance.InsuranceCarrier.LoadInsuranceCarriersByRange(beginNameRange, endNameRange, true))
                    {
                        Entities.Add(item);
                    }

                    if (Entities.Count > 0)
                    {
                        records = InsuranceAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange, EAttachmentEntityType.DentalCarrier);
                    }
                }
                else if (entityType == EAttachmentEntityType.MedicalCarrier)
                {
                    foreach (Rallato.POAssist.Insurance.InsuranceCarrier item in
                        Rallato.POAssist.Insurance.InsuranceCarrier.LoadInsuranceCarriersByRange(beginNameRange, endNameRange, false))
                    {
                        Entities.Add(item);
                    }

                    if (Entities.Count > 0)
                    {
                        records = InsuranceAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange, EAttachmentEntityType.MedicalCarrier);
                    }
                }

                else if (entityType == EAttachmentEntityType.ReferrerEntity)
                {
                    foreach (ReferredEntityBase item in
                        ReferredEntityBase.LoadReferralsByRangeAndType(beginNameRange, endNameRange, EAttachmentEntityType.ReferrerEntity))
                    {
                        Entities.Add(item);
                    }

                    if (Entities.Count > 0)
                    {
                        records = ReferralAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange, EAttachmentEntityType.ReferrerEntity);
                    }
                }

                else if (entityType == EAttachmentEntityType.ReferredEntity)
                {
                    foreach (ReferredEntityBase item in
                        ReferredEntityBase.LoadReferralsByRangeAndType(beginNameRange, endNameRange, EAttachmentEntityType.ReferredEntity))
                    {
                        Entities.Add(item);
                    }

                    if (Entities.Count > 0)
                    {
                        records =
                            ReferralAttachmentOJRecord.LoadByRange(beginNameRange, endNameRange, EAttachmentEntityType.ReferredEntity);
                    }
                }
                else if (entityType == EAttachmentEntityType.Unfiled)
                {
                    throw new NotSupportedException("Unfiled entities may not be range filtered.");
                }
                else
                {
                    throw new NotSupportedException("Invalid Entity Type");
                }

                //Start the process of creating a properly ordered attachment list
                if (Entities.Count > 0)
                {
                    foreach (IDocumentAttachmentEntity item in Entities)
                    {
                        DocumentAttachmentKey key = item.AttachmentKey;
                        // Once an entity is marked here, LoadAttachmentsForEntity trusts the
                        // attachment cache, which is why the joined attachment records are cached
                        // just below.
                        if (!this._cachedEntitys.ContainsKey(key.LongKey))
                        {
                            _cachedEntitys.Add(key.LongKey, item);
                        }
                    }

                    if (records != null && records.Count > 0)
                    {
                        List<DocAttachmentRecord> attachmentRecords = new List<DocAttachmentRecord>();

                        // Each joined record supplies its attachment part through
                        // IGetAttachmentSubRecord, giving the plain records AddAttachmentsToCache
                        // expects.
                        foreach (IGetAttachmentSubRecord ojrecord in records)
                        {
                            attachmentRecords.Add(ojrecord.GetAttachmentSubRecord());
                        }

                        AddAttachmentsToCache(attachmentRecords);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the entities gathered before the failure are still
                // returned.
                Console.WriteLine("An error occurred loading entities in a range :" + ex.Message);
            }
            ResumeEvents();

            return Entities;
        }

        #endregion

        #region Page Loader

        /// <summary>
        /// Exposes the loader created in the constructor; it is null after Dispose.
        /// </summary>
        internal DCDocumentLoader DocumentPageLoader
        {
            get
            {
                return _pageLoader;
            }
        }
        #endregion

        #region IPOAssist Members

        /// <summary>
        /// Raises InfoChanging first; if no subscriber cancels, every cache including categories is
        /// emptied, and ObjectCleared is raised only when FireClearEvent is true.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            POAssistCancelEventArgs e = new POAssistCancelEventArgs();

            this.OnInfoChanging(e);

            if (!e.Cancel)
            {
                this.PurgeCaches(purgeCategories:true);
                
                if (FireClearEvent)
                {
                    this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
                }
            }
        }

        public void Refresh()
        {
            Refresh(null);
        }

        /// <summary>
        /// Raises a cancellable Refresh notice, then clears the caches and raises ObjectRefreshed;
        /// reloading happens lazily on the next access.
        /// </summary>
        public void Refresh(Connection con)
        {
            POAssistCancelEventArgs e = new POAssistCancelEventArgs(null, EPOAEventSpecifics.Refresh);

            this.OnInfoChanging(e);

            if (!e.Cancel)
            {
                // Clear raises InfoChanging again, so a subscriber can still cancel the purge,
                // though ObjectRefreshed is raised afterward regardless.
                this.Clear(false);
                this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
            }
        }


        #region IPOInfo Members

        /// <summary>
        /// Builds a new document on every call and does not add it to _cachedDocument.
        /// </summary>
        public DCDocument LoadDocument(Int32 id)
        {
            return new DCDocument(this, id);
        }
        #endregion

        #region IChangePublisher

        public event InfoChanged InfoChangedEvent;
        /// <summary>
        /// With no subscribers the event is dropped even while suspended; otherwise it is either
        /// held by the suspender or raised at once.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (this.InfoChangedEvent != null)
            {
                if (_suspender.IsSupsended)
                {
                    this._suspender.CacheEvent(e);
                }
                else
                {
                    this.InfoChangedEvent(this, e);
                }
            }
        }

        public event CancelablePOAssistEventHandler InfoChangingEvent;
        /// <summary>
        /// Not affected by suspension, so cancellable notices always reach subscribers immediately.
        /// </summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (this.InfoChangingEvent != null)
            {
                this.InfoChangingEvent(this, e);
            }
        }

        /// <summary>
        /// Every SuspendEvents in this class is paired with a ResumeEvents, including on
        /// early-return and rethrow paths, and the pairs nest, for example LoadAttachmentsForEntity
        /// around AddAttachmentsToCache.
        /// </summary>
        public void SuspendEvents()
        {
            this._suspender.SuspendEvents();
        }

        public void ResumeEvents()
        {
            this._suspender.ResumeEvents();
        }

        #endregion
        #endregion
    }
}
