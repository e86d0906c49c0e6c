/*
 * Subscriber keeps a patient record and the InsuredRecord keyed by that patient's id, and exposes
 * the insured plan, party and family benefit and deductible fields as pass-through properties.
 * Selecting a patient offers listeners a cancelable changing event, then runs Clear(false) to drop
 * the cached carrier and address, stores the patient, builds a new InsuredRecord from its id and
 * raises NewObjectSelected. The carrier and address are created on first read, and Refresh
 * refreshes them only if they are already cached. DbAdd and DbUpdate call Validate first, write
 * only the insured record, and raise SpecificDataModified naming this subscriber when the write
 * succeeds. Each overload without a connection passes a null Connection to the overload that takes
 * one.
 */
using Rallato.Common;
using Rallato.Common.Controls.Core;
using Rallato.Common.Progress;
using Rallato.POAssist.Insurance;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.Guestimate;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.Shared.Nondb;
using Rallato.Persist;
using Rallato.Persist.Core;
using System;

namespace Rallato.POAssist
{
    /// <summary>
    /// Ties a patient to that patient's InsuredRecord. The carrier and address are loaded lazily
    /// and then cached until Clear.
    /// </summary>
    class Subscriber : IPOAssist, IDBAware
    {
        /// <summary>
        /// Every constructor, Clear, Select and Refresh sets this field, so it is never left null
        /// by this class. Because those calls replace the instance, a reference to an older record
        /// held elsewhere no longer follows this subscriber.
        /// </summary>
        InsuredRecord _insured;
        /// <summary>
        /// This is null after the default constructor and after Clear. IsValid, Refresh, Reload and
        /// the Select veto test it, but EnsureAddressLoaded reads it without a check.
        /// </summary>
        PatientRecord _patient;
        /// <summary>
        /// InsuranceCarrier builds this from CarrierId and Ins on first read, or its setter assigns
        /// it; Clear clears and drops it.
        /// </summary>
        InsuranceCarrier _Insurance;
        /// <summary>
        /// EnsureAddressLoaded builds this from the patient's AddressId; Clear clears and drops it.
        /// </summary>
        Address _address;

        /// <summary>
        /// With no patient set, IsValid is false, and Refresh and Reload do nothing until Select is
        /// called.
        /// </summary>
        public Subscriber()
        {
            _insured = new InsuredRecord();
        }

        public Subscriber( SelectPatientRecord baseRecord )
        {
            // Only the patient id is taken from the selection record, and a new PatientRecord is
            // built from it.
            _patient = new PatientRecord( baseRecord.PatientId );
            _insured = new InsuredRecord( _patient.PatientId );
        }

        public Subscriber( PatientRecord baseRecord )
        {
            // The given instance is stored as is, so changes made through either reference are
            // seen by both.
            _patient = baseRecord;
            _insured = new InsuredRecord( _patient.PatientId );
        }

        /// <summary>
        /// The same id is used as both the patient id and the insured key.
        /// </summary>
        public Subscriber( int subscriberId )
        {
            _patient = new PatientRecord( subscriberId );
            _insured = new InsuredRecord( subscriberId );
        }

        #region properties
        /// <summary>
        /// These setters write into the current insured record. Select, Refresh and Clear replace
        /// that record, so values set earlier are lost unless DbAdd or DbUpdate saves them first.
        /// </summary>
        internal int InsuredId
        {
            get
            {
                return _insured.InsuredId;
            }
            set
            {
                _insured.InsuredId = value;
            }
        }

        /// <summary>
        /// This maps to CarrierId, which Validate requires to be non-zero. The InsuranceCarrier
        /// getter reads CarrierId only when it first builds the carrier, so a new value set after
        /// that does not change the cached carrier.
        /// </summary>
        internal int InsPlanId
        {
            get
            {
                return _insured.CarrierId;
            }
            set
            {
                _insured.CarrierId = value;
            }
        }

        internal int InsPartyId
        {
            get
            {
                return _insured.InsPartyId;
            }
            set
            {
                _insured.InsPartyId = value;
            }
        }

        /// <summary>
        /// The family amount properties pass values through to the insured record with no range
        /// checks, so a negative amount is stored as given.
        /// </summary>
        public decimal FamilyBenefits
        {
            get
            {
                return _insured.FamilyBenefits;
            }
            set
            {
                _insured.FamilyBenefits = value;
            }
        }

        public short Ins
        {
            get
            {
                return _insured.Ins;
            }
            set
            {
                _insured.Ins = value;
            }
        }

        public decimal FamStdDeductMet
        {
            get
            {
                return _insured.FamStdDeductMet;
            }
            set
            {
                _insured.FamStdDeductMet = value;
            }
        }

        public decimal FamPrvDeductMet
        {
            get
            {
                return _insured.FamPrvDeductMet;
            }
            set
            {
                _insured.FamPrvDeductMet = value;
            }
        }

        public decimal FamOthDeductMet
        {
            get
            {
                return _insured.FamOthDeductMet;
            }
            set
            {
                _insured.FamOthDeductMet = value;
            }
        }

