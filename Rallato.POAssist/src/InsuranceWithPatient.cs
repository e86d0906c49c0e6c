/*
 * Wraps one patient row, loaded by id, and exposes its names, status, guarantor and its primary
 * and secondary dental insurance as properties that read and write through that row. Carrier,
 * insured and coverage records are loaded on first access and cached in fields. Clear and Refresh
 * drop those caches, so the next access reads them again for the current patient. Saving runs
 * Validate, then SaveRelatedData writes whichever cached insurance records exist, then inserts or
 * updates the patient row, and raises the changed event on success. A second class copies selected
 * Patient fields to and from fixed XML element names.
 */
using System;
using System.Collections.Generic;

using Rallato.Common;
using Rallato.Common.Insurance;
using Rallato.POAssist.Insurance;
using Rallato.PORep.CaseManagement;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Persist.Core;
using Patient = Rallato.POAssist.Patient;

namespace Rallato.POAssist
{	/// <summary>
	/// All functionalities generic for insurance should be placed in this class (The class has 'insurance' in the name).
	/// All besiness logic that're common for insurance patient & non-insurance  patient should be placed in PatientPOAssist class
	/// </summary>
	public class InsuranceWithPatient : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IDBAware
	{
		public const string ALL_PLACE_HOLDER = "<ALL>";
			
		/// <summary>
		/// The backing patient row. Every data property reads and writes through it, and Clear and
		/// Refresh replace it with a new instance instead of editing it.
		/// </summary>
		private Rallato.PORep.FamilyFile.PatientRecord _patient;

		// Common for insurance & non insurance patients.
		private Rallato.POAssist.Insurance.InsuranceCarrier	_primaryDentalInsurance	= null;
		/// <summary>
		/// Null means either not yet loaded or no primary insurance. PrimaryDentalInsuranceRecord
		/// fills it from the patient's PrimInsuredId, and SaveRelatedData writes it only when it is
		/// non-null.
		/// </summary>
		private Rallato.PORep.Misc.Guestimate.InsuredRecord	_primaryDentalInsuredRecord	= null;
		/// <summary>
		/// Cached carrier for the secondary insurance, built on first read of
		/// SecondaryDentalInsurance from the insured record's CarrierId.
		/// </summary>
		private Rallato.POAssist.Insurance.InsuranceCarrier	_secondaryDentalInsurance = null ;
		/// <summary>
		/// Null until SecondaryDentalInsuranceRecord loads it from the patient's SecInsuredId.
		/// </summary>
		private Rallato.PORep.Misc.Guestimate.InsuredRecord	_secondaryDentalInsuredRecord = null;
		/// <summary>
		/// Coverage records are created only by the benefit begin date getters. A coverage record
		/// that is never read stays null and is skipped by SaveRelatedData.
		/// </summary>
		private Rallato.PORep.Insurance.InsPatientInsuranceCoverageRecord _primaryCoverageRecord = null;
		private Rallato.PORep.Insurance.InsPatientInsuranceCoverageRecord _secondaryCoverageRecord = null;

        /// <summary>
        /// PO Constructor for Patient record. If an empty patient is needed, pass patient id = 0.
        /// </summary>
        /// <param name="patientId"></param>
		public InsuranceWithPatient(int patientId)
		{
			_patient = new Rallato.PORep.FamilyFile.PatientRecord(patientId);
		}

        public event CancelablePOAssistEventHandler InfoChangingEvent;
		/// <summary>
		/// Handlers run synchronously on the same args object, so a handler that sets Cancel is
		/// seen by the caller as soon as this returns.
		/// </summary>
		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			if(InfoChangingEvent != null)
			{
				InfoChangingEvent(this, e);
			}
		}
        public event InfoChanged InfoChangedEvent;
		/// <summary>
		/// Raised after a fired clear, a refresh, and a successful add or update, with the reason
		/// carried in the args.
		/// </summary>
		public void OnInfoChanged(POAEventArgs e)
		{
			if(InfoChangedEvent != null)
			{
				InfoChangedEvent(this, e);
			}
		}

