/*
 * Wraps a single EmployerRecord, either standalone or tied to a Patient, exposing its fields as
 * properties, saving it to the database and announcing changes through two events. The field
 * properties call EnsureRecordLoaded, which builds the record on demand, either from the patient's
 * EmployerId or as a blank record. Because of this, Clear, Refresh, Select and Reload can replace
 * or null the record freely. Select raises InfoChangingEvent first so a handler can veto the
 * switch, and successful changes raise InfoChangedEvent afterwards. DbAdd, DbUpdate and Reload run
 * Validate before touching the database, and LoadEmployersByRange wraps loaded records in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common;
using Rallato.Common.Documents;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.POAssist
{
    #region - Employer
    public class Employer : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IDocumentAttachmentEntity, IDBAware
    {
        /// <summary>
        /// Sentinel that LoadEmployersByRange treats like null: when both range bounds equal it,
        /// every employer is loaded instead of a range.
        /// </summary>
        public const string ALL_PLACE_HOLDER = "<ALL>";
        /// <summary>
        /// Backing record for every field property; it can be null after the parameterless
        /// constructor or after Clear on a patient-bound employer, and EnsureRecordLoaded rebuilds
        /// it on demand.
        /// </summary>
        private EmployerRecord _employerRecord;
        /// <summary>
        /// Address helper that Clear, Refresh and Select forward to only when it is not null;
        /// Reload sets it back to null.
        /// </summary>
        private Address _empAddress;
        /// <summary>
        /// Owning patient, if any; when set, the employer's identity is taken from the patient's
        /// EmployerId and Select is refused.
        /// </summary>
        private Patient _patient;
        /// <summary>Constructor</summary>
        public Employer() { }
        /// <summary>Constructor to build an employer from a patient.</summary>
        public Employer(Patient patient)
        {
            // The patient is kept so that Refresh, Reload, Clear and EnsureRecordLoaded can later
            // rebuild the record from whatever EmployerId the patient holds at that time, not only
            // the value read here.
            _patient = patient;
            CreateEmployerRecord(patient.EmployerId);
        }

        /// <summary>Constructor to build an employer from an employer ID.</summary>
        public Employer(int employerId)
        {
            CreateEmployerRecord(employerId);
        }

        /// <summary>Constructor to build an employer from an existing Employer Record.</summary>
        public Employer(EmployerRecord employer)
        {
            _employerRecord = employer;
        }

        #region private
        /// <summary>
        /// Shared by the patient and ID constructors; it replaces the backing record with one
        /// constructed for the given ID.
        /// </summary>
        private void CreateEmployerRecord(int employerId)
        {
            EmployerRecord empRecord = new EmployerRecord(employerId);

            _employerRecord = empRecord;
        }
        #endregion

        /// <summary>
        /// Get if the POAssist object has been modified
        /// </summary>
        public bool IsModified
        {
            get
            {
                EnsureRecordLoaded();
                // Dirty belongs to the current record only, so after Clear, Refresh, Select or
                // Reload swaps the record the answer comes from the new record's flag.
                return _employerRecord.Dirty;
            }
        }

        /// <summary>The is Valid property.</summary>
        public bool IsValid
        {
            get
            {
                EnsureRecordLoaded();
                // An EmployerId of 0 is treated as no employer, so a blank or unsaved record
                // reports false.
                return _employerRecord != null && _employerRecord.EmployerId != 0;
            }
        }
        /// <summary>
        /// Recreates the backing record only when it is null: from the patient's current EmployerId
        /// when a patient is attached, otherwise as a blank EmployerRecord. The field properties
        /// call it first, which is what lets Clear leave the record null for patient-bound
        /// employers.
        /// </summary>
        private void EnsureRecordLoaded()
        {
            if (_employerRecord != null) return;
            if (_patient != null)
                _employerRecord = new EmployerRecord(_patient.EmployerId);
            else
                _employerRecord = new EmployerRecord();
        }
        #region EMPLOYER INFORMATION

        /// <summary>The employers ID.</summary>
        public int EmployerId
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.EmployerId;
            }
        }

        /// <summary>The Employer .</summary>
        public virtual string Name
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Name;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Name = value;
            }
        }

        /// <summary>The Employer name... for the title bar.</summary>
        public virtual string Name_TitleBar
        {
            // Returns the same value as Name, including its on-demand load; it is virtual, so a
            // subclass may return a different title.
            get
            {
                return Name;
            }
        }
        #endregion

        #region ADDRESS

        /// <summary>The Employer address.</summary>
        public Address Address
        {
            get { throw new NotImplementedException("I still need to write this"); }
        }
        #endregion

        #region ADDRESS 

        /// <summary>The Employer street.</summary>
        public string Street
        {
            // Like the other address properties below, both accessors call EnsureRecordLoaded
            // before delegating, so reads and writes on a cleared employer go to a freshly built
            // record rather than hitting null.
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Street;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Street = value;
            }
        }

        /// <summary>The Employer street2.</summary>
        public string Street2
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Street2;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Street2 = value;
            }
        }

        /// <summary>The Employer city.</summary>
        public string City
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.City;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.City = value;
            }
        }

        /// <summary>The Employer country.</summary>
        public string Country
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Country;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Country = value;
            }
        }

        /// <summary>The Employer extension.</summary>
        public string Extension
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Extension;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Extension = value;
            }
        }

        /// <summary>The employer state.</summary>
        public string State
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.State;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.State = value;
            }
        }

        /// <summary>The Employer ZIP.</summary>
        public string Zip
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Zip;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Zip = value;
            }
        }

        /// <summary>The Employer phone property.</summary>
        public string Phone
        {
            get
            {
                EnsureRecordLoaded();
                return _employerRecord.Phone;
            }
            set
            {
                EnsureRecordLoaded();
                _employerRecord.Phone = value;
            }
        }

        #endregion

        /// <summary>The clear method.</summary>
        public virtual void Clear(bool FireClearEvent)
        {
            // The address helper is cleared first and given the same flag, so it raises its own
            // clear event only when this call does.
            if (_empAddress != null)
                _empAddress.Clear(FireClearEvent);

            // Standalone employers get a blank record immediately; for a patient whose EmployerId
            // is 12, the next property access rebuilds employer 12.
            if (_patient == null)
                _employerRecord = new EmployerRecord();
            else //if _patient is not null, then _employerRecord should be set to null so that
                 //the code will attempt to create a new EmployerRecord based off the Patient's employerId.
                _employerRecord = null;

            // Select calls Clear(false) so that listeners receive only its own NewObjectSelected
            // notification.
            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        /// <summary>The refresh method.</summary>
        public void Refresh()
        {
            Refresh((Connection)null);
        }

        /// <summary>The refresh method</summary>
        public void Refresh(Connection con)
        {
            // The connection reaches only the address helper; the record itself is rebuilt through
            // the EmployerRecord constructor.
            if (_empAddress != null)
                _empAddress.Refresh(con);

            // ID priority is the patient's EmployerId first, then a nonzero current ID (with no
            // patient and record ID 7, a new EmployerRecord(7) is built), else a blank record;
            // ObjectRefreshed is raised in every case.
            if (_patient != null)
            {
                _employerRecord = new EmployerRecord(_patient.EmployerId);
            }
            else if (_employerRecord != null && _employerRecord.EmployerId != 0)
            {
                _employerRecord = new EmployerRecord(_employerRecord.EmployerId);
            }
            else
            {
                _employerRecord = new EmployerRecord();
            }
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        /// <summary>The select by id method.</summary>
        public void Select(int employerId)
        {
            Select(new EmployerRecord(employerId));
        }
        /// <summary>The select method.</summary>
        public void Select(EmployerRecord empRec)
        {
            // Patient-bound employers cannot switch records because their identity follows the
            // patient's EmployerId.
            if (_patient != null)
                throw new NotSupportedException("You may not select a patients employer.");

            // Listeners are asked first only when a record is already present; if a handler sets
            // Cancel, the current record and address stay untouched and no change event is raised.
            if (_employerRecord != null)
            {
                POAssistCancelEventArgs ecea = new POAssistCancelEventArgs();
                OnInfoChanging(ecea);
                if (ecea.Cancel)
                    return;
            }

            // Clear(false) resets the address and record without a cleared event; the blank record
            // it may create is immediately replaced by empRec.
            Clear(false);

            _employerRecord = empRec;

            // The address is refreshed only after the new record is in place, and this overload
            // passes no connection.
            if (_empAddress != null)
                _empAddress.Refresh();

            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }
        #region EVENT methods

        /// <summary>The InfoChangedEvent event declaration</summary>
        public event InfoChanged InfoChangedEvent;
        /// <summary>The OnInfoChanged event.</summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            // Invokes subscribers synchronously with this employer as sender; with no subscribers
            // the call does nothing.
            if (InfoChangedEvent != null)
                InfoChangedEvent(this, e);
        }

        /// <summary>The InfoChangingEvent event declaration.</summary>
        public event CancelablePOAssistEventHandler InfoChangingEvent;
        /// <summary>The OnInfoChanging event.</summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            // All handlers share one args object, so Select reads Cancel only after every handler
            // has run.
            if (InfoChangingEvent != null)
                InfoChangingEvent(this, e);
        }
        #endregion

        #region IAttachmentEntity implementation
        /// <summary>
        /// Builds a new key on each read, typed as Employer, with the foreign key taken from
        /// EmployerId, which loads the record if needed.
        /// </summary>
        public DocumentAttachmentKey AttachmentKey
        {
            get { 
                var atke = new DocumentAttachmentKey();
                atke.Type = EAttachmentEntityType.Employer;
                atke.ForiegnKey = EmployerId;
                return atke;
            }
        }

        public string Name_AttachmentNode
        {
            get { return Name; }
        }

        /// <summary>
        /// Employers expose no email address, so this is always the empty string.
        /// </summary>
        public string Email_Address
        {

            get { return string.Empty; }
        }
        #endregion

        #region - Object Loading
        /// <summary>Loads Employer objects  by a range of employerIDs /// </summary>
        public static List<Employer> LoadEmployersByRange(string rangeStart, string rangeEnd)
        {
            // Both bounds must match for the load-all path: (null, null) and ("<ALL>", "<ALL>")
            // load every employer, while ("<ALL>", "M") or (null, "M") go to LoadByEmployerRange
            // unchanged. Each record is wrapped with the EmployerRecord constructor, so none of
            // the results are patient-bound.
            List<Employer> employer = new List<Employer>();

            if ((rangeStart == ALL_PLACE_HOLDER || rangeStart == null) && rangeEnd == rangeStart)
            {
                foreach (EmployerRecord employerRec in EmployerRecord.LoadAll())
                {
                    employer.Add(new Employer(employerRec));
                }
            }
            else
            {
                foreach (EmployerRecord employerRec in EmployerRecord.LoadByEmployerRange(rangeStart, rangeEnd))
                {
                    employer.Add(new Employer(employerRec));
                }                
            }

            return employer;
        }
        #endregion

        #region - IDBAware implementation
        /// <summary>Add a record to the database.</summary>
        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }
        /// <summary>Add a record to the database.</summary>
        public DBOpResult DbAdd(Connection con)
        {
            // A null record fails validation here, so Insert is never called on null.
            DBOpResult res = Validate(EValidationOperation.AddRecord);

            if (res.Result == EDBResult.Success || res.Result == EDBResult.SuccessWithInfo)
            {
                // A false Insert overwrites the result with GenericOperationFailure but keeps any
                // AdditionalInfoText set during validation.
                if (!_employerRecord.Insert(con))
                {
                    res.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    // Listeners learn of the insert through SpecificDataModified with
                    // NewItemsAdded, and this employer is the only modified object.
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified
                        , EPOAEventSpecifics.NewItemsAdded);
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged(e);
                }
            }
            return res;
        }

        /// <summary>Update the current record to the database.</summary>
        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }
        /// <summary>Update the current record to the database.</summary>
        public DBOpResult DbUpdate(Connection con)
        {
            // Follows the same flow as DbAdd but calls Update, and the change event carries no
            // NewItemsAdded specifics.
            DBOpResult res = Validate(EValidationOperation.UpdateRecord);

            if (res.Result == EDBResult.Success || res.Result == EDBResult.SuccessWithInfo)
            {
                if (!_employerRecord.Update(con))
                {
                    res.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged(e);
                }
            }
            return res;
        }

        /// <summary>Delete a record from the database.</summary>
        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        /// <summary>Delete a record from the database.</summary>
        public DBOpResult DbDelete(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>Validates the item.</summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Starts as ValidationFailed so any path that sets no result fails; the null-record
            // check exempts ReloadRecord because Reload tolerates a null record.
            DBOpResult retVal = new DBOpResult(EDBResult.ValidationFailed);

            if (_employerRecord == null && eOperation != EValidationOperation.ReloadRecord)
            {
                return retVal;
            }
            switch (eOperation)
            {
                // Operations other than add, update, delete and reload keep ValidationFailed and
                // get an explanatory text.
                default:
                    retVal.AdditionalInfoText = "That operation is not currently available.";
                    break;
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:
                    #region - Validate name
                    // Only a name equal to string.Empty is rejected, with ValidationFailedWithInfo
                    // and a message; any other name, even a single space, yields Success.
                    if (_employerRecord.Name == string.Empty)
                    {
                        retVal.Result = EDBResult.ValidationFailedWithInfo;
                        retVal.AdditionalInfoText = "No Employer Name";
                    }
                    else
                    {
                        retVal.Result = EDBResult.Success;
                    }
                    break;
                    #endregion
                // Delete always fails validation with ValidationFailedWithInfo and the text set
                // below.
                case EValidationOperation.DeleteRecord:
                    #region - Delete record
                    retVal.AdditionalInfoText = "Deletion Not Implemented";
                    retVal.Result = EDBResult.ValidationFailedWithInfo;
                    break;
                    #endregion
                case EValidationOperation.ReloadRecord:
                    #region - Reload record
                    retVal.Result = EDBResult.Success;
                    break;
                    #endregion

            }
            return retVal;
        }

        /// <summary>Reload the employer.</summary>
        public DBOpResult Reload()
        {
            return Reload(null);
        }

        /// <summary>Reload the employer.</summary>
        public DBOpResult Reload(Connection con)
        {
            DBOpResult retVal = Validate(EValidationOperation.ReloadRecord);

            if (retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
            {
                // ReloadRecord validation passes even with a null record; in that case this check
                // skips everything, and Success is returned with no event.
                if (_employerRecord != null)
                {
                    bool result = true;
                    // After a reload, Clear, Refresh and Select no longer forward to an address
                    // helper.
                    _empAddress = null;

                    // A patient with a nonzero EmployerId wins: 12 loads employer 12 into the
                    // existing record. Without a patient, a nonzero record ID reloads itself.
                    // Otherwise, including a patient whose EmployerId is 0, the record becomes a
                    // blank one and result stays true.
                    if (_patient != null && _patient.EmployerId != 0)
                        result = _employerRecord.Load<Rallato.PORep.EmployerRecord>(_patient.EmployerId, con);
                    else
                        if (_patient == null && _employerRecord.EmployerId != 0)
                            result = _employerRecord.Load<Rallato.PORep.EmployerRecord>(_employerRecord.EmployerId, con);
                        else
                            this._employerRecord = new EmployerRecord();
                    // A false Load gives GenericOperationFailure with no event; success, including
                    // the blank-record case, raises ObjectRefreshed with this employer as the
                    // modified object.
                    if (!result)
                    {
                        retVal.Result = EDBResult.GenericOperationFailure;
                    }
                    else
                    {
                        POAEventArgs e = new POAEventArgs(EInfoChangedReason.ObjectRefreshed);
                        e.ModifiedObjects = new object[] { this };
                        OnInfoChanged(e);
                    }
                }
            }
            return retVal;
        }
        #endregion

    }
    #endregion
}