        /// <summary>
        /// The last-year totals follow the same pass-through rule as the current-year fields above.
        /// </summary>
        public decimal FamBenefitsLastYr
        {
            get
            {
                return _insured.FamBenefitsLastYr;
            }
            set
            {
                _insured.FamBenefitsLastYr = value;
            }
        }
        public decimal FamStdDeductLastYr
        {
            get
            {
                return _insured.FamStdDeductLastYr;
            }
            set
            {
                _insured.FamStdDeductLastYr = value;
            }
        }
        public decimal FamPrvDeductLastYr
        {
            get
            {
                return _insured.FamPrvDeductLastYr;
            }
            set
            {
                _insured.FamPrvDeductLastYr = value;
            }
        }
        public decimal FamOthDeductLastYr
        {
            get
            {
                return _insured.FamOthDeductLastYr;
            }
            set
            {
                _insured.FamOthDeductLastYr = value;
            }
        }
        #endregion

        /// <summary>
        /// An AddressId of 0 means no stored address, so a new blank Address is used.
        /// </summary>
        private void EnsureAddressLoaded()
        {
            // Once built, the address is kept even if Refresh loads a patient with a different
            // AddressId; Refresh only calls the address's own Refresh.
            if ( _address == null )
            {
                // Throws when no patient is set, for example after Clear.
                if ( _patient.AddressId != 0 )
                    _address = new Address( _patient.AddressId );
                else
                    _address = new Address();
            }
        }

        public Address Address
        {
            get
            {
                EnsureAddressLoaded();
                return _address;
            }
        }


        /// <summary>
        /// An Ins value of 0 selects a dental carrier and anything else a medical one. The choice
        /// is made once and cached, so changing Ins later does not switch the carrier type.
        /// </summary>
        public InsuranceCarrier InsuranceCarrier
        {
            get
            {
                if ( _Insurance == null )
                {
                    if ( _insured.Ins == 0 )
                    {
                        _Insurance = new DentalCarrier( _insured.CarrierId );
                    }
                    else
                    {
                        _Insurance = new MedicalCarrier( _insured.CarrierId );
                    }
                }
                return _Insurance;
            }
            set
            {
                // Setting null makes the next read build a carrier from the current CarrierId and
                // Ins. A carrier assigned here is the one Clear later clears.
                _Insurance = value;
            }
        }

        #region IPOAssistInfoChanging Members

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging( POAssistCancelEventArgs e )
        {
            // Every handler gets the same args object, so a later handler sees, and can overturn,
            // an earlier handler's Cancel.
            if ( InfoChangingEvent != null )
                InfoChangingEvent( this, e );
        }

        #endregion

        #region IPOAssistInfoChanged Members
        public event InfoChanged InfoChangedEvent;

        public void OnInfoChanged( POAEventArgs e )
        {
            if ( InfoChangedEvent != null )
                InfoChangedEvent( this, e );
        }

        #endregion