		#region IPOAssist
        /// <summary>
        /// With FireClearEvent false, no event is raised and nothing can cancel the clear. Refresh
        /// uses that path for a patient whose id is 0.
        /// </summary>
        public void Clear(bool FireClearEvent)
		{
            if (FireClearEvent)
            {
                POAssistCancelEventArgs ev = new POAssistCancelEventArgs();
                this.OnInfoChanging(ev);
                if (ev.Cancel == true)
                {
                    return;
                }
            }

			_patient = new Rallato.PORep.FamilyFile.PatientRecord();
	
			if (_primaryDentalInsurance != null) 
				_primaryDentalInsurance = null;
			if (_secondaryDentalInsurance != null)
				_secondaryDentalInsurance = null;

			// All six cached insurance fields are reset, so the lazy getters load from the new
			// record instead of serving the previous patient's insurance.
			_primaryDentalInsuredRecord = null;
			_secondaryDentalInsuredRecord = null;
			_primaryCoverageRecord = null;
			_secondaryCoverageRecord = null;

			if (FireClearEvent)
			{
				this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
			}
		}

		public bool IsValid
		{
			get{ return _patient.PatientId != 0; }
		}

		/// <summary>
		/// Test to see if the Patient Is Valid for this Guarantors family
		/// </summary>
		public enum EPatientValidStatus { IsValid, IsDeleted, HasDifferentGuarantor }
		/// <summary>
		/// Reads a small record from the store by the current id. A lookup that comes back with id
		/// 0 gives IsDeleted, and a stored guarantor that differs from the in-memory one gives
		/// HasDifferentGuarantor. For example, in-memory guarantor 12 against stored 15 yields
		/// HasDifferentGuarantor. A patient with id 0 skips the lookup and reports IsValid.
		/// </summary>
		public EPatientValidStatus IsStillValidPatient
		{
			get
			{
				EPatientValidStatus eStatus = EPatientValidStatus.IsValid;
				if (this.IsValid)
				{
                    SmallPatientRecord rPatient = new SmallPatientRecord(this.PatientId);
					if (rPatient.PatientId == 0)
					{
						eStatus = EPatientValidStatus.IsDeleted;
					}
					else if (rPatient.GuarantorId != this.GuarantorId)
					{
						eStatus = EPatientValidStatus.HasDifferentGuarantor;
					}
				}
				return eStatus;
			}
		}
		public void Refresh()
		{
			this.Refresh(null);
		}
		/// <summary>
		/// A null connection is passed through to Load unchanged.
		/// </summary>
		public void Refresh(Connection con)
		{
			if (!IsValid) 
			{
				Clear(false);
				return;
			}

			// The id comes from the current record, but the data is loaded into a new instance.
			// Any unsaved edits held in the old record are therefore discarded by the swap.
			Rallato.PORep.FamilyFile.PatientRecord rPatient = new Rallato.PORep.FamilyFile.PatientRecord();

			rPatient.Load(_patient.PatientId, con);
			_patient = rPatient;

			// The reloaded row may carry different insured ids, so every cached insurance object
			// is dropped and rebuilt on next access.
			if (_primaryDentalInsurance != null) 
				_primaryDentalInsurance = null;
			if (_secondaryDentalInsurance != null)
				_secondaryDentalInsurance = null;
			_primaryDentalInsuredRecord	= null;
			_secondaryDentalInsuredRecord = null;
			_primaryCoverageRecord = null;
			_secondaryCoverageRecord = null;

			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
		}
		#endregion
		#region Strongly Typed Data Properties

        /// <summary>
        /// Internal because we do not want Patient.PatientId assigned to any
        /// variable directly. We always want to use _patient of this instance rather PatientId.
        /// Otherwise this PatientId property will not comply with the _patient.PatientId.
        /// </summary>
		public int PatientId
		{
			get{ return _patient.PatientId; }
			internal set{ _patient.PatientId = value; }
		}
        /// <summary>
        /// PatientStatus and Status read and write the same field of the patient row.
        /// </summary>
        public Rallato.PORep.EPatientStatus PatientStatus
        {
            get { return _patient.Status; }
            set { _patient.Status = value; }
        }
        public Rallato.PORep.EPatientStatus Status
        {
            get { return _patient.Status; }
            set { _patient.Status = value; }
        }
		/// <summary>
		/// Maps the four known statuses to display text. Any other enum value yields "Undefined".
		/// </summary>
		public string PatientStatusString
		{
			get
			{
                string sRetVal;
                switch (this.PatientStatus)
                {
                    case Rallato.PORep.EPatientStatus.Archived:
                        sRetVal = "Archived";
                        break;
                    case Rallato.PORep.EPatientStatus.Inactive:
                        sRetVal = "Inactive";
                        break;
                    case Rallato.PORep.EPatientStatus.NonPatient:
                        sRetVal = "Non-Patient";
                        break;
                    case Rallato.PORep.EPatientStatus.Patient:
                        sRetVal = "Patient";
                        break;
                    default:
                        sRetVal = "Undefined";
                        break;
                }
                return sRetVal;
			}
		}

