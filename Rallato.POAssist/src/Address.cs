/*
 * Wraps one address behind a lazily created AddressRecord. Every property first calls
 * EnsureRecordLoaded, which builds a record from the stored id when none is held, and then reads
 * or writes that record. DbAdd, DbUpdate and Reload each run Validate first and touch the database
 * only on a Success or SuccessWithInfo result, raising InfoChangedEvent when the record operation
 * succeeds. The id is kept apart from the record, so Clear and Refresh on a patient-owned address
 * can drop the record and let the next access rebuild it.
 */
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.FamilyFile;
using System;

namespace Rallato.POAssist
{
    public class Address : IPOAssist,
                            IPOAssistInfoChanged,
                            IPOAssistInfoChanging,
                            IDBAware,
                            IEquatable<Address>,
                            Common.Claims.IClaimAddress
    {
        /// <summary>
        /// May be null after Clear or Refresh on a patient-owned address; accessors go through
        /// EnsureRecordLoaded, and Validate treats null as a failure for everything but a reload.
        /// </summary>
        private AddressRecord _addressRec;           // address record
        /// <summary>
        /// Source for rebuilding the record and the key Equals compares; only the constructors and
        /// a successful DbAdd set it, so Clear leaves it unchanged.
        /// </summary>
        private int _addressId; 
        /// <summary>
        /// Set only by the patient constructor; when present, Clear and Refresh set the record to
        /// null instead of replacing it with a blank one.
        /// </summary>
        private Patient _patient;

        /// <summary>
        /// Leaves id 0 and no record, so the first property access creates an empty AddressRecord.
        /// </summary>
        public Address() { }

        public Address(int addressId)
        {
            _addressId = addressId;
            _addressRec = new AddressRecord(addressId);
        }

        public Address(Patient patient, int addressId, Rallato.Persist.Common.IConnection connection)
        {
            _patient = patient;
            _addressId = addressId;
            _addressRec = new AddressRecord(addressId, connection);
        }

        /// <summary>
        /// Adopts the caller's record instance itself, so edits through this Address show up in
        /// that record; the id is copied from it once here.
        /// </summary>
        public Address(AddressRecord address)
        {
            _addressId = address.AddressId;
            _addressRec = address;
        }

        public bool IsModified
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Dirty;
            }
        }

        public bool IsValid
        {
            get
            {
                EnsureRecordLoaded();
                // After EnsureRecordLoaded the record is never null, so the result rests on its
                // id: a record whose id is still 0 reports false.
                return null != _addressRec && 0 != _addressRec.AddressId;

            }
        }

        /// <summary>
        /// Never replaces a record already held; with a nonzero id it builds one from that id,
        /// otherwise a blank one, so a cleared patient address comes back on next access.
        /// </summary>
        private void EnsureRecordLoaded()
        {
            //  if we have a record - bail
            if (null != _addressRec) return;

            if (0 != _addressId)
            {
                _addressRec = new AddressRecord(_addressId);
            }
            else
            {
                _addressRec = new AddressRecord();
            }
        }

        public int AddressId
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.AddressId;
            }
        }
        public string Phone
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Phone;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Phone = value;
            }
        }
        public string Extension
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Extension;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Extension = value;
            }
        }
        public string Street
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Street;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Street = value;
            }
        }
        public string Street2
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Street2;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Street2 = value;
            }
        }
        public string City
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.City;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.City = value;
            }
        }
        public string State
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.State;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.State = value;
            }
        }
        public string Country
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Country;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Country = value;
            }
        }
        public string Zip
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Zip;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Zip = value;
            }
        }

        public int PtrCount
        {
            get
            {
                EnsureRecordLoaded();
                return _addressRec.Count;
            }
            set
            {
                EnsureRecordLoaded();
                _addressRec.Count = value;
            }
        }

        /// <summary>
        /// No database call is made. Without a patient the record becomes blank at once; with one
        /// it is set to null and rebuilt from _addressId later. ObjectCleared fires only when
        /// FireClearEvent is true.
        /// </summary>
        public void Clear( bool FireClearEvent )
        {
            if ( null == _patient ) // This would only apply to a patient 
                _addressRec = new AddressRecord();
            else
                _addressRec = null;

            // This is a special clear - clears the properties w/o attempting a DB op.
            if ( FireClearEvent )
                OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectCleared ) );
        }

        public void Refresh()
        {
            Refresh( null );
        }

        /// <summary>
        /// No patient with an id reads the row again through Load, where a failure is only written
        /// to the console; no patient and no id gives a blank record; a patient drops the record.
        /// ObjectRefreshed is raised in every case, even after a failed load.
        /// </summary>
        public void Refresh( Connection con )
        {
            if ( null == _patient )
            {
                if ( 0 != _addressId )
                {
                    _addressRec = new AddressRecord();
                    if ( !_addressRec.Load<AddressRecord>(_addressId, con) )
                        Console.WriteLine( "There was an re-reading the address record." );
                }
                else
                {
                    _addressRec = new AddressRecord();
                }
            }
            else
            {
                _addressRec = null;
            }
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectRefreshed ) );
        }

        public event InfoChanged InfoChangedEvent;
        public void OnInfoChanged( POAEventArgs e )
        {
            if (null != InfoChangedEvent) 
                InfoChangedEvent(this,e);
        }

        public event CancelablePOAssistEventHandler InfoChangingEvent;
        public void OnInfoChanging( POAssistCancelEventArgs e )
        {
            if( null != InfoChangingEvent )
                InfoChangingEvent( this, e );
        }

        public DBOpResult DbAdd()
        {
            return DbAdd( null );
        }

        /// <summary>
        /// A null record fails Validate, so Insert is never reached on null. After a successful
        /// insert the record's id is copied into _addressId for later rebuilds and Equals, and
        /// listeners get NewItemsAdded with this object; a failed insert becomes
        /// GenericOperationFailure and raises nothing.
        /// </summary>
        public DBOpResult DbAdd( Connection con )
        {
            DBOpResult opResult = Validate( EValidationOperation.AddRecord );

            if( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if( !_addressRec.Insert(con) )
                {
                    opResult.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    _addressId = _addressRec.AddressId;
                    POAEventArgs e = new POAEventArgs( EInfoChangedReason.SpecificDataModified,
                                                       EPOAEventSpecifics.NewItemsAdded );
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged( e );
                }
            }
            return opResult;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate( null );
        }
        /// <summary>
        /// Same flow as DbAdd under the UpdateRecord rules; _addressId is not touched and the event
        /// carries no specifics value.
        /// </summary>
        public DBOpResult DbUpdate( Rallato.Persist.Common.IConnection con )
        {
            DBOpResult opResult =  Validate( EValidationOperation.UpdateRecord );

            if( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if( !_addressRec.Update(con) )
                {
                    opResult.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                    e.ModifiedObjects = new object[] { this };
                    OnInfoChanged( e );
                }
            }
            return opResult;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete( null );
        }
        public DBOpResult DbDelete( Connection con )
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Starts from ValidationFailed, which is what a null record (except on reload) and any
        /// unlisted operation return.
        /// </summary>
        public DBOpResult Validate( EValidationOperation eOperation )
        {
            DBOpResult opResult = new DBOpResult( EDBResult.ValidationFailed );

            if( ( _addressRec == null ) && !( eOperation == EValidationOperation.ReloadRecord ) )
                return opResult;

            switch( eOperation )
            {
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:

                    // Blank means every text field equals string.Empty and the id is 0; a null
                    // field is not equal to string.Empty, so it does not count as blank. Example:
                    // only City set gives Success, and an all-blank record with id 5 also passes.
                    if( _addressRec.Street == string.Empty &&
                        _addressRec.Street2 == string.Empty &&
                        _addressRec.City == string.Empty &&
                        _addressRec.State == string.Empty &&
                        _addressRec.Zip == string.Empty &&
                        _addressRec.Phone == string.Empty &&
                        _addressRec.Country == string.Empty &&
                        _addressRec.Extension == string.Empty && 
                        _addressRec.AddressId == 0 )
                    {
                        // DbAdd and DbUpdate proceed only on Success or SuccessWithInfo, so this
                        // result stops the write.
                        opResult.Result = EDBResult.ValidationFailedWithInfo;
                        opResult.AdditionalInfoText = "All data is blank";
                    }
                    else
                    {
                        opResult.Result = EDBResult.Success;
                    }

                    break;

                case EValidationOperation.DeleteRecord:
                    opResult.AdditionalInfoText = "Deletion Not Implemented";
                    opResult.Result = EDBResult.ValidationFailedWithInfo;
                    break;

                case EValidationOperation.ReloadRecord:
                    opResult.Result = EDBResult.Success;
                    break;

                default:
                    System.Console.WriteLine( "unexpected data operation requested" );
                    break;
            }
			return opResult;
        }


        public DBOpResult Reload()
        {
            return Reload( null );
        }
        /// <summary>
        /// Validate always gives Success here, so the only guard is the null check: with no record
        /// held nothing loads, no event fires and Success is returned. Load reads the row for
        /// _addressId, not the record's own id.
        /// </summary>
        public DBOpResult Reload( Connection con )
        {
            DBOpResult opResult = Validate( EValidationOperation.ReloadRecord );

            if( opResult.Result == EDBResult.Success || opResult.Result == EDBResult.SuccessWithInfo )
            {
                if( _addressRec != null )
                {
                    if( !_addressRec.Load<AddressRecord>(_addressId, con) )
                    {
                        opResult.Result = EDBResult.GenericOperationFailure;
                    }
                    else
                    {
                        POAEventArgs e = new POAEventArgs( EInfoChangedReason.ObjectRefreshed );
                        e.ModifiedObjects = new object[] { this };
                        OnInfoChanged( e );
                    }
                }
            }
            return opResult;
        }

        /// <summary>
        /// Compares only the stored ids, so two unsaved addresses with id 0 are equal whatever
        /// their fields; other must not be null.
        /// </summary>
        public bool Equals(Address other)
        {
            return this._addressId.Equals(other._addressId);
        }
    }
}