        #region IPOAssist Members
        /// <summary>
        /// Listeners may cancel only when the event is requested and a patient is loaded. A
        /// cancelled clear leaves everything untouched.
        /// </summary>
        public void Clear( bool FireClearEvent )
        {
            if ( FireClearEvent == true && _patient != null )
            {
                POAssistCancelEventArgs e = new POAssistCancelEventArgs();
                OnInfoChanging( e );
                if ( e.Cancel == true )
                    return;
            }
            // The cached carrier and address objects are cleared and dropped, so later reads
            // load them again.
            _patient = null;
            if ( _Insurance != null )
            {
                // The caller's flag is passed on to the cached carrier's and address's own Clear
                // calls.
                _Insurance.Clear( FireClearEvent );
                _Insurance = null;
            }
            if ( _address != null )
            {
                _address.Clear( FireClearEvent );
                _address = null;
            }
            // Reads made after Clear return this empty record's values, not the previous
            // patient's.
            _insured = new InsuredRecord();
            // With the flag false, Clear raises no event at all, which lets Select raise only
            // NewObjectSelected.
            if ( FireClearEvent == true )
                OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectCleared ) );
        }

        public bool IsValid
        {
            get
            {
                // A patient id of 0 counts as no patient, so Subscriber(0) is invalid even though
                // a patient record is set.
                if ( _patient != null && _patient.PatientId != 0 )
                    return true;
                return false;
            }
        }

        public void Refresh()
        {
            Refresh( (Connection) null );
        }

        /// <summary>
        /// Does nothing when no patient is set. The insured record is rebuilt from the patient id
        /// even if the patient reload failed.
        /// </summary>
        public void Refresh( Connection con )
        {
            if ( _patient != null )
            {
                PatientRecord p = new PatientRecord();
                // The reload goes into a separate record, so a failed load leaves the current
                // patient in place.
                if ( p.Load<PatientRecord>( _patient.PatientId, con ) )
                    _patient = p;
                else
                    Console.WriteLine( "Error refreshing subscriber record, original data retained" );

                // Only cached objects are refreshed; an uncached carrier or address is built fresh
                // on its next read anyway.
                if ( _Insurance != null )
                    _Insurance.Refresh( con );

                if ( _address != null )
                    _address.Refresh( con );

                // Replacing the insured record here discards any unsaved edits to the insured
                // fields.
                _insured = new InsuredRecord( _patient.PatientId, con );

                // This event is raised even when the patient reload failed.
                OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectRefreshed ) );
            }
        }

        public void Select( int patientId )
        {
            // The id is wrapped in a PatientRecord, so the same veto and clearing apply as for a
            // record.
            Select( new PatientRecord( patientId ) );
        }

        /// <summary>
        /// Listeners can veto leaving the current patient. Clear(false) then resets state without
        /// raising a second changing or cleared event.
        /// </summary>
        public void Select( PatientRecord pr )
        {
            // The veto is offered only when a patient is already set, so the first Select after
            // construction or Clear cannot be cancelled.
            if ( _patient != null )
            {
                POAssistCancelEventArgs e = new POAssistCancelEventArgs();
                OnInfoChanging( e );
                if ( e.Cancel == true )
                    return;
            }

            // Dropping the cached carrier and address here makes later reads build them from the
            // new patient's carrier id and address id.
            Clear( false );

            _patient = pr;
            // Throws when pr is null, because the patient id is read straight away.
            _insured = new InsuredRecord( _patient.PatientId );
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
        }

        public void Select( SelectPatientRecord sp )
        {
            Select( new PatientRecord( sp.PatientId ) );
        }
        #endregion

        #region IDBAware Members
        public DBOpResult DbAdd()
        {
            return DbAdd( (Connection) null );
        }

        /// <summary>
        /// Only the insured record is written. The message says the patient save failed, but that
        /// refers to this insert.
        /// </summary>
        public DBOpResult DbAdd( Connection con )
        {
            // When validation fails, the result is returned as is and nothing is written.
            DBOpResult opResult = Validate( EValidationOperation.AddRecord );
            if ( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if ( _insured.Insert( con ) )
                {
                    POAEventArgs e = new POAEventArgs( EInfoChangedReason.SpecificDataModified );
                    // The modified objects list holds only this subscriber, not the patient or
                    // carrier.
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged( e );
                }
                else
                {
                    // Overwriting the validation Success means a caller that checks only Result
                    // sees the failure.
                    opResult.Result = EDBResult.GenericOperationFailure;
                    opResult.AdditionalInfoText = "Validation OK. Save Patient failed.";
                }
            }
            return opResult;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate( (Connection) null );
        }

        public DBOpResult DbUpdate( Connection con )
        {
            // The flow matches DbAdd, except that Update is used on the insured record.
            DBOpResult opResult = Validate( EValidationOperation.UpdateRecord );
            if ( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if ( _insured.Update( con ) )
                {
                    POAEventArgs e = new POAEventArgs( EInfoChangedReason.SpecificDataModified );
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged( e );
                }
                else
                {
                    opResult.Result = EDBResult.GenericOperationFailure;
                    opResult.AdditionalInfoText = "Validation OK. Update failed.";
                }
            }
            return opResult;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete( (Connection) null );
        }

        public DBOpResult DbDelete( Connection con )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Add and update require a selected patient with a non-zero id and a carrier id other than
        /// 0. Any operation not listed keeps ValidationFailed.
        /// </summary>
        public DBOpResult Validate( EValidationOperation eOperation )
        {
            DBOpResult opResult = new DBOpResult( EDBResult.ValidationFailed );
            switch ( eOperation )
            {
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:
                    {
                        // For example, patient id 25 with CarrierId 0 stays ValidationFailed,
                        // while the same patient with CarrierId 3 gives Success.
                        if ( IsValid == true && _insured.CarrierId != 0 )
                            opResult.Result = EDBResult.Success;
                    }
                    break;
                case EValidationOperation.DeleteRecord:
                    {
                        opResult.AdditionalInfoText = "Deletion Not Implemented";
                        opResult.Result = EDBResult.ValidationFailedWithInfo;
                        break;
                    }
                case EValidationOperation.ReloadRecord:
                    {
                        opResult.Result = EDBResult.Success;
                        break;
                    }
            }
            return opResult;
        }

        public DBOpResult Reload()
        {
            return Reload( (Connection) null );
        }

        /// <summary>
        /// Reload always passes validation. Without a patient it returns Success and changes
        /// nothing.
        /// </summary>
        public DBOpResult Reload( Connection con )
        {
            DBOpResult opResult = Validate( EValidationOperation.ReloadRecord );

            if ( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if ( _patient != null )
                {
                    // Unlike Refresh, this loads into the existing insured record and leaves the
                    // patient, carrier and address untouched. A failed load gives
                    // GenericOperationFailure and raises no event.
                    if ( _insured.Load<InsuredRecord>( _patient.PatientId, con ) )
                    {
                        POAEventArgs e = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
                        e.ModifiedObjects = new object[] { this };
                        OnInfoChanged( e );
                    }
                    else
                        opResult.Result = EDBResult.GenericOperationFailure;
                }
            }
            return opResult;
        }
        #endregion
    }
}
