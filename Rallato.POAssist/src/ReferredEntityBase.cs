/*
 * Wraps a referral record, loading the record, its address and its specialty lazily, exposes the
 * record's fields as properties, and raises change events around selection, refresh and database
 * writes. Subclasses fix the referral kind, and the static factories pick a subclass from the
 * record type or from the requested attachment type. Database operations run Validate first, save
 * a modified address before the referral so its id can be stored on the referral, and raise
 * InfoChanged only after success. Clearing and selecting raise InfoChanging first when a record is
 * held, and its subscribers can cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.Referral;

namespace Rallato.POAssist
{
	#region ReferredEntityBase
	public class ReferredEntityBase : IPOAssist, IDBAware, IPOAssistInfoChanged, IPOAssistInfoChanging, Rallato.Common.Documents.IDocumentAttachmentEntity
	{
		#region		Private Data Members
		/// <summary>
		/// When this is passed as both range bounds, or both bounds are null,
		/// LoadReferralsByRangeAndType loads every referral record instead of a name range.
		/// </summary>
		public const string ALL_PLACE_HOLDER		= "<ALL>";
		/// <summary>
		/// Backing record. It stays null until it is loaded on demand, selected or passed to a
		/// constructor, and Clear sets it back to null; most properties go through
		/// EnsureRecordLoaded before using it.
		/// </summary>
		private Rallato.PORep.Referral.ReferralRecord				_referralRecord = null;
		/// <summary>
		/// The address and specialty caches are built lazily from the record's AddressId and
		/// SpecialtyId, and Clear and Select drop them so they follow the current record.
		/// </summary>
		private Rallato.POAssist.Address							_address = null;
		/// <summary>
		/// Type given to a blank record that EnsureRecordLoaded creates; the parameterless
		/// constructor leaves it at its enum default.
		/// </summary>
		private Rallato.Common.Referral.EReferralType				_referralType;
		private Rallato.PORep.Referral.ReferralSpecialtyRecord		_specialtyRec = null;
		/// <summary>
		/// Date of the referral act this entity was built for, kept apart from the record; only the
		/// date constructors or ReferralDate set it.
		/// </summary>
		private DateTime?										_referralActDate = null;
		/// <summary>
		/// Id used to reload the record on demand. Only constructors set it, so after Clear the
		/// next access reloads this id, or makes a blank record when it is zero, rather than a
		/// record passed to Select.
		/// </summary>
		private int												_referralId;
		#endregion

		#region		Constructors
		internal ReferredEntityBase() : base(){}
		
		/// <summary>
		/// Reads the record from the store at construction and takes the type from it.
		/// </summary>
		internal ReferredEntityBase( int referralId )
		{
			_referralRecord = new Rallato.PORep.Referral.ReferralRecord(referralId);
			_referralType   = _referralRecord.Type;
			_referralId = referralId;
		}

		internal ReferredEntityBase(int referralId, System.DateTime dtReferral)  : this(referralId){ _referralActDate = dtReferral; }

		/// <summary>
		/// Wraps a record that is already loaded, without reading it again.
		/// </summary>
		internal ReferredEntityBase(Rallato.PORep.Referral.ReferralRecord rec)
		{
			_referralRecord = rec;
			_referralType = _referralRecord.Type;
			_referralId = rec.ReferralId;
		}

		internal ReferredEntityBase(Rallato.PORep.Referral.ReferralRecord rec, System.DateTime dtReferral) : this(rec) {_referralActDate = dtReferral;}
		#endregion

		#region		PROPERTIES
		/// <summary>
		/// Reflects the record's Dirty flag; a blank record made on demand starts clean.
		/// </summary>
		public bool		IsModified { get{ EnsureRecordLoaded(); return _referralRecord.Dirty;}}

		/// <summary>
		///  Will Load the Referral Record on Demand
		/// </summary>
		private void	EnsureRecordLoaded()
		{
			// A blank record gets the remembered type and is marked not dirty, so IsModified stays
			// false until a field is set.
			if(_referralRecord == null)
			{
				if(_referralId != 0)
					_referralRecord = new Rallato.PORep.Referral.ReferralRecord(_referralId);
				else
				{
					_referralRecord	  = new Rallato.PORep.Referral.ReferralRecord();
					_referralRecord.Type = this._referralType;
					_referralRecord.Dirty = false;
				}
			}
		}


		public int		ReferralId	{ get {EnsureRecordLoaded(); return _referralRecord.ReferralId;}}

		//  Will get the id from the record only if it is available.
		internal virtual int	AddressId
		{
			get{ EnsureRecordLoaded(); return _referralRecord.AddressId;}
		}

		//  Reterive for knowing type of object this object is
		protected Rallato.Common.Referral.EReferralType ReferralType
		{
			get
			{ 
				// The is-tests run from most derived to least, because the patient and other
				// variants also pass the ReferredByEntity test. A plain ReferredByEntity falls
				// back to the record's own type, and a base instance defaults to ReferredTo.
				Rallato.Common.Referral.EReferralType retVal = Rallato.Common.Referral.EReferralType.ReferredTo;
					// Past this object onto relative Type.
				if( (this is ReferredToEntity) == true)
					retVal = Rallato.Common.Referral.EReferralType.ReferredTo;
				else if( (this is ReferredByOtherEntity) == true)
					retVal = Rallato.Common.Referral.EReferralType.ReferredBy_Other;
				else if( (this is ReferredByPatientEntity) == true)
					retVal = Rallato.Common.Referral.EReferralType.ReferredBy_Patient;
				else if( (this is ReferredByEntity) == true)
					retVal = _referralRecord.Type; 

				return retVal;
			}
		}


		public string	FirstName
		{
			get { EnsureRecordLoaded(); return _referralRecord.FirstName;}
			set	{EnsureRecordLoaded(); _referralRecord.FirstName = value;}
		}

		public string	LastName
		{
			get { EnsureRecordLoaded(); return _referralRecord.LastName;}
			set	{EnsureRecordLoaded(); _referralRecord.LastName = value;}
		}

		public string	Fax
		{
			get { EnsureRecordLoaded(); return _referralRecord.Fax;}
			set	{EnsureRecordLoaded(); _referralRecord.Fax = value;}
		}

		public string	OtherPhone
		{
			get { EnsureRecordLoaded(); return _referralRecord.OtherPhone;}
			set	{EnsureRecordLoaded(); _referralRecord.OtherPhone = value;}
		}
		
		public string	MiddleInitial
		{
			get { EnsureRecordLoaded(); return _referralRecord.MiddleName;}
			set	{EnsureRecordLoaded(); _referralRecord.MiddleName = value;}
		}

		public string	Email_Address
		{
			get { EnsureRecordLoaded(); return _referralRecord.EmailAddress;}
			set	{EnsureRecordLoaded(); _referralRecord.EmailAddress = value;}
		}
		
		public string	Salutation
		{
			get { EnsureRecordLoaded(); return _referralRecord.Salutation;}
			set	{EnsureRecordLoaded(); _referralRecord.Salutation = value;}
		}
		
		public string	Title
		{
			get { EnsureRecordLoaded(); return _referralRecord.Title;}
			set	{EnsureRecordLoaded(); _referralRecord.Title = value;}
		}
		
		public System.DateTime?	ReferralDate
		{
			get{ return _referralActDate; }
			set {_referralActDate = value;}
		}

		private void EnsureAddressLoaded()
		{
			if(_address == null)
			{
				// Needs the record already loaded. An AddressId of zero yields a new, unsaved
				// Address, which DbAdd or DbUpdate save if it has been modified.
				if(_referralRecord.AddressId != 0)
					_address = new Rallato.POAssist.Address(_referralRecord.AddressId);
				else
					_address = new Rallato.POAssist.Address();
			}
		}

		public virtual Address	Address
		{
			get {EnsureRecordLoaded(); EnsureAddressLoaded(); return _address;}
		}

		private void	EnsureSpecialtyRecLoaded()
		{
			if (_specialtyRec == null)
			{
				// Same pattern for the specialty: a SpecialtyId of zero gives a blank specialty
				// record.
				if(_referralRecord.SpecialtyId != 0)
					_specialtyRec = new Rallato.PORep.Referral.ReferralSpecialtyRecord(_referralRecord.SpecialtyId);
				else
					_specialtyRec = new Rallato.PORep.Referral.ReferralSpecialtyRecord();
			}
		}

		internal bool ReferredByNonPerson 
		{
			get{ EnsureRecordLoaded(); return _referralRecord.IsNonPerson;}
			set{EnsureRecordLoaded(); _referralRecord.IsNonPerson = value;}
		}

		internal Rallato.PORep.Referral.ReferralSpecialtyRecord	ReferralSpecialtyRecord
		{
			get
			{
				EnsureRecordLoaded();
				EnsureSpecialtyRecLoaded();
				return _specialtyRec;
			}
			set
			{
				EnsureRecordLoaded();
				_specialtyRec = value;
				
				// The specialty record's ReferralId becomes the referral's SpecialtyId; null
				// unlinks the specialty by storing zero.
				if(_specialtyRec != null)
					_referralRecord.SpecialtyId = _specialtyRec.ReferralId;
				else
					_referralRecord.SpecialtyId = 0;
			}
		}

		internal string	Specialty
		{
			// Both accessors go through ReferralSpecialtyRecord, so reading or setting the text
			// creates a blank specialty record when none is linked. Setting the text changes the
			// specialty record, not the referral.
			get{ return this.ReferralSpecialtyRecord.Description;}
			set{ this.ReferralSpecialtyRecord.Description = value;}
		}
		#endregion
		
		#region		PUBLIC Members

		/// <summary>
		/// Resets the POAssist object to Default or uninitialized state.
		/// </summary>
		/// <param name="FireClearEvent">Fire an event when the object is cleared. Firing the event allows one to update the information in the connected forms and controls.</param>
		public virtual void	Clear(bool FireClearEvent)
		{
			// Subscribers can cancel only when there is a record to lose; a cancelled clear leaves
			// everything untouched.
			if ( FireClearEvent == true && _referralRecord != null)
			{
				POAssistCancelEventArgs e = new POAssistCancelEventArgs();
				this.OnInfoChanging( e );
				if ( e.Cancel == true )
					return;
			}
			// The record and its address and specialty caches are dropped.
			_referralRecord = null;
			_address = null;
			_specialtyRec = null;

			// ObjectCleared is raised whenever it is requested, even if no record was held.
			if ( FireClearEvent == true )
				this.OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectCleared));
		}


		public virtual void Refresh()
		{
			Refresh(null);
		}

		public virtual void Refresh(Rallato.Persist.Core.Connection con)
		{
			// With no record held, nothing is loaded and no event is raised.
			if( _referralRecord != null)
			{
				// Loading into a new instance keeps the cached record intact if the load fails.
				// ObjectRefreshed is raised either way.
				ReferralRecord newRec = new ReferralRecord();
				if(newRec.Load<ReferralRecord>(_referralRecord.ReferralId, con) == true)
					_referralRecord		= newRec;
				else
				{
					Console.WriteLine("Error reloading referral, orginal data cache kept.");
				}

				OnInfoChanged( new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
			}
		}

		public				void Select(int id)
		{
			Select(new ReferralRecord(id));
		}

		public				void Select(ReferralRecord rr)
		{
			if(_referralRecord != null) // Do suspend check only if a record was already selected
			{
				POAssistCancelEventArgs e = new POAssistCancelEventArgs();
				this.OnInfoChanging( e );
				if ( e.Cancel == true )
					return;
			}
			// Setting reduntant to cleare out everything.
			Clear(false);

			// Clear(false) raises no events and drops the address and specialty caches, so they
			// rebuild from this record; _referralId is left unchanged.
			_referralRecord		= rr;	// Cache the record
			OnInfoChanged(new POAEventArgs( EInfoChangedReason.NewObjectSelected));
		}
		#endregion

		#region		Event Firing Code
		public virtual  event InfoChanged InfoChangedEvent;

		
		/// <summary>
		/// This method raises the Information Changed eevnt for outside subscribers.
		/// </summary>
		/// <param name="e">A POAEventInformation object containing the reson for signalling this event, and other releated events.</param>
		public virtual void OnInfoChanged( POAEventArgs e )
		{
			if( InfoChangedEvent != null)
				InfoChangedEvent( this, e );
		}

		
		public virtual event CancelablePOAssistEventHandler InfoChangingEvent;


		public virtual void OnInfoChanging( POAssistCancelEventArgs e)
		{
			// An exception thrown by a subscriber is written to the console and swallowed. The
			// caller then goes on with whatever Cancel value was set before the throw.
			try
			{
				if ( InfoChangingEvent != null)
					InfoChangingEvent( this, e );
			}
			catch( Exception ex ) 
			{
				Console.WriteLine( "Exception in Changing Referral Item: " + ex.ToString() );
			}
		}
		#endregion
		
		#region	IDocumentAttachmentEntity Members
		public virtual Rallato.Common.Documents.DocumentAttachmentKey	AttachmentKey
		{
			get
			{
				// ForiegnKey is the referral id. Only ReferredTo records map to ReferralTo; every
				// other type maps to ReferralBy.
				Rallato.Common.Documents.DocumentAttachmentKey kk = new Rallato.Common.Documents.DocumentAttachmentKey();
				kk.ForiegnKey = this._referralRecord.ReferralId;
				if(_referralRecord.Type == Rallato.Common.Referral.EReferralType.ReferredTo)
					kk.Type = Rallato.Common.Documents.EAttachmentEntityType.ReferralTo;
				else
					kk.Type = Rallato.Common.Documents.EAttachmentEntityType.ReferralBy;

				return kk;
			}
		}
	
		public virtual bool		IsValid
		{
			get
			{
				// Reads the field directly, so an entity whose record has not been loaded yet
				// reports false.
				if(_referralRecord != null && _referralRecord.ReferralId != 0)
					return true;
				else
					return false;
			}
		}

		public virtual string Name_AttachmentNode
		{
			get{ return Name_TitleBar;}
		}

		public virtual string Name_TitleBar
		{
			get
			{
				// Example: Title Dr, LastName Smith, FirstName Ann, MiddleName B and Specialty
				// Cardiology give "Dr Smith, Ann B (Cardiology)". When first name, middle name and
				// specialty are all empty, the second part is just two spaces, length 2, so only
				// "Dr Smith" is returned.
				string strSpecialty = string.Empty;
				if(Specialty != null && Specialty.Length > 0)
					strSpecialty = "(" + Specialty + ")";

				string strLfm = string.Format("{0} {1}", _referralRecord.Title, _referralRecord.LastName ) ;
				string strTfm = string.Format("{0} {1} {2}", _referralRecord.FirstName, _referralRecord.MiddleName, strSpecialty);

				if(strTfm.Length > 2)
					strLfm += ", " + strTfm;

				return strLfm;
			}
		}

		public string Name_LFM
		{
			get
			{
				// Example: Smith, Ann and B give "Smith, Ann B"; an empty first name drops the
				// comma.
				string strLFM = _referralRecord.LastName;
				if(_referralRecord.FirstName != null && _referralRecord.FirstName.Length > 0)
					strLFM += ", " + _referralRecord.FirstName;

				if(_referralRecord.MiddleName.Length > 0)
					strLFM += " " + _referralRecord.MiddleName;

				return strLFM;
			}
		}

		public string Name_TLFM
		{
			get
			{
				// Puts the title in front of Name_LFM, for example "Dr Smith, Ann B".
				if(Title != null && Title.Length > 0)
					return Title + " " + Name_LFM;
				else
					return Name_LFM;
			}
		}

		public string Name_TFML
		{
			get
			{
				// Built from the public properties, which load the record on demand, for example
				// "Dr Ann B Smith". The first name is always followed by a space, even when it is
				// empty.
				string strTFL = string.Empty;
				if(Title.Length > 0)
					strTFL += Title + " ";
				strTFL += FirstName + " ";

				if(MiddleInitial.Length > 0)
					strTFL += MiddleInitial + " ";

				strTFL += LastName;

				return strTFL;
			}
		}
		#endregion
		 
		#region Array Creation Methods Single Entity Type


		//----------------- STATIC MEMBERS ---------------------------------------------

		///	<summary>
		///	Call to load all the records based on last name range and type to be either ReferredBy or ReferredTo.
		///	</summary>
		/// <param name="rangeStart"></param>
		/// <param name="rangeEnd"></param>
		/// <param name="type"></param>
		public static List<ReferredEntityBase> LoadReferralsByRangeAndType(string rangeStart, string rangeEnd, Rallato.Common.Documents.EAttachmentEntityType type)
		{
			List<ReferredEntityBase> _referralRecs = new List<ReferredEntityBase>();

			// All records are loaded only for a null or placeholder start with an identical end.
			// Those records are not filtered by type, and each is wrapped as the requested kind. A
			// placeholder start with any other end falls through to the range query with the
			// placeholder as its start.
			if( rangeStart == ALL_PLACE_HOLDER || rangeStart == null)
			{
				if(rangeEnd == rangeStart)
				{
					foreach( Rallato.PORep.Referral.ReferralRecord rec in EntityCollection<ReferralRecord>.LoadAll())
					{
						if(type == Rallato.Common.Documents.EAttachmentEntityType.ReferralTo)
							_referralRecs.Add(new ReferredToEntity(rec));
						else
							_referralRecs.Add(new ReferredByEntity(rec));
					}
					// Will Get them all.
					return _referralRecs;
				}
			}

			// The bool argument is true for ReferralTo, and the results are wrapped as
			// ReferredToEntity or ReferredByEntity to match.
			foreach( Rallato.PORep.Referral.ReferralRecord rec in ReferralRecord.LoadByLFMNameRangeAndType(rangeStart, rangeEnd, type == Rallato.Common.Documents.EAttachmentEntityType.ReferralTo) )
			{
				if(type == Rallato.Common.Documents.EAttachmentEntityType.ReferralTo)
					_referralRecs.Add(new ReferredToEntity(rec));
				else
					_referralRecs.Add(new ReferredByEntity(rec)); 
			}

			return _referralRecs;

		}



		/// <summary>
		/// Returns all the referal for all current Patient
		/// </summary>
		/// <param name="pat"></param>
		/// <returns></returns>
		internal static List<ReferredEntityBase> AllPatientReferralsByType( Patient pat, Rallato.Common.Referral.EProviderReferralType referralType )
		{
			List<ReferredEntityBase> referredEntities = new List<ReferredEntityBase>();

			// An invalid patient yields an empty list.
			if(pat.IsValid)
			{
				// There is one entry per referral act, so a referral used in several acts appears
				// several times, each with that act's date. Referrals whose record fails to load
				// are skipped.
				foreach( Rallato.PORep.Referral.ReferralActsRec refActRec in Rallato.PORep.Referral.ReferralActsRec.LoadAllForPatientByType(pat.PatientId, referralType))
				{
					ReferralRecord rrec = new ReferralRecord();
					if(rrec.Load<ReferralRecord>(refActRec.ReferralId) == true)
					{
						// The record's type picks the subclass, and any other type gets a plain
						// ReferredEntityBase.
						switch(rrec.Type)
						{
							case Rallato.Common.Referral.EReferralType.ReferredBy_Other:
								referredEntities.Add(new ReferredByOtherEntity(rrec, refActRec.RefActDate));
								break;
							case Rallato.Common.Referral.EReferralType.ReferredBy_Patient:
								referredEntities.Add(new ReferredByPatientEntity(rrec, refActRec.RefActDate));
								break;
							case Rallato.Common.Referral.EReferralType.ReferredTo:
								referredEntities.Add(new ReferredToEntity(rrec, refActRec.RefActDate));
								break;
							default:
								referredEntities.Add(new ReferredEntityBase(rrec, refActRec.RefActDate));
								break;
						}
					}
				}
			}

			return referredEntities;
		}

		/// <summary>
		/// Most recent referral that is patient referred by.
		/// </summary>
		/// <param name="pat"></param>
		/// <returns></returns>
		internal static ReferredByEntity PatientMostRecentReferredBy( Patient pat )
		{
			// Keeps the act with the latest date, with -1 meaning none found yet. The strict
			// comparison keeps the first of equal dates in load order, and an act dated
			// DateTime.MinValue is never chosen. Returns null for an invalid patient or when there
			// are no acts. The entity is built from the id alone, so its ReferralDate is null.
			int refId = -1;
			DateTime mostRecent = DateTime.MinValue;
			ReferredByEntity retVal = null;

			if(pat.IsValid)
			{
				foreach( Rallato.PORep.Referral.ReferralActsRec refActRec in Rallato.PORep.Referral.ReferralActsRec.LoadAllForPatientByType(pat.PatientId, Rallato.Common.Referral.EProviderReferralType.ReferredBy))
				{
					if(refActRec.RefActDate > mostRecent)
					{
						refId = refActRec.ReferralId;
						mostRecent = refActRec.RefActDate;
					}
				}

				if(refId != -1)
					retVal = new ReferredByEntity(refId);
			}

			return retVal;
		}


		internal static ReferredByPatientEntity PatientMostRecentReferredByPatient( Patient pat )
		{
			// Same selection as PatientMostRecentReferredBy, limited to referred-by acts whose
			// referral type is ReferredBy_Patient.
			int refId = -1;
			DateTime mostRecent = DateTime.MinValue;
			ReferredByPatientEntity retVal = null;

			if(pat.IsValid)
			{
				foreach( Rallato.PORep.Referral.ReferralActsRec refActRec in Rallato.PORep.Referral.ReferralActsRec.LoadAllForPatientByRefType(pat.PatientId, Rallato.Common.Referral.EProviderReferralType.ReferredBy,Rallato.Common.Referral.EReferralType.ReferredBy_Patient))
				{
					if(refActRec.RefActDate > mostRecent)
					{
						refId = refActRec.ReferralId;
						mostRecent = refActRec.RefActDate;
					}
				}

				if(refId != -1)
					retVal = new ReferredByPatientEntity(refId);
			}

			return retVal;
		}

		internal static ReferredByOtherEntity PatientMostRecentReferredByDrOther( Patient pat )
		{
			// Same selection, limited to referred-by acts whose referral type is ReferredBy_Other.
			int refId = -1;
			DateTime mostRecent = DateTime.MinValue;
			ReferredByOtherEntity retVal = null;

			if(pat.IsValid)
			{
				foreach( Rallato.PORep.Referral.ReferralActsRec refActRec in Rallato.PORep.Referral.ReferralActsRec.LoadAllForPatientByRefType(pat.PatientId, Rallato.Common.Referral.EProviderReferralType.ReferredBy,Rallato.Common.Referral.EReferralType.ReferredBy_Other))
				{
					if(refActRec.RefActDate > mostRecent)
					{
						refId = refActRec.ReferralId;
						mostRecent = refActRec.RefActDate;
					}
				}

				if(refId != -1)
					retVal = new ReferredByOtherEntity(refId);
			}

			return retVal;
		}

		/// <summary>
		/// Most recent referral that the patient was referred to.
		/// </summary>
		/// <param name="pat"></param>
		/// <returns></returns>
		internal static ReferredEntityBase PatientMostRecentReferredTo( Patient pat )
		{
			// Same selection over referred-to acts. The result is a plain ReferredEntityBase,
			// whose ReferralType reports the ReferredTo default.
			int refId = -1;
			DateTime mostRecent = DateTime.MinValue;
			ReferredEntityBase retVal = null;

			if(pat.IsValid)
			{
				foreach( Rallato.PORep.Referral.ReferralActsRec refActRec in Rallato.PORep.Referral.ReferralActsRec.LoadAllForPatientByType(pat.PatientId, Rallato.Common.Referral.EProviderReferralType.ReferredTo))
				{
					if(refActRec.RefActDate > mostRecent)
					{
						refId = refActRec.ReferralId;
						mostRecent = refActRec.RefActDate;
					}
				}

				if(refId != -1)
					retVal = new ReferredEntityBase(refId);
			}

			return retVal;
		}


		#endregion End Array Creation Methods

		#region		IDBAware Operations
		public DBOpResult DbAdd()
		{
			return DbAdd(null);
		}

		public DBOpResult DbAdd(Connection con)
		{
			// Any result other than Success or SuccessWithInfo, including a validation failure, is
			// returned without touching the database.
			DBOpResult retVal = Validate(EValidationOperation.AddRecord);
			if(retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
			{
				// A modified address is added first so its new id can be written into the referral
				// before the insert. Only a GenericOperationFailure from the address stops the
				// add.
				if(this._address != null && this._address.IsModified)
				{
					DBOpResult addrResult = _address.DbAdd(con);
					if(addrResult.Result == EDBResult.GenericOperationFailure)
					{
						retVal.Result = EDBResult.GenericOperationFailure;
						return retVal;
					}
					this._referralRecord.AddressId = _address.AddressId;
				}

				if(_referralRecord.Insert(con) == false)
					retVal.Result = EDBResult.GenericOperationFailure;
				else
				{
					// Listeners receive this entity as the modified object, tagged NewItemsAdded.
					POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
					e.ModifiedObjects = new object[]{this};
					OnInfoChanged(e);
				}
			}
			return retVal;
		}

		public DBOpResult DbUpdate()
		{
			return DbUpdate(null);
		}

		public DBOpResult DbUpdate(Connection con)
		{
			DBOpResult retVal = Validate(EValidationOperation.UpdateRecord);

			if( retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
			{
				// Update Address Record
				if(this._address != null && this._address.IsModified)
				{
					// A zero AddressId means the address has never been saved, so it is added;
					// otherwise it is updated. Either way its id is then copied to the referral.
					if(_address.AddressId == 0)
						_address.DbAdd(con);
					else
						_address.DbUpdate(con);

					this._referralRecord.AddressId = _address.AddressId;
				}

				// An update failure becomes GenericOperationFailure; success raises
				// SpecificDataModified with no specifics.
				if(_referralRecord.Update(con) == false)
					retVal.Result = EDBResult.GenericOperationFailure;
				else
				{
					POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
					e.ModifiedObjects = new object[]{this};
					OnInfoChanged(e);
				}
			}

			return retVal;
		}

		public DBOpResult DbDelete()
		{
			return DbDelete(null);
		}

		public DBOpResult DbDelete(Connection con)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public DBOpResult Validate(Rallato.POAssist.EValidationOperation eOperation)
		{
			// Starts as ValidationFailed. That is the result for a missing record on anything but
			// a reload, and for any operation the switch does not list.
			DBOpResult retVal = new DBOpResult(EDBResult.ValidationFailed);
			
			if(_referralRecord == null && eOperation != EValidationOperation.ReloadRecord)
				return retVal;

			switch ( eOperation )
			{
				// Adding and updating need a LastName that is not empty. An empty one gives
				// ValidationFailedWithInfo with empty info text.
				case	EValidationOperation.AddRecord:
				case	EValidationOperation.UpdateRecord:
						// Validate required Info. e.g LastName
						if(_referralRecord.LastName == string.Empty)
						{
							retVal.Result = EDBResult.ValidationFailedWithInfo;
							retVal.AdditionalInfoText = string.Empty;
						}
						else
							retVal.Result = EDBResult.Success;

						break;

				case	EValidationOperation.DeleteRecord:
						retVal.AdditionalInfoText = "Deletion Not Implemented";
						retVal.Result = EDBResult.ValidationFailedWithInfo;
						break;
						
				case	EValidationOperation.ReloadRecord:
							retVal.Result = EDBResult.Success; // Let's not validate anything
							break;
			}
			return retVal;
		}

		public DBOpResult Reload()
		{
			return Reload(null);
		}
		public DBOpResult Reload(Connection con)
		{
			// Validation always succeeds for a reload, so with no record held this returns Success
			// and does nothing.
			DBOpResult retVal = Validate(EValidationOperation.ReloadRecord);
			if(retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
			{
				if(_referralRecord != null)
				{
					// Loads into the existing record instance. On success only the address cache
					// is dropped, the specialty cache is kept, and ObjectRefreshed is raised with
					// this entity as the modified object.
					if(_referralRecord.Load<ReferralRecord>(_referralRecord.ReferralId, con) == false)
						retVal.Result = EDBResult.GenericOperationFailure;
					else
					{
						this._address = null; // Clear address as this may have changed because of new Record
						POAEventArgs e = new POAEventArgs(EInfoChangedReason.ObjectRefreshed);
						e.ModifiedObjects = new object[]{this};
						OnInfoChanged(e);
					}
				}
			}
			return retVal;
		}
		#endregion
	}
	#endregion ReferredEntityBase

	#region ReferredToEntity
	/// <summary>
	/// Referral the patient was sent to. Like ReferredByOtherEntity, it uses new to republish the
	/// internal specialty members as public and hides the virtual Address with a get-only member,
	/// which base-typed references bypass.
	/// </summary>
	public class ReferredToEntity : ReferredEntityBase
	{

		//--------- C O N S T R U C T O R S----------------------------------------------
		public ReferredToEntity() {}
		public ReferredToEntity(int id) : base(id){}
		public ReferredToEntity(int id, System.DateTime dtReferral) : base( id, dtReferral){}
		public ReferredToEntity(Rallato.PORep.Referral.ReferralRecord rec) : base( rec){}
		public ReferredToEntity(Rallato.PORep.Referral.ReferralRecord rec, System.DateTime dtReferral) : base(rec, dtReferral){}

		#region PROPERTIES
		public new Address Address		// Treating the Addresss Field as Private and hiding it.
		{
			get{return base.Address;}
		}

		public new Rallato.PORep.Referral.ReferralSpecialtyRecord ReferralSpecialtyRecord
		{
			get{ return base.ReferralSpecialtyRecord;}
			set{
				base.ReferralSpecialtyRecord = value;
			}
		}

		public new string Specialty
		{
			get{return base.Specialty;}
			set{base.Specialty = value;}
		}

		#endregion
	}
	#endregion ReferredToEntity
}