		/// <summary>
		/// The getter returns null when the patient has no primary insured id. Otherwise it builds
		/// the carrier once from the insured record's CarrierId and caches it. The setter replaces
		/// the cache and copies the carrier's id into the insured record, or 0 when given null.
		/// </summary>
		public Rallato.POAssist.Insurance.InsuranceCarrier PrimaryDentalInsurance
		{
			get
			{
				if (!this.HasPrimaryDentalIns)
					return null;
				if (this._primaryDentalInsurance == null)
				{
					Rallato.PORep.Misc.Guestimate.InsuredRecord rInsured = PrimaryDentalInsuranceRecord;
					this._primaryDentalInsurance = new DentalCarrier(rInsured.CarrierId);
				}

				return _primaryDentalInsurance;
			}
			set
			{
				this._primaryDentalInsurance = value;
				if (value != null)
					PrimaryDentalInsuranceRecord.CarrierId = this._primaryDentalInsurance.CarrierId;
				else
					PrimaryDentalInsuranceRecord.CarrierId = 0;
			}
		}
		/// <summary>
		/// Builds a new Patient from the insured record's InsPartyId on every read; nothing is
		/// cached.
		/// </summary>
		public Patient PrimaryDentalInsuranceSubscriber
		{
			get
			{
				if (!this.HasPrimaryDentalIns)
					return null;

				return new Patient(this.PrimaryDentalInsuranceRecord.InsPartyId);
			}
		}
		/// <summary>
		/// Returns null without primary insurance. The setter silently ignores the value in that
		/// case.
		/// </summary>
		public string PrimaryDentalInsuranceIDNum
		{
			get
			{
				if (!this.HasPrimaryDentalIns)
					return null;

				return this.PrimaryDentalInsuranceRecord.IdNum;
			}
			set
			{
				if (this.HasPrimaryDentalIns)
					this.PrimaryDentalInsuranceRecord.IdNum = value;
			}
		}

		/// <summary>
		/// Loads the insured record once per cache lifetime. When the patient has no primary
		/// insured id the field stays null and null is returned.
		/// </summary>
		public Rallato.PORep.Misc.Guestimate.InsuredRecord PrimaryDentalInsuranceRecord
		{
			get
			{
				if ((_primaryDentalInsuredRecord == null) && this.HasPrimaryDentalIns)
				{
					_primaryDentalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(this._patient.PrimInsuredId);
				}
				return this._primaryDentalInsuredRecord;
			}
		}



