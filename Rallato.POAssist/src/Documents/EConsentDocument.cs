/*
 * Presents a stored electronic treatment consent as a read-only DCDocument. Most properties are
 * read through to the consent and its treatment case, and the consent itself is the single page's
 * PageData. The lock state and lock date follow the signatures. Deletion is the only database
 * operation allowed, and the others throw.
 */
using System;
using System.Collections.Generic;
using Rallato.Common.Documents;
using Rallato.POAssist.Appointments;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Documents;
using Rallato.PORep.Treatment;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist.Documents
{
    public class EConsentDocument : DCDocument
    {
        private readonly ElectronicTxConsent _consent;
        internal EConsentDocument(DocumentManager man, ElectronicTxConsent consent) : base(man)
        {
            _consent = consent;
        }

        public override DCDocumentCategory Category
        {
            get { return _theMan.GetEConsentCategory(); }
            // Setting the category always throws, because it is fixed by the manager.
            set { throw new Exception("Categories may not be changed for EConsents."); }
        }

        internal override int CategoryId
        {
            get { return Category.Key; }
        }

        public override string Description
        {
            get { return _consent.FormName; }
        }

        public override EDocumentFormat DocumentFormat
        {
            get { return EDocumentFormat.doc_eConsentForm; }
        }

        public override bool IsDirty
        {
            get { return base.IsDirty; }
        }

        public override bool IsLocked
        {
            // Locked as soon as the patient has signed, while editing is blocked only once both
            // signatures exist.
            get { return _consent.PatientSigned; }
        }

        public override int NumberOfPages
        {
            get { return 1; }
        }

        private List<DCPage> _pages;
        internal override List<DCPage> Pages
        {
            get
            {
                // Built once on first read: a single page whose PageData is the consent object
                // rather than a file path.
                if (_pages == null)
                {
                    _pages = new List<DCPage>();
                    DCPage page = new DCPage();
                    page.PageData = _consent;
                    _pages.Add(page);
                }
                return _pages;
            }
        }

        public override DateTime ReferenceDate
        {
            get { return _consent.TxCase.CreateDate; }
        }

        public override bool IsValid
        {
            get { return _consent.IsValid; }
        }

        public override DateTime LockedDate
        {
            get
            {
                // The getter ignores any value passed to the setter. It gives the patient's signed
                // date only when both signatures exist, and DateTime.MinValue otherwise.
                if(_consent.HasBothSignatures)
                    return _consent.PatientSignature.SignedDate;
                return DateTime.MinValue;
            }
            set { base.LockedDate = value; }
        }

        public override DateTime ModifiedDate
        {
            get { return _consent.TxCase.CreateDate; }
        }

        public override int DocumentId
        {
            get { return _consent.SignedConsentId; }
        }

        public override long DocumentKey
        {
            // The format value fills the upper 32 bits and the consent id the lower 32, so a
            // non-negative int id cannot collide with the same id under another format.
            get { return (int) EDocumentFormat.doc_eConsentForm*0x100000000L + DocumentId; }
        }

        public override string GetNodeDescription
        {
            get
            {
                return _consent.TxCase.Description + @" "+base.GetNodeDescription;
            }
        }

        internal bool HasBothSignatures
        {
            get { return _consent.HasBothSignatures; }
        }

        public bool IsSigned
        {
            get { return _consent.IsSigned; }
        }

        public override bool DocumentDataCanBeEdited
        {
            get { return !_consent.HasBothSignatures; }
        }

        public override string Note
        {
            get { return String.Empty; }
            set { throw new NotSupportedException("Note doesn't exist for an econsent record, you may not set it."); }
        }


        #region CRUD

        /// <summary>
        /// Only DeleteRecord validates. Every other operation throws, so callers must not try to
        /// add or update through this type.
        /// </summary>
        public override DBOpResult Validate(EValidationOperation eOperation)
        {
            if (eOperation == EValidationOperation.DeleteRecord)
                return new DBOpResult(EDBResult.Success);
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }

        public override DBOpResult DbDelete()
        {
            DBOpResult res = Validate(EValidationOperation.DeleteRecord);
            if (res.Result == EDBResult.Success)
            {
                res = _consent.DbDelete();
                // SuccessWithInfo counts as success. Only then is the consent removed from its
                // case list and this document removed from the manager's cache, and other results
                // are returned with nothing else changed.
                if (res.Result == EDBResult.Success ||
                    res.Result == EDBResult.SuccessWithInfo)
                {
                    _consent.RemoveConsentFromCaseList();
                    Manager.RemoveDocumentFromCache(this);
                }
            }
            return res;
        }

        public override DBOpResult DbUpdate()
        {
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }

        public override DBOpResult Reload()
        {
            throw new NotImplementedException("This is a fake thunk layer it cannot be added, deleted, or updated.");
        }
        #endregion
    }
}
