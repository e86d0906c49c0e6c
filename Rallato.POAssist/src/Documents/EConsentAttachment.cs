/*
 * Presents an electronic treatment-consent record as a read-only patient attachment backed by an
 * EConsentDocument. The constructor fills an in-memory attachment record from the consent's
 * signed-consent id and the treatment case's patient id, and writes nothing to the database. Add,
 * update and reload throw; delete goes through the document and then drops this attachment from
 * the manager's cache. Key, AttachmentKey and DocumentIdentify all derive from the wrapped
 * document's id, and signing and export are turned off.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.Common.Documents;
using Rallato.PORep.Documents;

namespace Rallato.POAssist.Documents
{
    public class EConsentAttachment : DCDocumentAttachment
    {
        private EConsentDocument _document;

        internal EConsentAttachment(DocumentManager man, Progress.TxCases.ElectronicTxConsent consentRec) : base(man)
        {
            _attachmentRecord = new DocAttachmentRecord();
            _attachmentRecord.DocumentId = consentRec.SignedConsentId;
            _attachmentRecord.AttachedToType = EAttachmentEntityType.Patient;
            _attachmentRecord.AttachToId = consentRec.TxCase.PatientId;
            _attachmentRecord.AutoIncKey = -1;
            _document = new EConsentDocument(_theMan, consentRec);
        }

        public override bool CanBeSigned
        {
            get { return false; }
        }
        
        public override DCDocument Document
        {
            get { return _document; }
        }

        public override bool CanBeExported
        {
            get { return false; }
        }

        internal override long DocumentIdentify
        {
            get
            {
                // Puts type tag 12 in the upper 32 bits and adds the key, so key 5 gives 12 * 2^32
                // + 5 = 51539607557. A negative key is added with its sign and lowers the value
                // below 12 * 2^32.
                long num = 12;
                num <<= 32;
                num += Key;
                return num;
            }
        }

        public override long AttachmentKey
        {
            get { return DocumentIdentify; }
        }

        public override int Key
        {
            get { return _document.DocumentId; }
        }

        public override DBOpResult DbAdd()
        {
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }

        public override DBOpResult DbDelete()
        {
            // This starting object is what gets returned with GenericOperationFailure when the
            // document delete or the cache removal throws.
            DBOpResult retVal = new DBOpResult(EDBResult.NotInValidStateForDeletion);
            // Events stay suspended across the delete and the cache removal. ResumeEvents sits
            // after the catch, so it also runs when either one throws.
            _theMan.SuspendEvents();
            try
            {
                retVal = _document.DbDelete();
                // Only Success or SuccessWithInfo removes the attachment from the cache; any other
                // result leaves it cached and is returned unchanged.
                if(retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
                {
                    _theMan.RemoveAttachmentFromCache(this);
                }
            }
            catch (Exception ex)
            {
                retVal.Result = EDBResult.GenericOperationFailure;
                Console.WriteLine("Error deleting EConsentAttachment : " + ex.Message);
            }
            _theMan.ResumeEvents();
            return retVal;
        }

        public override DBOpResult DbUpdate()
        {
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }

        public override DBOpResult Reload()
        {
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }

        public override bool IsSigned
        {
            get { return (Document as EConsentDocument).IsSigned; }
        }

        public override DBOpResult Validate(EValidationOperation eOperation)
        {
            return base.Validate(eOperation);
        }
    }
}