		/// <summary>
		/// The relationship is stored on the patient row itself, not on the insured record, so it
		/// is saved by the patient Insert or Update.
		/// </summary>
		public Rallato.Common.Patient.ERelationToPatient PriInsRelationship
		{
			get
			{
				return _patient.PrimInsRelation;
			}
			set
			{
				_patient.PrimInsRelation = value;
			}
		}
		public Rallato.Common.Patient.ERelationToPatient SecInsRelationship
		{
			get
			{
				return _patient.SecInsRelation;
			}
			set
			{
				_patient.SecInsRelation= value;
			}
		}
		/// <summary>
		/// Mirrors PrimaryDentalInsurance, but keyed on the secondary insured id.
		/// </summary>
		public Rallato.POAssist.Insurance.InsuranceCarrier SecondaryDentalInsurance
		{
			get
			{
				if (!this.HasSecondaryDentalIns)
					return null;

				if (this._secondaryDentalInsurance == null)
				{
					Rallato.PORep.Misc.Guestimate.InsuredRecord rInsured = SecondaryDentalInsuranceRecord;
					this._secondaryDentalInsurance = new DentalCarrier(rInsured.CarrierId);
				}

				return _secondaryDentalInsurance;
			}
			set
			{
				this._secondaryDentalInsurance = value;
				if (value != null)
					SecondaryDentalInsuranceRecord.CarrierId = this._secondaryDentalInsurance.CarrierId;
				else
					SecondaryDentalInsuranceRecord.CarrierId = 0;
			}
		}
		public Patient SecondaryDentalInsuranceSubscriber
		{
			get
			{
				if (!this.HasSecondaryDentalIns)
					return null;
				
				return new Patient(this.SecondaryDentalInsuranceRecord.InsPartyId);
			}
		}
		public string SecondaryDentalInsuranceIDNum
		{
			get
			{
				if (!this.HasSecondaryDentalIns)
					return null;

				return this.SecondaryDentalInsuranceRecord.IdNum;
			}
			set
			{
				if (this.HasSecondaryDentalIns)
					this.SecondaryDentalInsuranceRecord.IdNum = value;
			}
		}
		
		public Rallato.PORep.Misc.Guestimate.InsuredRecord SecondaryDentalInsuranceRecord
		{
			get
			{
				if ((_secondaryDentalInsuredRecord == null) && this.HasSecondaryDentalIns)
				{
					_secondaryDentalInsuredRecord = new PORep.Misc.Guestimate.InsuredRecord(this._patient.SecInsuredId);
				}
				return this._secondaryDentalInsuredRecord;
			}
		}

		/// <summary>
		/// An insured id of 0 means no insurance. This check gates every primary insurance getter,
		/// and the matching secondary check gates the secondary ones.
		/// </summary>
		public bool HasPrimaryDentalIns
		{
			get
			{
				return this._patient.PrimInsuredId != 0;
			}
		}
		public bool HasSecondaryDentalIns
		{
			get
			{
				return this._patient.SecInsuredId != 0;
			}
		}

		/// <summary>
		/// Example: First "Ann", Middle "B", Last "Lee" gives "Ann B. Lee", and an empty middle
		/// name gives "Ann Lee". The Length checks are safe because the name getters turn null into
		/// empty.
		/// </summary>
		public string Name_FML 
		{
			get
			{
				string	sName = this.FirstName + " ";
				if (this.MiddleName.Length > 0)
				{
					sName += this.MiddleName + ". ";
				}
				sName += this.LastName;
				return sName;
			}
		}
		/// <summary>
		/// Example: "Lee, Ann B". Unlike Name_FML, no period follows the middle name.
		/// </summary>
		public string Name_LFM
		{
			get
			{
				string sName = this.LastName + ", ";
				sName += this.FirstName;
				if (this.MiddleName.Length > 0)
				{
					sName += " " + this.MiddleName ;
				}
				return sName;
			}
		}
		/// <summary>
		/// Example: preferred name "Annie" gives "Lee, Ann B (Annie)". An empty preferred name
		/// returns Name_LFM unchanged.
		/// </summary>
		public string Name_LFMP
		{
			get
			{
				if (this.PreferredName.Length > 0)
					return string.Format("{0} ({1})", this.Name_LFM, this.PreferredName);

				return this.Name_LFM;
			}
		}
		/// <summary>
		/// The getters turn a stored null into an empty string, while the setters store the value
		/// as given. Validate reads the row directly, so it sees the raw value rather than the
		/// empty string.
		/// </summary>
		public string FirstName
		{
			get{ return _patient.FirstName == null ? String.Empty : _patient.FirstName;}
			set{ _patient.FirstName = value; }
		}
		public string LastName
		{
			get{ return _patient.LastName == null ? String.Empty : _patient.LastName;}
			set{ _patient.LastName = value; }
		}
		public string MiddleName
		{
			get{ return _patient.MiddleName == null ? String.Empty : _patient.MiddleName;}
			set{ _patient.MiddleName = value;}
		}
        public string PreferredName
		{
			get{ return _patient.PreferredName == null ? String.Empty : _patient.PreferredName;}
			set{_patient.PreferredName = value;}
		}

