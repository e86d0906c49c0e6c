/*
 * Keeps one insurance carrier record in memory and exposes its fields as properties. Each property
 * first calls EnsureRecordLoaded, so _record is filled from _planId or as a blank record before
 * any read or write. Select, Clear, Refresh and Reload swap or reload that single record. Around
 * those changes they raise InfoChanging, which listeners can cancel, and InfoChanged. DbAdd and
 * DbUpdate call Validate first and run the record's Insert or Update on an optional Connection
 * only when it passes, then raise InfoChanged on success. The static LoadInsuranceCarriersByRange
 * loads records and wraps each one in a DentalCarrier or a MedicalCarrier.
 */
using System;
using System.Collections.Generic;
using Rallato.Common.Claims;
using Rallato.Common.Documents;
using Rallato.Common.Insurance;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.POAssist.Insurance
{
    /// <summary>
    /// Wraps one InsCarrierRecord. Every property loads the record lazily, so reading or writing a
    /// property on an empty instance creates a blank record instead of throwing.
    /// </summary>
    public abstract class InsuranceCarrier : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IDocumentAttachmentEntity, IDBAware, IInsuranceCarrier
    {
        /// <summary>
        /// Sentinel for LoadInsuranceCarriersByRange; when both bounds equal this or both are null,
        /// every carrier of the asked type is loaded.
        /// </summary>
        public const string ALL_PLACE_HOLDER = "<ALL>";

        /// <summary>
        /// The one record all members share. Null means none is held: Clear sets it to null,
        /// EnsureRecordLoaded fills it, and IsValid, Validate and Reload read it directly without
        /// creating one.
        /// </summary>
        private InsCarrierRecord _record;
        /// <summary>
        /// Set only by the (Patient, int) constructor and read only in Select, where a non-null
        /// value makes Select throw.
        /// </summary>
        private Patient _patient;
        /// <summary>
        /// Zero unless a constructor was given a plan id. EnsureRecordLoaded reads it after a Clear
        /// to rebuild a record for the same id instead of a blank one.
        /// </summary>
        private int _planId;
        /// <summary>
        /// Holds the last Employer set or built. The getter overwrites it on every read, so it
        /// never lasts past the next get.
        /// </summary>
        private Employer _employer;

        /// <summary>
        /// Leaves _record null and _planId zero, so the first property access creates a blank
        /// record with no id.
        /// </summary>
        internal InsuranceCarrier()
        {
        }

        /// <summary>
        /// The record is stored as given and _planId stays zero. After a Clear, the next property
        /// access therefore creates a blank record, not one for rec's id.
        /// </summary>
        internal InsuranceCarrier(InsCarrierRecord rec)
        {
            _record = rec;
        }

        /// <summary>
        /// _planId is kept besides the record so that EnsureRecordLoaded can build a record for the
        /// same id again after Clear drops this one.
        /// </summary>
        internal InsuranceCarrier(int planId)
        {
            _planId = planId;
            _record = new InsCarrierRecord(planId);
        }

        /// <summary>
        /// A carrier bound to a patient cannot be switched with Select; see the check there.
        /// </summary>
        internal InsuranceCarrier(Patient patient, int planId)
        {
            // Same setup as the planId constructor, plus the patient that later locks out Select.
            _planId = planId;
            _patient = patient;
            _record = new InsCarrierRecord(planId);
        }

        /// <summary>
        /// Calling this on an empty instance creates a blank record first, so it reports that
        /// record's dirty state.
        /// </summary>
        public bool IsModified
        {
            get
            {
                // Ensuring the record first means an empty instance reports the dirty state of a
                // record that was just created, not of nothing.
                EnsureRecordLoaded();
                return _record.Dirty;
            }
        }

        public int CarrierId
        {
            get
            {
                // On an empty instance, this returns the id of whatever record EnsureRecordLoaded
                // just built: the one made from _planId, or a blank one.
                EnsureRecordLoaded();
                return _record.CarrierId;
            }
        }

        /// <summary>
        /// The getter builds a new Employer from the stored id on every call, replacing any
        /// instance set earlier. A null value in the setter leaves the stored EmployerId unchanged.
        /// </summary>
        public Employer Employer
        {
            get
            {
                EnsureRecordLoaded();
                _employer = new Employer(_record.EmployerId);
                return _employer;
            }
            set
            {
                _employer = value;
                if (_employer != null)
                {
                    EnsureRecordLoaded();
                    // Only the id goes into the record. The Employer object itself is not
                    // persisted and is replaced by a new one on the next get.
                    _record.EmployerId = _employer.EmployerId;
                }
            }
        }

        public string PhoneNumber
        {
            get
            {
                EnsureRecordLoaded();
                return _record.Phone;
            }
            set
            {
                EnsureRecordLoaded();
                _record.Phone = value;
            }
        }

        public string PhoneExt
        {
            get
            {
                EnsureRecordLoaded();
                return _record.Extension;
            }
            set
            {
                EnsureRecordLoaded();
                _record.Extension = value;
            }
        }

        public string CompanyName
        {
            get { EnsureRecordLoaded(); return _record.CompanyName; }
            set { EnsureRecordLoaded(); _record.CompanyName = value; }
        }

        public string GroupName
        {
            // Read-only here, so this wrapper cannot change GroupName. Name_TitleBar reads it.
            get { EnsureRecordLoaded(); return _record.GroupName; }
        }

        public string GroupNum
        {
            get { EnsureRecordLoaded(); return _record.GroupNum; }
            set { EnsureRecordLoaded(); _record.GroupNum = value; }
        }

        public string CompanyStreet
        {
            get { EnsureRecordLoaded(); return _record.Street; }
            set { EnsureRecordLoaded(); _record.Street = value; }
        }

        public string CompanyStreet2
        {
            get { EnsureRecordLoaded(); return _record.Street2; }
            set { EnsureRecordLoaded(); _record.Street2 = value; }
        }

        public string CompanyCity
        {
            get { EnsureRecordLoaded(); return _record.City; }
            set { EnsureRecordLoaded(); _record.City = value; }
        }

        public string CompanyState
        {
            get { EnsureRecordLoaded(); return _record.State; }
            set { EnsureRecordLoaded(); _record.State = value; }
        }

        public string CompanyZip
        {
            get { EnsureRecordLoaded(); return _record.Zipcode; }
            set { EnsureRecordLoaded(); _record.Zipcode = value; }
        }

        public string Contact
        {
            get { EnsureRecordLoaded(); return _record.Contact; }
            set { EnsureRecordLoaded(); _record.Contact = value; }
        }

        public string InitialADACodeChar
        {
            get { EnsureRecordLoaded(); return _record.InitialADACodeChar; }
            set { EnsureRecordLoaded(); _record.InitialADACodeChar = value; }
        }

        public string UnionNum
        {
            get { EnsureRecordLoaded(); return _record.UnionNum; }
            set { EnsureRecordLoaded(); _record.UnionNum = value; }
        }

        public short RenewMonth
        {
            get { EnsureRecordLoaded(); return _record.RenewMonth; }
            set { EnsureRecordLoaded(); _record.RenewMonth = value; }
        }

        public short ClaimFormat
        {
            get { EnsureRecordLoaded(); return _record.ClaimFormat; }
            set { EnsureRecordLoaded(); _record.ClaimFormat = value; }
        }

        public short ElectronicFormat
        {
            get { EnsureRecordLoaded(); return _record.ElectronicFormat; }
            set { EnsureRecordLoaded(); _record.ElectronicFormat = value; }
        }

        public short AltProcedureCodeId
        {
            get { EnsureRecordLoaded(); return _record.AltProcedureCodeId; }
            set { EnsureRecordLoaded(); _record.AltProcedureCodeId = value; }
        }

        public short FeeScheduleType
        {
            get { EnsureRecordLoaded(); return _record.FeeScheduleType; }
            set { EnsureRecordLoaded(); _record.FeeScheduleType = value; }
        }

        public DateTime LastUpdate
        {
            get { EnsureRecordLoaded(); return _record.LastUpdate; }
            set { EnsureRecordLoaded(); _record.LastUpdate = value; }
        }

        public decimal MaxCoveragePerson
        {
            get { EnsureRecordLoaded(); return _record.MaxCoveragePerson; }
            set { EnsureRecordLoaded(); _record.MaxCoveragePerson = value; }
        }

        public decimal MaxCoverageFamily
        {
            get { EnsureRecordLoaded(); return _record.MaxCoverageFamily; }
            set { EnsureRecordLoaded(); _record.MaxCoverageFamily = value; }
        }

        public int InsuranceTableId
        {
            get { EnsureRecordLoaded(); return _record.InsuranceTableId; }
            set { EnsureRecordLoaded(); _record.InsuranceTableId = value; }
        }

        public short TimeLimit
        {
            get { EnsureRecordLoaded(); return _record.TimeLimit; }
            set { EnsureRecordLoaded(); _record.TimeLimit = value; }
        }

        public string SourceOfPayment
        {
            get { EnsureRecordLoaded(); return _record.SourceOfPayment; }
            set { EnsureRecordLoaded(); _record.SourceOfPayment = value; }
        }

        public short XRay
        {
            get { EnsureRecordLoaded(); return _record.XRay; }
            set { EnsureRecordLoaded(); _record.XRay = value; }
        }

        public short InsuranceCoverage
        {
            get { EnsureRecordLoaded(); return _record.InsuranceCoverage; }
            set { EnsureRecordLoaded(); _record.InsuranceCoverage = value; }
        }

        public short SecInsuranceCoverage
        {
            get { EnsureRecordLoaded(); return _record.SecInsuranceCoverage; }
            set { EnsureRecordLoaded(); _record.SecInsuranceCoverage = value; }
        }

        /// <summary>
        /// Stored as a short, so values outside the short range wrap when cast.
        /// </summary>
        public int FeeSchedule
        {
            get { EnsureRecordLoaded(); return _record.FeeSchedule; }
            // The getter widens the short back to int. In C#'s default unchecked context, setting
            // 40000 stores -25536, and the getter then returns -25536.
            set { EnsureRecordLoaded(); _record.FeeSchedule = (short)value; }
        }

        public int ClaimOptions
        {
            get { EnsureRecordLoaded(); return _record.ClaimOptions; }
            set { EnsureRecordLoaded(); _record.ClaimOptions = value; }
        }

        public short InsuranceType
        {
            get { EnsureRecordLoaded(); return _record.InsuranceType; }
            set { EnsureRecordLoaded(); _record.InsuranceType = value; }
        }

        public string CarrierIdNumber
        {
            get { EnsureRecordLoaded(); return _record.CarrierIdNumber; }
            set { EnsureRecordLoaded(); _record.CarrierIdNumber = value; }
        }

        public string SecondaryNumber
        {
            get { EnsureRecordLoaded(); return _record.SecondaryNumber; }
            set { EnsureRecordLoaded(); _record.SecondaryNumber = value; }
        }

        public short UCR
        {
            get { EnsureRecordLoaded(); return _record.UCR; }
            set { EnsureRecordLoaded(); _record.UCR = value; }
        }

        public string TrojanNumber
        {
            get { EnsureRecordLoaded(); return _record.TrojanNumber; }
            set { EnsureRecordLoaded(); _record.TrojanNumber = value; }
        }

        public string PayerId
        {
            get { EnsureRecordLoaded(); return _record.PayerId; }
            set { EnsureRecordLoaded(); _record.PayerId = value; }
        }

        public EInsCarrierFlag InsuranceFlag
        {
            get { EnsureRecordLoaded(); return _record.InsuranceFlag; }
            set { EnsureRecordLoaded(); _record.InsuranceFlag = value; }
        }

        public decimal StdDeductPerson
        {
            get { EnsureRecordLoaded(); return _record.StdDeductPerson; }
            set { EnsureRecordLoaded(); _record.StdDeductPerson = value; }
        }

        public decimal PrevDeductPerson
        {
            get { EnsureRecordLoaded(); return _record.PrevDeductPerson; }
            set { EnsureRecordLoaded(); _record.PrevDeductPerson = value; }
        }

        public decimal OtherDeductPerson
        {
            get { EnsureRecordLoaded(); return _record.OtherDeductPerson; }
            set { EnsureRecordLoaded(); _record.OtherDeductPerson = value; }
        }

        public decimal StdDeductPersonLT
        {
            get { EnsureRecordLoaded(); return _record.StdDeductPersonLT; }
            set { EnsureRecordLoaded(); _record.StdDeductPersonLT = value; }
        }

        public decimal PrevDeductPersonLT
        {
            get { EnsureRecordLoaded(); return _record.PrevDeductPersonLT; }
            set { EnsureRecordLoaded(); _record.PrevDeductPersonLT = value; }
        }

        public decimal OtherDeductLT
        {
            get { EnsureRecordLoaded(); return _record.OtherDeductLT; }
            set { EnsureRecordLoaded(); _record.OtherDeductLT = value; }
        }

        public decimal StdDeductFamily
        {
            get { EnsureRecordLoaded(); return _record.StdDeductFamily; }
            set { EnsureRecordLoaded(); _record.StdDeductFamily = value; }
        }

        public decimal PrevDeductFamily
        {
            get { EnsureRecordLoaded(); return _record.PrevDeductFamily; }
            set { EnsureRecordLoaded(); _record.PrevDeductFamily = value; }
        }

        public decimal OtherDeductFamily
        {
            get { EnsureRecordLoaded(); return _record.OtherDeductFamily; }
            set { EnsureRecordLoaded(); _record.OtherDeductFamily = value; }
        }

        public short ClaimType
        {
            get { EnsureRecordLoaded(); return _record.ClaimType; }
            set { EnsureRecordLoaded(); _record.ClaimType = value; }
        }

        public string HMOCode
        {
            get { EnsureRecordLoaded(); return _record.HMOCode; }
            set { EnsureRecordLoaded(); _record.HMOCode = value; }
        }

        public bool DoNotBill
        {
            get { EnsureRecordLoaded(); return _record.DoNotBill; }
            set { EnsureRecordLoaded(); _record.DoNotBill = value; }
        }

        public short DiagPrint
        {
            get { EnsureRecordLoaded(); return _record.DiagPrint; }
            set { EnsureRecordLoaded(); _record.DiagPrint = value; }
        }

        public string NationalPlanId
        {
            get { EnsureRecordLoaded(); return _record.NationalPlanId; }
            set { EnsureRecordLoaded(); _record.NationalPlanId = value; }
        }

        public short DoNotIncludeGroupPlanName
        {
            get { EnsureRecordLoaded(); return _record.DoNotIncludeGroupPlanName; }
            set { EnsureRecordLoaded(); _record.DoNotIncludeGroupPlanName = value; }
        }

        public string WebPage
        {
            get { EnsureRecordLoaded(); return _record.WebURL; }
            set { EnsureRecordLoaded(); _record.WebURL = value; }
        }

        public string StaffId
        {
            get { EnsureRecordLoaded(); return _record.StaffId; }
            set { EnsureRecordLoaded(); _record.StaffId = value; }
        }

        public string InsRepresentative
        {
            get { EnsureRecordLoaded(); return _record.InsuranceRepresentative; }
            set { EnsureRecordLoaded(); _record.InsuranceRepresentative = value; }
        }

        public byte EligibilityCoverageLevel
        {
            get { EnsureRecordLoaded(); return _record.EligibilityCoverageLevel; }
            set { EnsureRecordLoaded(); _record.EligibilityCoverageLevel = value; }
        }

        public PlanType InsurancePlanType
        {
            get { EnsureRecordLoaded(); return _record.InsurancePlanType; }
            set { EnsureRecordLoaded(); _record.InsurancePlanType = value; }
        }

        public BlankYesNo OONBenefits
        {
            get { EnsureRecordLoaded(); return _record.OONBenefits; }
            set { EnsureRecordLoaded(); _record.OONBenefits = value; }
        }

        public CoordinationOfBenefits COBType
        {
            get { EnsureRecordLoaded(); return _record.CoordinationOfBenefitsType; }
            set { EnsureRecordLoaded(); _record.CoordinationOfBenefitsType = value; }
        }

        public byte WaitingPeriodMonths
        {
            get { EnsureRecordLoaded(); return _record.WaitingPeriodMonths; }
            set { EnsureRecordLoaded(); _record.WaitingPeriodMonths = value; }
        }

        public byte DependentMaxAge
        {
            get { EnsureRecordLoaded(); return _record.DependentMaxAge; }
            set { EnsureRecordLoaded(); _record.DependentMaxAge = value; }
        }

        public BlankYesNo MissingToothClause
        {
            get { EnsureRecordLoaded(); return _record.MissingToothClause; }
            set { EnsureRecordLoaded(); _record.MissingToothClause = value; }
        }

        public PaidOn CrownsBridgesPaidOn
        {
            get { EnsureRecordLoaded(); return _record.CrownsBridgesPaidOn; }
            set { EnsureRecordLoaded(); _record.CrownsBridgesPaidOn = value; }
        }

        public string CarrierNote
        {
            // Read-only like GroupName, so the note can be read but not changed through this
            // wrapper.
            get { EnsureRecordLoaded(); return _record.CarrierNote; }
        }

        /// <summary>
        /// Clears the record. When FireClearEvent is set and a record exists, listeners can veto
        /// through InfoChanging. With the flag off, the record is dropped without any events.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            // The veto is offered only when there is a record to clear. With the flag on and no
            // record, InfoChanging is skipped but ObjectCleared is still raised below.
            if (FireClearEvent && _record != null)
            {
                POAssistCancelEventArgs args = new POAssistCancelEventArgs();
                OnInfoChanging(args);
                if (args.Cancel)
                {
                    return;
                }
            }
            // _planId is not reset. If it is non-zero, the next property access builds a record
            // for that id again.
            _record = null;
            if (FireClearEvent)
            {
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
            }
        }

        public void Refresh()
        {
            // Passes a null connection on to Refresh(Connection).
            Refresh(null);
        }

        /// <summary>
        /// When the reload fails, the cached record is kept and a message goes to the console.
        /// ObjectRefreshed is raised either way, even when no record exists.
        /// </summary>
        public void Refresh(Connection con)
        {
            // With no record held nothing is loaded, not even from _planId. Only the event below
            // is raised.
            if (_record != null)
            {
                InsCarrierRecord reloaded = new InsCarrierRecord();
                // Loads into a fresh record so a failed load cannot leave the cached one half
                // overwritten.
                if (reloaded.Load<InsCarrierRecord>(_record.CarrierId, con))
                {
                    _record = reloaded;
                }
                else
                {
                    // No exception is thrown and no status is returned. Callers cannot learn from
                    // this method that the reload failed.
                    Console.WriteLine("Error reloading insurance carrier record original cached data retained");
                }
            }
            // Listeners get ObjectRefreshed after a failed reload too, so the event does not mean
            // the data changed.
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        public void Select(int id)
        {
            // Wraps a new record built from id and then goes through the same patient check, veto
            // and events as Select(InsCarrierRecord).
            Select(new InsCarrierRecord(id));
        }

        /// <summary>
        /// Patient-bound carriers throw here. If a record is already held, listeners can cancel the
        /// switch; Clear(false) then drops it silently, and only NewObjectSelected is raised.
        /// </summary>
        public void Select(InsCarrierRecord icr)
        {
            // This check runs before the veto, so a patient-bound carrier throws whether or not
            // anyone listens to InfoChanging.
            if (_patient != null)
            {
                throw new NotSupportedException("You may not select a patients Insurance Carrier.");
            }
            if (_record != null)
            {
                POAssistCancelEventArgs args = new POAssistCancelEventArgs();
                OnInfoChanging(args);
                if (args.Cancel)
                {
                    return;
                }
            }
            // The veto was already offered above. Calling Clear with false avoids a second
            // InfoChanging and keeps ObjectCleared from being raised before NewObjectSelected.
            Clear(false);
            // icr is stored as given. If it is null, the instance is left empty, and the next
            // property access creates a record from _planId or a blank one.
            _record = icr;
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }

        public event InfoChanged InfoChangedEvent;

        /// <summary>
        /// With no subscribers the null check skips the call, so raising an event on an unobserved
        /// carrier does nothing.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                InfoChangedEvent(this, e);
            }
        }

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            // All subscribers get the same args object in order, so a later handler sees an
            // earlier handler's Cancel and can overwrite it. The caller reads the final value.
            if (InfoChangingEvent != null)
            {
                InfoChangingEvent(this, e);
            }
        }

        /// <summary>
        /// DentalCarrier and MedicalCarrier set the entity type; any other subclass keeps the
        /// default type. Reading CarrierId may create a blank record.
        /// </summary>
        public DocumentAttachmentKey AttachmentKey
        {
            get
            {
                // Starts from the default key, so a subclass other than the two tested below keeps
                // the default Type value.
                DocumentAttachmentKey key = default(DocumentAttachmentKey);
                if (this is DentalCarrier)
                {
                    key.Type = EAttachmentEntityType.DentalInsuranceCarrier;
                }
                else if (this is MedicalCarrier)
                {
                    key.Type = EAttachmentEntityType.MedicalInsuranceCarrier;
                }
                // ForiegnKey is the record's id. For a blank record this is whatever id that
                // record holds before any insert.
                key.ForiegnKey = CarrierId;
                return key;
            }
        }

        /// <summary>
        /// True only for a loaded record that has a database id. Unlike the properties, this never
        /// creates a record.
        /// </summary>
        public bool IsValid
        {
            get { return _record != null && _record.CarrierId != 0; }
        }

        public string Name_AttachmentNode
        {
            // Attachment nodes are labeled with the same string as the title bar.
            get { return Name_TitleBar; }
        }

        /// <summary>
        /// Joins the non-empty parts with "/"; e.g. "Acme", "", "G1" gives "Acme/G1". A null
        /// GroupName or GroupNum throws here.
        /// </summary>
        public string Name_TitleBar
        {
            get
            {
                // Each part is read through its property, so an empty instance creates a record
                // here. Examples: "X", "G", "7" gives "X/G/7", and "", "G", "" gives "G" with no
                // leading slash, because a slash is added only after a non-empty name.
                string name = CompanyName;
                if (GroupName.Length > 0)
                {
                    if (name.Length > 0)
                    {
                        name += "/";
                    }
                    name += GroupName;
                }
                if (GroupNum.Length > 0)
                {
                    if (name.Length > 0)
                    {
                        name += "/";
                    }
                    name += GroupNum;
                }
                return name;
            }
        }

        /// <summary>
        /// Each record is wrapped according to dentalCarrier. The load-all branch keeps only the
        /// records of that type, as the name-range query does.
        /// </summary>
        public static List<InsuranceCarrier> LoadInsuranceCarriersByRange(string rangeStart, string rangeEnd, bool dentalCarrier)
        {
            // A new list is always returned, so callers get an empty list rather than null when no
            // record matches.
            List<InsuranceCarrier> carriers = new List<InsuranceCarrier>();
            List<InsCarrierRecord> records;
            // Load-all happens only when both bounds are the sentinel or both are null. One
            // sentinel bound with a different other bound goes to the name-range query.
            if ((rangeStart == ALL_PLACE_HOLDER || rangeStart == null) && rangeEnd == rangeStart)
            {
                // When dentalCarrier is true, only records whose flag equals Dental are kept. When
                // it is false, every record with any other flag value is kept. Both (null, null)
                // and ("<ALL>", "<ALL>") arrive here, while ("<ALL>", null) goes to the range
                // query because the bounds differ.
                records = EntityCollection<InsCarrierRecord>.LoadAll().FindAll(rec => (rec.InsuranceFlag == EInsCarrierFlag.Dental) == dentalCarrier);
            }
            else
            {
                // The bounds are passed through unchanged, including a sentinel or null when only
                // one side is one.
                records = InsCarrierRecord.LoadByCarrierNameAndType(rangeStart, rangeEnd, dentalCarrier);
            }
            foreach (InsCarrierRecord rec in records)
            {
                // The wrapper class follows the argument alone, not each record's own flag. In the
                // load-all branch, the filter above makes every dental-flagged record a
                // DentalCarrier when dentalCarrier is true.
                if (dentalCarrier)
                {
                    carriers.Add(new DentalCarrier(rec));
                }
                else
                {
                    carriers.Add(new MedicalCarrier(rec));
                }
            }
            return carriers;
        }

        public string Email_Address
        {
            // Always returns an empty string. The record holds no email field to read.
            get { return string.Empty; }
        }

        /// <summary>
        /// Order matters: an existing record wins, then the planId from the constructor; otherwise
        /// a blank record with no id is created.
        /// </summary>
        private void EnsureRecordLoaded()
        {
            if (_record != null)
            {
                return;
            }
            if (_planId != 0)
            {
                // For example, a carrier built with plan id 12 and then cleared with Clear(false)
                // gets a new record for id 12 on its next property read.
                _record = new InsCarrierRecord(_planId);
                return;
            }
            // A blank record made here has an empty or unset CompanyName unless one is assigned,
            // so DbAdd on it is held back by Validate's name rule.
            _record = new InsCarrierRecord();
        }

        public DBOpResult DbAdd()
        {
            // Passes a null connection on to DbAdd(Connection).
            return DbAdd(null);
        }

        /// <summary>
        /// The insert runs only when validation passes. On success, NewItemsAdded is raised with
        /// this object; on failure, the validation result is returned unchanged except for its
        /// status.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            // DbAdd does not call EnsureRecordLoaded. With no record, Validate returns
            // ValidationFailed and Insert is never reached.
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                // A failed insert replaces only the status with GenericOperationFailure. The
                // validation text is kept, and there is none on the Success path.
                if (!_record.Insert(con))
                {
                    result.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    // Unlike DbUpdate, the event carries NewItemsAdded, so listeners can tell an
                    // insert from an update.
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
                    args.ModifiedObjects = new object[] { this };
                    OnInfoChanged(args);
                }
            }
            return result;
        }

        public DBOpResult DbAddAsNew()
        {
            // Passes a null connection on to DbAddAsNew(Connection).
            return DbAddAsNew(null);
        }

        /// <summary>
        /// Zeroing the id makes the insert create a new row instead of reusing the current id. This
        /// throws if no record is loaded.
        /// </summary>
        public DBOpResult DbAddAsNew(Connection con)
        {
            // The id is zeroed before validation. If Validate then fails, the id stays zero. For
            // example, carrier 42 with an empty CompanyName returns ValidationFailedWithInfo and
            // is left with CarrierId 0, so IsValid is false.
            _record.CarrierId = 0;
            return DbAdd(con);
        }

        public DBOpResult DbUpdate()
        {
            // Passes a null connection on to DbUpdate(Connection).
            return DbUpdate(null);
        }

        /// <summary>
        /// The record's Update is called with the con argument. Events are raised only when the
        /// update succeeds.
        /// </summary>
        public DBOpResult DbUpdate(Connection con)
        {
            // Update is held to the same CompanyName rule as add, and a missing record fails in
            // the same way before Update is called.
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                if (!_record.Update(con))
                {
                    result.Result = EDBResult.GenericOperationFailure;
                }
                else
                {
                    // No specifics are attached here, so listeners see only the generic
                    // SpecificDataModified reason.
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
                    args.ModifiedObjects = new object[] { this };
                    OnInfoChanged(args);
                }
            }
            return result;
        }

        public DBOpResult DbDelete()
        {
            // Passes a null connection on to DbDelete(Connection).
            return DbDelete(null);
        }

        public DBOpResult DbDelete(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Starts as ValidationFailed. A null record fails every operation except ReloadRecord. An
        /// empty CompanyName blocks add and update, but a null one passes this check.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Any operation that is not matched below keeps this ValidationFailed status and only
            // gets a message added.
            DBOpResult result = new DBOpResult(EDBResult.ValidationFailed);
            // ReloadRecord is exempt, so Reload with no record still passes validation and returns
            // Success.
            if (_record == null && eOperation != EValidationOperation.ReloadRecord)
            {
                return result;
            }
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:
                    // This is an exact comparison with the empty string, so a name of two spaces
                    // passes and the status becomes Success.
                    if (_record.CompanyName == "")
                    {
                        result.Result = EDBResult.ValidationFailedWithInfo;
                        result.AdditionalInfoText = "No Carrier Name";
                    }
                    else
                    {
                        result.Result = EDBResult.Success;
                    }
                    break;
                case EValidationOperation.DeleteRecord:
                    result.AdditionalInfoText = "Deletion Not Implemented";
                    result.Result = EDBResult.ValidationFailedWithInfo;
                    break;
                case EValidationOperation.ReloadRecord:
                    result.Result = EDBResult.Success;
                    break;
                // Operations outside the four handled cases keep ValidationFailed and get this
                // message.
                default:
                    result.AdditionalInfoText = "That operation is not currently available.";
                    break;
            }
            return result;
        }

        public DBOpResult Reload()
        {
            // Passes a null connection on to Reload(Connection).
            return Reload(null);
        }

        /// <summary>
        /// Unlike Refresh, this loads into the existing record, so a failed load may leave it
        /// partly overwritten. With no record it returns Success and raises no event.
        /// </summary>
        public DBOpResult Reload(Connection con)
        {
            // Validate always returns Success for ReloadRecord, so this guard passes on every
            // call.
            DBOpResult result = Validate(EValidationOperation.ReloadRecord);
            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                // With no record, nothing is built from _planId here, unlike the property path
                // through EnsureRecordLoaded.
                if (_record != null)
                {
                    // The record is loaded by its own CarrierId. A blank record's id is used as it
                    // stands.
                    if (!_record.Load<InsCarrierRecord>(_record.CarrierId, con))
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                    else
                    {
                        // Unlike Refresh, this event names the carrier in ModifiedObjects and is
                        // raised only after a successful load.
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.ObjectRefreshed);
                        args.ModifiedObjects = new object[] { this };
                        OnInfoChanged(args);
                    }
                }
            }
            return result;
        }
    }
}
