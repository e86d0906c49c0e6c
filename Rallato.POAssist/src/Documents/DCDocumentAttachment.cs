/*
 * Wraps one document attachment row, which links a stored document to the entity it is filed
 * under, and routes its lifecycle through the DocumentManager given at construction. The owning
 * document and the entity are resolved through the manager on each access, while the signature row
 * is loaded on first use and kept. Writes go through Validate first. Diverging, reassigning,
 * signing and deleting are each bracketed by SuspendEvents and ResumeEvents on the manager. Adds
 * and updates raise their change events through the manager's OnInfoChanged. When a document row
 * is lost but its page file remains, RebuildDocumentRecord recreates the document and repoints the
 * cached attachments that shared the old document id.
 */
using System;
using System.Drawing.Imaging;

using Rallato.Persist.Core;
using Rallato.Persist.Common;
using Rallato.Common.Documents;
using Rallato.PORep.Documents;
using Rallato.Imaging;
using Rallato.Persist;
using Rallato.Common.DaveControl;
using System.Reflection;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.PORep.Signature;

namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// Implements IDBAware for add, update, delete and validate, and IDavePreviewable to name the
    /// viewer control that displays the attachment.
    /// </summary>
    public class DCDocumentAttachment : IDBAware, IDavePreviewable
    {
        /// <summary>
        /// Cached signature row. It stays null until Signature loads a row for a non-zero
        /// SignatureId, and SignAttachment clears it before storing a new id.
        /// </summary>
        private SignatureRecord _signatureRecord;
        /// <summary>
        /// The attachment row itself; the properties read it and the Db methods write it.
        /// </summary>
        protected Rallato.PORep.Documents.DocAttachmentRecord _attachmentRecord;
        /// <summary>
        /// Owns the attachment cache, resolves Document and Entity, and raises the change events.
        /// </summary>
        protected DocumentManager _theMan;
        /// <summary>
        /// Leaves _attachmentRecord unset, so members that read the row need it assigned before
        /// use.
        /// </summary>
        internal DCDocumentAttachment( DocumentManager theMan )
        {
            _theMan=theMan;
        }
        internal DCDocumentAttachment( DocumentManager theMan, int attachmentId )
        {
            _theMan=theMan;
            _attachmentRecord = new Rallato.PORep.Documents.DocAttachmentRecord( attachmentId );
        }
        internal DCDocumentAttachment( DocumentManager theMan,Rallato.PORep.Documents.DocAttachmentRecord baseRecord )
        {
            _theMan=theMan;
            _attachmentRecord = baseRecord;
        }
        /// <summary>
        /// Builds an attachment in memory that links doc to the entity in key. Nothing is stored
        /// until DbAdd is called, which DbDelete does for the Unfiled fallback.
        /// </summary>
        internal static DCDocumentAttachment CreateBlankAttachment( DocumentManager theMan, DocumentAttachmentKey key, DCDocument doc )
        {
            Rallato.PORep.Documents.DocAttachmentRecord rec = new Rallato.PORep.Documents.DocAttachmentRecord();            
            rec.AttachToId = key.ForiegnKey;
            rec.AttachedToType = key.Type;
            rec.DocumentId = doc.DocumentId;
            return new DCDocumentAttachment( theMan, rec );
        }
        internal void ReassignAttachmentToUnfiledEntity()
        {
            // Changes only the in-memory row, pairing the fixed id 101 with the Unfiled type; a
            // later DbUpdate stores it.
            _attachmentRecord.AttachToId=101;
            _attachmentRecord.AttachedToType=EAttachmentEntityType.Unfiled;
        }
        /// <summary>
        /// Asks the current document to diverge into a new document, then points this attachment at
        /// the new one. If saving the attachment does not succeed, the new document is deleted and
        /// the old DocumentId is put back in memory, so the attachment keeps referring to the
        /// original document.
        /// </summary>
        public DBOpResult DivergeDocument()
        {
            DBOpResult returnValue = new DBOpResult( EDBResult.Undefined );
            _theMan.SuspendEvents();
            try
            {
                DCDocument newDocument;
                returnValue=Document.Diverge( out newDocument );
                if( returnValue.Result==EDBResult.Success || returnValue.Result==EDBResult.SuccessWithInfo)
                {
                    // Kept so the in-memory row can be rolled back when DbUpdate fails.
                    var oldDocumentId=_attachmentRecord.DocumentId;
                    _attachmentRecord.DocumentId=newDocument.DocumentId;
                    returnValue=DbUpdate();

                    if(returnValue.Result!=EDBResult.Success && returnValue.Result!=EDBResult.SuccessWithInfo)
                    {
                        // The result of this cleanup delete is not checked; returnValue keeps the
                        // failed update result.
                        newDocument.DbDelete();
                        _attachmentRecord.DocumentId=oldDocumentId;
                    }
                }
            }
            catch( Exception e )
            {
                Console.WriteLine("Error Diverging document attachment :"+e.Message );
                // Any exception, from Diverge or from the rollback, is reported as
                // GenericOperationFailure with its message.
                returnValue.Result=EDBResult.GenericOperationFailure;
                returnValue.AdditionalInfoText=e.Message;
            }
            // Placed after the try/catch so events resume on both the success and the exception
            // path.
            _theMan.ResumeEvents();
            return returnValue;
        }
        /// <summary>
        /// Moves an attachment filed under Unfiled onto entity, first giving the document the
        /// category cat. The attachment's foreign key and type are changed and saved only after the
        /// document update succeeds. The method returns the document update's result, not the
        /// attachment save's.
        /// </summary>
        public DBOpResult RassignUnfiledDocument( IDocumentAttachmentEntity entity, DCDocumentCategory cat )
        {            
            DBOpResult returnValue = new DBOpResult( EDBResult.Undefined );
            _theMan.SuspendEvents();
            try
            {
                // All four conditions must hold. Otherwise returnValue stays Undefined and only a
                // console line is written.
                if( DocumentAttachmentKey.Type == EAttachmentEntityType.Unfiled && cat!=null && cat.IsValid &&  entity != null && entity.IsValid )
                {
                    Document.Category=cat;
                    returnValue = Document.DbUpdate();

                    if(returnValue.Result==EDBResult.Success || returnValue.Result==EDBResult.SuccessWithInfo)
                    {
                        _attachmentRecord.AttachToId=entity.AttachmentKey.ForiegnKey;
                        _attachmentRecord.AttachedToType=entity.AttachmentKey.Type;
                        // Only an exact Success avoids Reload here, so SuccessWithInfo from the
                        // attachment save also leads to Reload.
                        if( DbUpdate().Result != EDBResult.Success )
                            Reload();
                    }
                }
                else 
                {
                    Console.WriteLine("Error unfilled documents may not be reassigned." );
                }
            }
            catch( Exception e )
            {
                Console.WriteLine("Error in reassignment of unfiled document: "+e.Message );
                returnValue.Result=EDBResult.GenericOperationFailure;
                returnValue.AdditionalInfoText=e.Message;

            }
            _theMan.ResumeEvents();
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same DeleteRecord validation that DbDelete uses, and only an exact Success
        /// counts as deletable.
        /// </summary>
        public bool CanBeDeleted
        {
            get
            {
                if( Validate(EValidationOperation.DeleteRecord).Result != EDBResult.Success )
                    return false;

                return true;
            }
        }
        /// <summary>
        /// Requires a non-zero AttachToId, a type other than None and a non-zero DocumentId.
        /// AutoIncKey is not checked, so an unsaved attachment from CreateBlankAttachment already
        /// counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if( _attachmentRecord.AttachToId != 0 &&
                    _attachmentRecord.AttachedToType != EAttachmentEntityType.None &&
                    _attachmentRecord.DocumentId != 0
                    )
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Same value as Key, widened to long.
        /// </summary>
        public virtual long AttachmentKey
        {
            get
            {
                return Key;
            }
        }
        /// <summary>
        /// Based only on a non-zero SignatureId, whereas Signature also requires the signature row
        /// to load.
        /// </summary>
        public virtual bool IsSigned
        {
            get
            {
                if( _attachmentRecord.SignatureId != 0 )
                    return true;

                return false;

            }
        }
        public virtual bool CanBeExported { get { return true; } }
        /// <summary>
        /// Only attachments to a patient or to a provider or staff member qualify.
        /// </summary>
        public virtual bool CanBeSigned
        {
            get
            {                
                if( DocumentAttachmentKey.Type == EAttachmentEntityType.Patient || DocumentAttachmentKey.Type == EAttachmentEntityType.ProviderOrStaffMember )
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Looked up through the manager on every access and not cached here. It can be null, which
        /// DbDelete and parts of the DeleteRecord validation check for.
        /// </summary>
        public virtual DCDocument Document
        {
            get
            {
                return _theMan.GetDocumentForAttachment( this );
            }
        }
        /// <summary>
        /// Looked up through the manager from the attachment's key on every access.
        /// </summary>
        public IDocumentAttachmentEntity Entity
        {
            get
            {
                return _theMan.GetEntity( DocumentAttachmentKey );
            }
        }
        public virtual int Key { get { return _attachmentRecord.AutoIncKey; } }

        internal virtual long DocumentIdentify
        {
            get
            {
                return _attachmentRecord.DocumentId;
            }
        }
        /// <summary>
        /// Asks the shared loader whether the page file for this DocumentId exists;
        /// RebuildDocumentRecord requires this before it does anything.
        /// </summary>
        public bool ZFileExists()
        {
            return DCDocumentLoader.GetStaticInstance.ZFileExists( _attachmentRecord.DocumentId );                       
        }
        public Rallato.Common.Documents.DocumentAttachmentKey DocumentAttachmentKey
        {
            get
            {
                return _attachmentRecord.DocumentAttachmentKey;
            }
        }
        public DateTime ModifiedDate
        {
            get
            {
                return _attachmentRecord.ModifiedDate;
            }
        }
        /// <summary>
        /// Drops the time of day: a reference time of 14:30 gives the same day at 00:00.
        /// </summary>
        public DateTime ReferenceDateTimeDate
        {
            get
            {
                return Document.ReferenceDate.Date;
            }
        }
        public DateTime ReferenceDate
        {
            get
            {
                return Document.ReferenceDate;
            }
        }
        
        /// <summary>
        /// Loads the row at most once. If SignatureId is non-zero, a SignatureRecord is built from
        /// it and kept only if its own SignatureId comes back non-zero. Otherwise null is returned
        /// and the next access tries again.
        /// </summary>
        public SignatureRecord Signature
        {
            get
            {
                if( _signatureRecord == null )
                {
                    if( _attachmentRecord.SignatureId != 0 )
                    {
                        SignatureRecord rec = new SignatureRecord( _attachmentRecord.SignatureId );
                        if( rec.SignatureId != 0 )
                            _signatureRecord = rec;
                    }
                }
                return _signatureRecord;
            }
        }
        /// <summary>
        /// Signing locks the document at the signature date and then stores the signature id.
        /// Signing is refused when no signature is given or one is already present; the result then
        /// stays Undefined. Exceptions are logged and returned as GenericOperationFailure.
        /// </summary>
        public DBOpResult SignAttachment( SignatureRecord signature )
        {
            DBOpResult returnValue = new DBOpResult( EDBResult.Undefined );
            _theMan.SuspendEvents();

            try
            {
            if( signature != null && _attachmentRecord.SignatureId == 0 )
            {                
                // The attachment row must still exist and must not be stale before the document is
                // touched.
                returnValue = Validate( EValidationOperation.UpdateRecord );
                if( returnValue.Result == EDBResult.Success )
                {
                    // An already locked document skips both document validation and the lock
                    // update. returnValue then still holds the attachment's Success, so the
                    // signature id is stored and the existing lock date is kept.
                    if( Document.IsLocked == false )
                        returnValue = Document.Validate( EValidationOperation.UpdateRecord );
                    if( Document.IsLocked == false && returnValue.Result == EDBResult.Success )
                    {
                        Document.LockedDate = signature.SignedDate;
                        // Lets this single update through after LockedDate is set; the finally
                        // block clears the flag even if DbUpdate throws.
                        Document.AllowUpdateEvenIfLocked = true;
                        try
                        {
                            returnValue = Document.DbUpdate();
                        }
                        finally
                        {
                            Document.AllowUpdateEvenIfLocked = false;
                        }
                    }
                    if( returnValue.Result == EDBResult.Success )
                    {
                        // Cleared so the next Signature access loads the new signature row.
                        _signatureRecord = null;
                        _attachmentRecord.SignatureId = signature.SignatureId;
                        returnValue = DbUpdate();
                    }
                }
            }
            
            }
            catch( Exception intException )
            {
                System.Console.WriteLine( "An error occured while updating the signature : "+intException.Message );
                returnValue.Result = EDBResult.GenericOperationFailure;
                returnValue.AdditionalInfoText = intException.Message;
            }                

            _theMan.ResumeEvents();
            return returnValue;
        }
        public virtual DBOpResult DbAdd()
        {
            return DbAdd( null );
        }
        public virtual DBOpResult DbAdd( IConnection con)
        {
            // A connection that is not a Connection becomes null through the as cast.
            return DbAdd( con as Connection );
        }
        public virtual DBOpResult DbAdd(Connection con)
        {
            // Add validation requires a valid, unsaved, unsigned row and no other attachment for
            // the same entity on the document.
            DBOpResult returnValue = Validate( EValidationOperation.AddRecord, con );
            if( returnValue.Result == EDBResult.Success )
            {
                if( _attachmentRecord.Insert(con) == false )
                {
                    returnValue.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    // The attachment is cached and announced as NewItemsAdded only after the
                    // insert succeeds.
                    _theMan.AddAttachmentToCache( this );
                    POAEventArgs args = new POAEventArgs( EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded );
                    args.ModifiedObjects = new object[] { this };
                    _theMan.OnInfoChanged( args );
                }
            }
            return returnValue;
        }

        public virtual DBOpResult DbUpdate()
        {
            return DbUpdate( null );
        }
        public virtual DBOpResult DbUpdate(Connection con)
        {
            DBOpResult returnValue = Validate( EValidationOperation.UpdateRecord );
            if(returnValue.Result == EDBResult.Success)
            {
                // A false Update marks the result as failed. The ExistingItemModified event below
                // is still raised, because only validation gates it.
                if( _attachmentRecord.Update(con) == false )
                    returnValue.Result = EDBResult.GenericOperationFailure;                    
                POAEventArgs args = new POAEventArgs( EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified );
                args.ModifiedObjects = new object[] { this };
                _theMan.OnInfoChanged( args );
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes the row directly, without validation, cache removal or events.
        /// </summary>
        internal bool DoLowLevelDelete()
        {
            return _attachmentRecord.Delete( null );
        }
        public virtual DBOpResult DbDelete()
        {
            return DbDelete( null );
        }
        /// <summary>
        /// Deletes a valid attachment after DeleteRecord validation and removes it from the manager
        /// cache. If it was the document's last attachment, the document is deleted too. If that
        /// document delete fails, the attachment is re-added and NotInValidStateForAddition is
        /// returned. If the re-add also fails, a new attachment under the Unfiled key is added and
        /// SuccessWithInfo with PartialDataUpdate is returned.
        /// </summary>
        public virtual DBOpResult DbDelete(IConnection con)
        {
            // Returned unchanged when IsValid is false; validation is not run.
            DBOpResult returnValue = new DBOpResult(EDBResult.NotInValidStateForDeletion);

            if(IsValid)
            {
                returnValue = Validate(EValidationOperation.DeleteRecord);
                // Captured before the row is deleted and removed from the cache.
                DCDocument doc = Document;

                if(returnValue.Result == EDBResult.Success || returnValue.Result == EDBResult.SuccessWithInfo )
                {
                    _theMan.SuspendEvents();
                    try
                    {
                        if( !_attachmentRecord.Delete(con) )
                            returnValue.Result = EDBResult.GenericOperationFailure;
                        else
                        {
                            _theMan.RemoveAttachmentFromCache( this );                         
                            // With no document to clean up, the delete counts as plain Success.
                            if(doc == null)
                            {
                                returnValue.Result = EDBResult.Success;
                            }
                            else if(doc.Attachments.Length == 0 && doc.DbDelete(con).Result != EDBResult.Success)
                            {
                                // we should have been able to delete, so this is abnormal condition.. we need to rectify this..  
                                DBOpResult tempOp = DbAdd(con);
                                // A successful re-add puts the attachment back in the cache and
                                // raises NewItemsAdded. The result still reports
                                // NotInValidStateForAddition so the caller knows the delete was
                                // reversed.
                                if(tempOp.Result == EDBResult.SuccessWithInfo || tempOp.Result == EDBResult.Success)
                                {
                                    returnValue.Result = EDBResult.NotInValidStateForAddition;
                                    returnValue.AdditionalInfoText = "This was the last attachment tied to the document but the document delete failed. So the attachment was readded";
                                }
                                else
                                {
                                    //was either not valid for add because already on doc, OR generic failure.. we've tried our best.. so bail ahead
                                    returnValue.Result = EDBResult.SuccessWithInfo;
                                    returnValue.AdditionalInformation = EDBAdditionalInformation.PartialDataUpdate;
                                    returnValue.AdditionalInfoText = "The document couldn't be deleted even though there are nolonger any surviving attachments.  It was automatically moved to unfiled.";

                                    // The result of this Unfiled add is assigned to tempOp but not
                                    // checked.
                                    tempOp = DCDocumentAttachment.CreateBlankAttachment(_theMan, 
                                        UnfiledDocumentEntity.UnfiledAttachmentKey, doc).DbAdd();
                                }
                            }
                        }                        
                    }
                    catch(Exception e)
                    {
                        // Events are still resumed below after an exception.
                        returnValue.Result = EDBResult.GenericOperationFailure;
                        returnValue.AdditionalInfoText = e.Message;
                        System.Console.WriteLine("Error deleteing document attachment : "+ e.Message );
                    }
                    _theMan.ResumeEvents();                    
                }
            }
            return returnValue;
        }

        public virtual DBOpResult Validate( EValidationOperation eOperation )
        {
            return Validate( eOperation, null );
        }
        /// <summary>
        /// Starts from ValidationFailed, so any branch that does not set a result fails. Unknown
        /// operations also fail, after a console message.
        /// </summary>
        public virtual DBOpResult Validate( EValidationOperation eOperation, IConnection connection )
        {
            DBOpResult returnValue = new DBOpResult( EDBResult.ValidationFailed );
            switch( eOperation )
            {
                default :
                {
                    Console.WriteLine( "Validation encountered unsupported request - DCDocumentAttachment" );
                    break;
                }
                case EValidationOperation.AddRecord :
                {
                    // A zero AutoIncKey means the row was never inserted, and a signed row cannot
                    // be added as new.
                    if( IsValid && _attachmentRecord.AutoIncKey == 0 && _attachmentRecord.SignatureId == 0)
                    {
                        //POAssist Document Attachments can only have one entry for each entity attached to document
                            if ( Document.EntityIsAttachedToDocument( DocumentAttachmentKey, connection ))
                            {
                                returnValue.Result = EDBResult.NotInValidStateForAddition;
                                //Another document attachment exists for specified entity
                                returnValue.AdditionalInfoText = "An attachment for this entity on this document already exists.";
                            }
                            else
                            {
                                returnValue.Result = EDBResult.Success;
                            }
                    }
                    break;
                }
                case EValidationOperation.DeleteRecord :
                {
                    // The first matching check decides, in this order: signed, locked electronic
                    // consent, locked page file whose file exists, and a patient document with
                    // electronic attachments. The first two keep ValidationFailed; the last two
                    // report NotInValidStateForDeletion.
                    if( IsSigned )
                    {
                        returnValue.AdditionalInfoText = "Signed attachment may not be deleted";
                    }
                    else if ( Document is EConsentDocument && ( Document as EConsentDocument).IsLocked )
                    {
                        returnValue.AdditionalInfoText = "Electronic Consent attachment may not be deleted";
                    }
                    else if (Document != null && Document.PageFileIsLocked(true) && Document.ZedFileExists() )
                    {
                        returnValue.AdditionalInfoText = "A document cannot be deleted while the page file is locked.";
                        returnValue.Result = EDBResult.NotInValidStateForDeletion;
                    }                    
                    else if (Document != null && Entity.AttachmentKey.Type == EAttachmentEntityType.Patient && Document.HasElectronicAttachments)
                    {                      
                        returnValue.AdditionalInfoText = "Unable to delete document because is attached to one or more insurance claims.\nAll attachments must be removed before deleting a document.";
                        returnValue.Result = EDBResult.NotInValidStateForDeletion;
                    }
                    else
                    {
                        returnValue.Result = EDBResult.Success;
                    }
                    break;
                }
                case EValidationOperation.UpdateRecord :
                {
                    // An invalid row falls through with ValidationFailed.
                    if( IsValid )
                    {
                        // A fresh record is loaded by Key only to prove the row still exists; its
                        // contents are not used.
                        DocAttachmentRecord rec = new DocAttachmentRecord();
                        if( rec.Load<DocAttachmentRecord>( Key, connection ) == false )
                        {
                            returnValue.Result = EDBResult.UpdateFailedBecauseRecordWasDeleted;
                            returnValue.AdditionalInfoText = "Unable to reload the record this indicates that the document has been deleted on another workstation.";
                            return returnValue;
                        }
                        // A stale in-memory copy returns ValidationFailedWithInfo, so callers that
                        // test for Success do not write.
                        if( _attachmentRecord.DataIsStale )
                        {
                            returnValue.Result = EDBResult.ValidationFailedWithInfo;
                            returnValue.AdditionalInformation = EDBAdditionalInformation.RecordModifiedFromEditedCopy;
                            returnValue.AdditionalInfoText = "Record changed on another workstation.";
                            return returnValue;
                        }
                        
                        returnValue.Result = EDBResult.Success;
                    }
                    break;
                }
            }
            return returnValue;
        }
        public virtual DBOpResult Reload()
        {
            return Reload( null );
        }
        public virtual DBOpResult Reload(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Recreates a document row for this attachment's DocumentId from the page file on disk. It
        /// then points this attachment, and the other cached attachments that shared the old id, at
        /// the new document. By default it runs only when Document resolves to null; passing false
        /// rebuilds even when a document exists. It returns true once this attachment's own update
        /// succeeds, whatever the other updates return.
        /// </summary>
        public bool RebuildDocumentRecord( bool assertDocumentIsNull = true )
        {
            bool resultBool = false;

            if( ZFileExists() )
            {
                if( assertDocumentIsNull == false || Document == null )
                {
                    try
                    {
                        // The first page supplies the format and the creation date, so a page file
                        // with no pages throws and the catch returns false.
                        DCXML docXML = _theMan.DocumentPageLoader.LoadPageDocuments( _attachmentRecord.DocumentId, EDocumentFormat.DrxImage );
                        // Loaded before anything changes, so every attachment row for the old
                        // document id is known for repointing later.
                        EntityCollection<DocAttachmentRecord> linkedAttachments = DocAttachmentRecord.LoadForDocument( _attachmentRecord.DocumentId );

                        DCDocumentRecord newDocRec = new DCDocumentRecord();
                        newDocRec.DocumentFormat = docXML.Pages[0].Type;
                        newDocRec.CreateDate = docXML.Pages[0].PageCreateDate;
                        newDocRec.Description = String.Format( "Recovered Document[ {0} ]", DateTime.Today.ToShortDateString() );
                        // The recovered document gets the manager's first selectable category and
                        // a description with today's date.
                        newDocRec.CategoryId = _theMan.FirstSelectableCategory.Key;
                        newDocRec.AnnotationId = 0;
                        newDocRec.Pages = docXML.Pages.Count;

                        DateTime minSigDate = DateTime.MaxValue; // MaxValue marks that no signed attachment was found
                        // The lock date becomes the earliest ModifiedDate among signed rows:
                        // signed rows modified at 10:00 and 09:00 give 09:00. With no signed rows,
                        // LockedDate is MinValue.
                        foreach( DocAttachmentRecord rec in linkedAttachments )
                        {
                            if( rec.SignatureId != 0 && rec.ModifiedDate < minSigDate )
                                minSigDate = rec.ModifiedDate;
                        }
                        if( minSigDate == DateTime.MaxValue )                        
                            newDocRec.LockedDate = DateTime.MinValue;                        
                        else
                            newDocRec.LockedDate = minSigDate;


                        DCDocument newDoc = new DCDocument( _theMan, newDocRec );
                        // Gives the new document the page list that was just loaded, before it is
                        // added.
                        newDoc.OverridePages( docXML );
                        if( newDoc.DbAdd().Result == EDBResult.Success )
                        {
                            _attachmentRecord.DocumentId = newDoc.DocumentId;
                            if( DbUpdate().Result == EDBResult.Success )
                            {
                                resultBool = true;
                                foreach( DocAttachmentRecord rec in linkedAttachments )
                                {
                                    // Only attachments returned by GetAttachmentByKey are
                                    // repointed, and null results are skipped. This attachment is
                                    // excluded because it is already updated. The DbUpdate results
                                    // are ignored.
                                    DCDocumentAttachment attach = _theMan.GetAttachmentByKey( rec.AutoIncKey ); // should be in the cache
                                    if( attach != null && attach._attachmentRecord.AutoIncKey != this._attachmentRecord.AutoIncKey  )
                                    {
                                        attach._attachmentRecord.DocumentId = newDoc.DocumentId;
                                        attach.DbUpdate();
                                    }
                                }
                            }
                        }
                    }
                    catch( Exception e )
                    {
                        Console.WriteLine( "error rebuilding document record: " + e.Message );
                        resultBool = false;
                    }
                }
            }
            return resultBool;
        }


        #region IPreviewable Members

        /// <summary>
        /// Names the viewer control type and assembly used to preview the attachment; AssemblyPath
        /// gives the directory where that assembly is found.
        /// </summary>
        public string FullyQualifiedControlClassName
        {
            get { return "Rallato.Document.Viewer.DocumentViewControl"; }
        }

        public string AssemblyName
        {
            get { return "Document.Viewer.dll"; }
        }

        public string AssemblyPath
        {
            get { return RegFuncs.GetPelneroExePath(); }
        }

        #endregion

    }
}