		/// <summary>
		/// Set only from 'Add' if the patient is being added to theh database & used only for admitting new patients to the database
		/// Foreign key to this guarantor's FamilyID.
		/// </summary>
		public int GuarantorId
		{
			get{ return _patient.GuarantorId;}
			// Writes the same value to both GuarantorId and FamilyId, keeping the two equal on the
			// row.
			set{ _patient.GuarantorId = value; _patient.FamilyId= value ;}
		}

		public bool IsInsSubcriber
		{
			get{ return _patient.IsInsSubcriber; } 
			set {_patient.IsInsSubcriber = value;}
		}

		#endregion

		#region public Get-Set methods

		/// <summary>
		/// The list always starts with an empty string, followed by the ProviderId of each active
		/// user in cache order.
		/// </summary>
		public List<string> GetProvStaffList()
		{			
			var retVal = new System.Collections.Generic.List<string>();
			retVal.Add(String.Empty);
			
			foreach(Provider p in RallatoSysCache.Users.AllActive)
			{	// populate all active provider list
				retVal.Add(p.ProviderId);
			}
			
			return retVal;
		}

		#endregion

		#region PO Assist Methods

		/// <summary>
		/// The result starts as Success, and only a carrier DbAdd or DbUpdate can change it. Once a
		/// carrier save fails, later carrier and insured saves are skipped. Coverage records are
		/// updated regardless, and neither their results nor the insured record updates affect the
		/// returned value. Example: if the primary carrier add fails, the primary insured record is
		/// skipped, primary coverage is still updated, the secondary carrier and insured records
		/// are skipped, secondary coverage is updated, and the failure is returned.
		/// </summary>
		private DBOpResult SaveRelatedData(Connection con)
		{
			DBOpResult dr = new DBOpResult(EDBResult.Success);

			if (this._primaryDentalInsurance != null)
			{
				if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
				{
					if (this._primaryDentalInsurance.IsModified == true)
					{
						// A carrier with CarrierId 0 is inserted; any other carrier is updated.
						if (this._primaryDentalInsurance.CarrierId == 0)
							dr = this._primaryDentalInsurance.DbAdd(con);
						else
							dr = this._primaryDentalInsurance.DbUpdate(con);
					}
					// The id is copied after the save, so the insured record points at the carrier
					// id as it stands after the add or update. This happens before the insured
					// record itself is written below.
					this.PrimaryDentalInsuranceRecord.CarrierId = this._primaryDentalInsurance.CarrierId;
				}
			}

			if (this._primaryDentalInsuredRecord != null)
			{
				if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
				{
					_primaryDentalInsuredRecord.Update(con);
				}
			}

			if (this._primaryCoverageRecord != null)
			{
				_primaryCoverageRecord.Update(con);
			}

			if (this._secondaryDentalInsurance != null)
			{
				if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
				{
					if (this._secondaryDentalInsurance.IsModified == true)
					{
						if (this._secondaryDentalInsurance.CarrierId == 0)
							dr = this._secondaryDentalInsurance.DbAdd(con);
						else
							dr = this._secondaryDentalInsurance.DbUpdate(con);
					}
					SecondaryDentalInsuranceRecord.CarrierId = this._secondaryDentalInsurance.CarrierId;
				}
			}

			if (this._secondaryDentalInsuredRecord != null)
			{
				if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
				{
										_secondaryDentalInsuredRecord.Update(con);
				}
			}

			if (this._secondaryCoverageRecord != null)
			{
				_secondaryCoverageRecord.Update(con);
			}

			return dr;
		}

		/// <summary>
		/// The getter returns null without primary insurance. Otherwise it creates the coverage
		/// record once, keyed by insured id and patient id. A record whose Patientid is 0 is
		/// treated as not found and gives null.
		/// </summary>
		public DateTime? PatientPrimaryBenefitBeginDate
		{
			get
			{
				if(HasPrimaryDentalIns==false)
				{
					return null;
				}

				if(_primaryCoverageRecord==null)
				{
					_primaryCoverageRecord = new PORep.Insurance.InsPatientInsuranceCoverageRecord( this.PrimaryDentalInsuranceRecord.InsuredId , this.PatientId);
				}

				if(_primaryCoverageRecord.Patientid ==0)
				{
					return null;
				}

				return _primaryCoverageRecord.Benefitbegindate;
			}
			set
			{
				// Writes to the cached coverage record, which only the getter creates, so the
				// getter must be read first. A null value is stored as the default DateTime.
				_primaryCoverageRecord.Benefitbegindate = value ?? new DateTime();
			}
		}

		/// <summary>
		/// Same lookup as the primary date, using the secondary insured record. There is no setter.
		/// </summary>
		public DateTime? PatientSecondaryBenefitBeginDate
		{
			get
			{
				if(HasSecondaryDentalIns==false)
				{
					return null;
				}

				if(_secondaryCoverageRecord==null)
				{
					_secondaryCoverageRecord = new PORep.Insurance.InsPatientInsuranceCoverageRecord( this.SecondaryDentalInsuranceRecord.InsuredId , this.PatientId);
				}

				if(_secondaryCoverageRecord.Patientid ==0)
				{
					return null;
				}

				return _secondaryCoverageRecord.Benefitbegindate;
			}
		}

        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        /// <summary>
        /// The related data is saved before the patient row is inserted, and a failed carrier save
        /// stops the insert and its result is returned. A new GUID is assigned on every
        /// call, and the changed event fires only when the insert succeeds.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            DBOpResult dr = this.Validate(EValidationOperation.AddRecord);
            if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
            {
                dr = this.SaveRelatedData(con);
                if (dr.Result != EDBResult.Success && dr.Result != EDBResult.SuccessWithInfo)
                    return dr;
                
                // A new GUID string is generated on each call, so each insert gets a fresh
                // identifier.
                _patient.GuidId = Guid.NewGuid().ToString();
                
                if (_patient.Insert(con) == false)
                {
                    // Here dr is the object returned by SaveRelatedData, so its result and text
                    // are overwritten in place.
                    dr.Result = EDBResult.GenericOperationFailure;
                    dr.AdditionalInfoText = "Validation OK. Save Patient failed.";
                }
                else
                {
                    POAEventArgs e1 = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                    e1.ModifiedObjects = new object[1] { this };
                    this.OnInfoChanged(e1);
                }
            }
            return dr;
        }

		public DBOpResult DbUpdate()
		{
			return this.DbUpdate(null);
		}

		/// <summary>
		/// Follows the same order as DbAdd, without assigning a GUID. A failed related save falls
		/// through and returns that result without touching the patient row.
		/// </summary>
		public DBOpResult DbUpdate(Connection con)
		{
			DBOpResult dr = this.Validate(EValidationOperation.UpdateRecord);
			if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
			{	
				dr = this.SaveRelatedData(con);
				if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
				{	
					if (_patient.Update(con) == false) 
					{
						dr.Result = EDBResult.GenericOperationFailure;
						dr.AdditionalInfoText = "Validation OK. Update failed.";
					}
					else
					{
						POAEventArgs e1 = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
						// ModifiedObjects holds only this instance, so listeners can tell which
						// object changed.
						e1.ModifiedObjects = new object[] {this};
						this.OnInfoChanged(e1);
					}
				}
			}
			return dr;
		}

		public DBOpResult DbDelete()
		{
			return this.DbDelete(null);
		}
		public DBOpResult DbDelete(Connection con)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Only add and update are checked. The rules are a last name, then a first name, then a
		/// primary provider, and only the first missing one is reported. ReloadRecord always
		/// succeeds. Any other operation falls through and returns ValidationFailed. A null name or provider is
		/// not equal to String.Empty, so it passes.
		/// </summary>
		public DBOpResult Validate(EValidationOperation eOperation)
		{
			DBOpResult dres = new DBOpResult(EDBResult.ValidationFailed);
			switch(eOperation)
			{
				case EValidationOperation.AddRecord:
				case EValidationOperation.UpdateRecord:
					if (this._patient.LastName != String.Empty)
					{
						if (this._patient.FirstName != String.Empty)
						{
							// An empty provider id, such as the leading entry of GetProvStaffList,
							// fails this check.
							if (this._patient.PrimProviderId != String.Empty)
							{
								dres.Result = EDBResult.Success;
							}
							else
							{
								dres.AdditionalInfoText = "Patient doesn't have a primary provider";
							}
						}
						else
						{
							dres.AdditionalInfoText = "Patient doesn't have first name";
						}
					} 
					else 
					{
						dres.AdditionalInfoText = "Patient doesn't have last name";
					}
					break;
				case EValidationOperation.ReloadRecord:
					dres.Result = EDBResult.Success;
					break;
			}
			return dres;
		}

		public DBOpResult Reload()
		{
			return this.Reload(null);
		}
		public DBOpResult Reload(Connection con)
		{
			// Validate always returns success for ReloadRecord, so the data is refreshed.
			DBOpResult dr = this.Validate(EValidationOperation.ReloadRecord);
			if (dr.Result == EDBResult.Success || dr.Result == EDBResult.SuccessWithInfo)
			{
				this.Refresh(con);
			}
			// The returned value is the validation result only. Refresh reports nothing back, and
			// for a patient with id 0 it clears the object instead of loading.
			return dr;
		}

		#endregion
    }

	/// <summary>
	/// XML Data Transfer Object class for XML serialization of the Patient
	/// </summary>
	[System.Xml.Serialization.XmlRoot("Patient")]
	public class PatientDTO : Rallato.POAssist.DTOObjects.BasePOAssistDTO<Patient>
	{
		/// <summary>
		/// BOInstance is the wrapped Patient. Every property below forwards directly to it.
		/// </summary>
		public PatientDTO(Patient patient) : base(patient){}

		/// <summary>
		/// Included for XML serialization Do not use
		/// </summary>
		[Obsolete("Included for XML serialization Do not use")]
		public PatientDTO() : base(){}

		[System.Xml.Serialization.XmlElement(ElementName="PatId")]
		public int PatientId
		{
			get
			{
				return BOInstance.PatientId;
			}
			set
			{
				BOInstance.PatientId = value;
			}
		}

		/// <summary>
		/// Serialized under PatGuid, but read from and written to the Patient's PatientIdentifier.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="PatGuid")]
		public string PatientGUID
		{
			get
			{
				return BOInstance.PatientIdentifier;
			}
			set
			{
				BOInstance.PatientIdentifier = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="FirstName")]
		public string FirstName
		{
			get
			{
				return BOInstance.FirstName;
			}
			set
			{
				BOInstance.FirstName = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="LastName")]
		public string LastName
		{
			get
			{
				return BOInstance.LastName;
			}
			set
			{
				BOInstance.LastName = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="MI")]
		public string MiddleName
		{
			get
			{
				return BOInstance.MiddleName;
			}
			set
			{
				BOInstance.MiddleName = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="PreferredName")]
		public string PreferredName
		{
			get
			{
				return BOInstance.PreferredName;
			}
			set
			{
				BOInstance.PreferredName = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="GuarantorId")]
		public int GuarantorId
		{
			get
			{
				return BOInstance.GuarantorId;
			}
			set
			{
				BOInstance.GuarantorId = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="IsGuarantor")]
		public bool IsGuarantor
		{
			get
			{
				return BOInstance.GuarFlag;
			}
			set
			{
				BOInstance.GuarFlag = value;
			}
		}

		[System.Xml.Serialization.XmlElement(ElementName="IsHOH")]
		public bool IsHeadOfHouse
		{
			get
			{
				return BOInstance.HeadHFlag;
			}
			set
			{
				BOInstance.HeadHFlag = value;
			}
		}

		/// <summary>
		/// The enum is written as text through StringValue and parsed back with ParsePatientStatus,
		/// so the XML holds the helper's string form rather than the enum name.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="Status")]
		public string Status
		{
			get
			{
				return Rallato.Common.Patient.PatientEnumExtensionHelper.StringValue(BOInstance.Status);
			}
			set
			{
				BOInstance.Status = Rallato.Common.Patient.PatientEnumExtensionHelper.ParsePatientStatus( value );
			}
		}

		/// <summary>
		/// BirthDate is a non-nullable DateTime, so an element is always written, holding the
		/// default value when no date was set.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="BirthDate")]
		public DateTime DateOfBirth
		{
			get
			{
				return BOInstance.BirthDate;
			}
			set
			{
				BOInstance.BirthDate = value;
			}
		}
	}
}
