/*
 * Wraps a stored insurance claim record and exposes its fields, while pulling in the patient,
 * subscriber, insurance carrier and procedure lines that belong to it. A claim can be built empty,
 * from an existing record, or by id or GUID. Load fetches everything at once on one connection,
 * whereas the Patient, Subscriber, Insurance and Procedures getters each load on first use and
 * cache the result. Refresh swaps in a freshly read record and drops those caches so they are
 * rebuilt on next access. Money totals and the note are edited on the record in memory and saved
 * through DbUpdate, and static helpers turn record queries into lists of claims.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common.Claims;
using Rallato.Common.Progress;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep.Claims;
using Rallato.PORep.Finance;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc.Guestimate;
using Rallato.PORep.Production;
using Rallato.PORep.Progress;
using Rallato.POAssist.Insurance;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.RecurringTasks;
using Rallato.POAssist.TaxDiscount;
using Rallato.PORep;
using InsCarrierRec = Rallato.PORep.InsCarrierRecord;

namespace Rallato.POAssist
{
    /// <summary>
    /// Every property reads through _claimRecord, so that field must hold a record before any
    /// member is used; each constructor assigns it, and Load and Refresh replace it.
    /// </summary>
    public class Claim : IDBAware, IClaim
    {
        // variables
        private Patient _patient;
        /// <summary>
        /// Cached subscriber; when the insured party is the patient this is the very same object as
        /// _patient.
        /// </summary>
        private Patient _subscriber;
        private ClaimRecord _claimRecord;
        /// <summary>
        /// Claim info record that DbUpdate saves ahead of the claim record when it is non-null and
        /// dirty; Refresh sets it back to null.
        /// </summary>
        private ClmInfoRecord _claimInfoRecord;
        private IInsuranceCarrier _insuranceCarrier;
        /// <summary>
        /// Cached procedure lines; null means not yet loaded, and the Procedures getter loads them
        /// on first access.
        /// </summary>
        private List<ProcedureContainer> _procedures;

        #region Constructors

        /// <summary>
        /// Wraps a new, unsaved record; the related objects stay unloaded until a getter or Load
        /// asks for them.
        /// </summary>
        public Claim()
        {
            _claimRecord = new ClaimRecord();
        }

        /// <summary>
        /// Wraps a record already read elsewhere, as the static list loaders do, without touching
        /// the database; patient, carrier and procedures load lazily later.
        /// </summary>
        public Claim(ClaimRecord claimRecord)
        {
            _claimRecord = claimRecord;
        }

        /// <summary>
        /// Delegates with a null connection.
        /// </summary>
        public Claim(int claimId) : this(claimId, null) { }

        public Claim(int claimId, IConnection connection)
        {
            _claimRecord = new ClaimRecord(claimId, connection);
        }

        /// <summary>
        /// Looks the record up by its GUID instead of by its numeric id.
        /// </summary>
        public Claim(string claimGUID)
        {
            _claimRecord = ClaimRecord.SelectClaimByClaimGUID(claimGUID);
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Replaces the record and loads the patient, carrier, subscriber and procedures on the
        /// given connection, then returns IsValid. The record must come first because every later
        /// step reads its ids and InsType. The patient must be loaded before the subscriber,
        /// because LoadSubscriber returns the Patient getter when the insured party is the patient,
        /// and that getter then reuses the _patient just loaded.
        /// </summary>
        public bool Load(int claimId, IConnection connection)
        {
            _claimRecord = new ClaimRecord(claimId, connection);

            _patient = new Patient(_claimRecord.PatientId, connection);
            _insuranceCarrier = LoadInsurance(_claimRecord.InsID, connection);
            _subscriber = LoadSubscriber(connection);

            _procedures = LoadProcedures(connection);

            return IsValid();

        }

        #region Properties

        public int ClaimID
        {
            get { return _claimRecord.ClaimId; }
        }

        /// <summary>
        /// Primary claim id; GetProcedureClaimID falls back to it for claim types other than Dental
        /// and Medical.
        /// </summary>
        public int PrimClaimID
        {
            get { return _claimRecord.PrimClaimId; }
        }

        public string ClaimGUID
        {
            get { return _claimRecord.ClaimGUID; }
        }

        public EClaimType ClaimType
        {
            get { return _claimRecord.Type; }
        }

        public EClaimInsType InsType
        {
            get { return _claimRecord.InsType; }
        }

        public EClaimStatus Status
        {
            get { return _claimRecord.Status; }
        }

        public EClaimSentStatus SentStatus
        {
            get { return _claimRecord.SentStatus; }
        }

        /// <summary>
        /// sent date
        /// </summary>
        public DateTime DateSent
        {
            get { return _claimRecord.DateSent; }
        }

        public DateTime DateCreated
        {
            get { return _claimRecord.DateOfClaim; }
        }

        public DateTime DateReceived
        {
            get { return _claimRecord.DateReceived; }
        }

        /// <summary>
        /// Lastname First middle (first maiden)
        /// </summary>
        public string SubscriberNameLFM
        {
            // Goes through the lazy Subscriber getter, which may read the database on first use.
            get { return (Subscriber.Name_LFM); }
        }

        public string SubscriberID
        {
            get { return (_claimRecord.IdNum); }
        }

        /// <summary>
        /// Lastname First middle (first maiden)
        /// </summary>
        public string PatientNameLFM
        {
            get { return (Patient.Name_LFM); }
        }

        public DateTime PatientBirthday
        {
            get { return (Patient.BirthDate); }
        }

        #endregion

        #region Subscriber

        public Patient Subscriber
        {
            get
            {
                // Loaded on first access without a connection. When InsPartyId equals PatientId
                // the subscriber is the Patient object itself, so changes made through one show in
                // the other.
                if (_subscriber == null)
                {
                    // if = patient id then subscriber is the patient
                    if (_claimRecord.InsPartyId != _claimRecord.PatientId)
                        _subscriber = new Patient(_claimRecord.InsPartyId);
                    else
                        _subscriber = Patient;
                }
                return _subscriber;
            }
        }

        /// <summary>
        /// Connection-aware counterpart of the Subscriber getter, used by Load; a separate insured
        /// party is read with Patient.Load on the given connection.
        /// </summary>
        private Patient LoadSubscriber(IConnection connection)
        {
            // if = patient id then subscriber is the patient
            if (_claimRecord.InsPartyId != _claimRecord.PatientId)
            {
                var subscriber = new Patient();
                subscriber.Load(_claimRecord.InsPartyId, connection);
                return subscriber;
            }
            return Patient;
        }

        #endregion

        #region Patient

        public IClaimPatient ClaimSubscriber
        {
            get { return Subscriber; }
        }

        public int PatientId
        {
            get { return _claimRecord.PatientId; }
        }

        public Patient Patient
        {
            // Created on first access from PatientId with no connection and then cached; Refresh
            // resets it to null so it is rebuilt against the new record.
            get { return _patient ?? (_patient = new Patient(_claimRecord.PatientId)); }
        }

        /// <summary>
        /// is never null
        /// </summary>
        public IClaimPatient ClaimPatient
        {
            get { return Patient; }
        }

        public int GuarId
        {
            get { return _claimRecord.GuarId; }
        }


        #endregion

        #region Insurance

        public IInsuranceCarrier Insurance
        {
            get
            {
                // The carrier type follows InsType: Dental and Denta2 get a DentalCarrier, every
                // other type a MedicalCarrier. The result is cached until Refresh.
                if (_insuranceCarrier == null)
                {
                    if (InsType == EClaimInsType.Dental || InsType == EClaimInsType.Denta2)
                        _insuranceCarrier = new DentalCarrier(_claimRecord.InsID);
                    else
                        _insuranceCarrier = new MedicalCarrier(_claimRecord.InsID);
                }
                return _insuranceCarrier;
            }
        }

        /// <summary>
        /// Makes the same dental/medical choice as the Insurance getter, but builds the carrier
        /// record from _claimRecord.InsID on the given connection.
        /// </summary>
        private IInsuranceCarrier LoadInsurance(int claimRecordInsId, IConnection connection)
        {
            if (InsType == EClaimInsType.Dental || InsType == EClaimInsType.Denta2)
                return new DentalCarrier(new InsCarrierRec(_claimRecord.InsID, connection));
            return new MedicalCarrier(new InsCarrierRec(_claimRecord.InsID, connection));
        }

        public int InsID
        {
            get { return _claimRecord.InsID; }
        }

        public int SecInsID
        {
            get { return _claimRecord.SecInsID; }
        }

        #endregion

        #region Money

        public decimal TotalBilled
        {
            get { return _claimRecord.TotalBilled; }
        }

        public decimal TotalReceived
        {
            get { return _claimRecord.TotalReceived; }
        }

        public decimal TotalEstimate
        {
            get { return _claimRecord.TotalEstimate; }
        }

        /// <summary>
        /// Gets/sets total paid amount. Only applicable for insurance claims
        /// </summary>
        public decimal TotalPaid
        {
            // Shares its backing value with TotalReceived, so setting TotalPaid changes what
            // TotalReceived returns. Like the other setters it only edits the in-memory record
            // until DbUpdate writes it.
            get { return _claimRecord.TotalReceived; }
            set
            {
                _claimRecord.TotalReceived = value;
            }
        }

        /// <summary>
        /// Gets/sets total payment adjustments. Only applicable for insurance claims
        /// </summary>
        public decimal TotalPayAdjustment
        {
            get { return _claimRecord.TotalPayAdjusted; }
            set
            {
                _claimRecord.TotalPayAdjusted = value;
            }
        }

        /// <summary>
        /// Gets/sets total charge adjustments. Only applicable for insurance claims
        /// </summary>
        public decimal TotalChgAdjustment
        {
            get { return _claimRecord.TotalChgAdjusted; }
            set
            {
                _claimRecord.TotalChgAdjusted = value;
            }
        }

        #endregion

        /// <summary>
        /// gets/sets claim note
        /// </summary>
        public string Note
        {
            get { return _claimRecord.StatusNote; }
            // Edits StatusNote in memory; it is saved with the claim record by DbUpdate.
            set { _claimRecord.StatusNote = value; }
        }

        public bool PartiallyPaid
        {
            get { return _claimRecord.PartiallyPaid; }
        }

        public string ClaimBillingProvider
        {
            get { return _claimRecord.ProviderId; }
        }

        public string ClaimRenderingProvider
        {
            get { return _claimRecord.RenderingProviderId; }
        }

        public string ClaimPayToProvider
        {
            get { return _claimRecord.PayToProviderId; }
        }

        public int SecInsId
        {
            get { return _claimRecord.SecInsID; }
        }

        public int SecInsuredId
        {
            get { return _claimRecord.SecInsuredId; }
        }

        public int SecInsPartyId
        {
            get { return _claimRecord.SecInsPartyId; }
        }

        public short RelationToSubscriber
        {
            get { return _claimRecord.RelationToSubscriber; }
        }

        public DateTime ReSentDate
        {
            get { return _claimRecord.ReSentDate; }
        }

        public DateTime VoidedDate
        {
            get { return _claimRecord.VoidedDate; }
        }

        #region Diagnostic Codes

        public string DentalDiagnosticCodes1
        {
            get { return _claimRecord.DentalDiagnosticCodes1; }
        }

        public string DentalDiagnosticCodes2
        {
            get { return _claimRecord.DentalDiagnosticCodes2; }
        }

        public string DentalDiagnosticCodes3
        {
            get { return _claimRecord.DentalDiagnosticCodes3; }
        }

        public string DentalDiagnosticCodes4
        {
            get { return _claimRecord.DentalDiagnosticCodes4; }
        }

        public string MedicalDiagnosticCodes1
        {
            get { return _claimRecord.MedicalDiagnosticCodes1; }
        }

        public string MedicalDiagnosticCodes2
        {
            get { return _claimRecord.MedicalDiagnosticCodes2; }
        }

        public string MedicalDiagnosticCodes3
        {
            get { return _claimRecord.MedicalDiagnosticCodes3; }
        }

        public string MedicalDiagnosticCodes4
        {
            get { return _claimRecord.MedicalDiagnosticCodes4; }
        }

        public byte DiagnoticCodesType
        {
            get { return _claimRecord.DiagnoticCodesType; }
        }

        #endregion

        public bool IsDental
        {
            // Uses the same Dental/Denta2 test that picks the carrier type.
            get { return ( InsType == EClaimInsType.Dental || InsType == EClaimInsType.Denta2 ); }
        }

        public int ClaimInfoId
        {
            get { return _claimRecord.ClaimInfoId; }
        }

        public byte ClaimProviderSignatureOnFile
        {
            // Looks up the billing provider's user in the shared RallatoSysCache user list and
            // returns that user's ClaimSign value.
            get { return RallatoSysCache.Users.FindById(_claimRecord.ProviderId).ClaimSign; }
        }

        public void Refresh()
        {
            // Passes a null connection.
            Refresh(null);
        }

        /// <summary>
        /// Reads into a separate record first, so a failed load leaves the current record and
        /// caches untouched.
        /// </summary>
        public void Refresh(Rallato.Persist.Core.Connection con)
        {
            // loads a new copy of the claim record from the db. does
            // not load all other supporting objects until they
            // are requested externally.
            // should be conducted after a transaction is completed
            var cl = new ClaimRecord();
            if( !cl.Load( _claimRecord.ClaimId, con ) )
            {
                // Failure is reported only on the console; callers such as Reload get no sign of
                // it.
                System.Console.WriteLine("error refreshing claim record, original data retained");
            }
            else
            {
                _claimRecord = cl;          // sets basic claim reference
                _claimInfoRecord = null;    // specifically clears claim info rec reference (ICD) so it will be reloaded at next get
                // The old list is emptied before the reference is dropped, so any caller still
                // holding the list returned by Procedures sees it cleared.
                if (_procedures != null)
                    _procedures.Clear();
                _procedures = null;
                _patient = null;
                _subscriber = null;
                _insuranceCarrier = null;
            }
        }

        /// <summary>
        /// Decides which claim id the procedure lines are filed under. For Dental and Medical
        /// claims it is this claim's own id, unless PrOtherInsId is set and the other insurance was
        /// created first; then the procedures belong to that other claim. For example, a Dental
        /// claim with InsCreatedFirst Medical and PrOtherInsId 42 loads the procedures of claim 42.
        /// </summary>
        private int GetProcedureClaimID()
        {
            int id = 0;

            if (InsType == EClaimInsType.Dental || InsType == EClaimInsType.Medical)
            {
                // if this is a dental claim and medical was created first
                // or this is a medical claim and dental was created first
                // then the id is the other insurance claim id
                if (_claimRecord.PrOtherInsId != 0 &&
                    ((InsType == EClaimInsType.Dental && _claimRecord.InsCreatedFirst == EClaimInsCreatedFirst.Medical) ||
                     (InsType == EClaimInsType.Medical && _claimRecord.InsCreatedFirst == EClaimInsCreatedFirst.Dental)))
                    id = _claimRecord.PrOtherInsId;
                else
                    id = _claimRecord.ClaimId;
            }
            else
            {
                // Same rule for Denta2, Medical2 and every other type, except that the fallback is
                // PrimClaimId, so these read the procedures filed under the primary claim.
                if (_claimRecord.PrOtherInsId != 0 &&
                    ((InsType == EClaimInsType.Denta2 && _claimRecord.InsCreatedFirst == EClaimInsCreatedFirst.Medical) ||
                     (InsType == EClaimInsType.Medical2 && _claimRecord.InsCreatedFirst == EClaimInsCreatedFirst.Dental)))
                    id = _claimRecord.PrOtherInsId;
                else
                    id = _claimRecord.PrimClaimId;
            }
            return id;
        }

        /// <summary>
        /// Loaded once with a null connection and then cached; CombineTaxProcedures edits this same
        /// list in place.
        /// </summary>
        public List<ProcedureContainer> Procedures
        {
            get
            {
                if (_procedures == null)
                    _procedures = LoadProcedures(null);
                return _procedures;
            }
        }

        /// <summary>
        /// Explicit interface implementation that exposes the same cached list as
        /// IClaimProcedureContainer items.
        /// </summary>
        IEnumerable<IClaimProcedureContainer> IClaim.ClaimProcedures

        {
            get { return Procedures; }
        }

        /// <summary>
        /// Builds a fresh list on each call and leaves _procedures alone; Load and the Procedures
        /// getter are what store the result.
        /// </summary>
        public List<ProcedureContainer> LoadProcedures(IConnection connection)
        {
            var procedures = new List<ProcedureContainer>();
            int claimId = GetProcedureClaimID();

            //all these procedures are considered one claim
            List<ProcedureRecord> dentixProcedures = null;
            // Regular claims look procedures up by claim id; any other claim type is looked up by
            // pre-authorization id.
            if( ClaimType == EClaimType.Claim )
                dentixProcedures = ProcedureRecord.LoadAllByClaimId(connection, claimId);
            else
                dentixProcedures = ProcedureRecord.LoadAllByPreAuthId(connection, claimId);

            foreach (var proc in dentixProcedures)
            {
                // in progress checks done in dentalclaim and medicalclaim adjustments.
                if (proc.ChartStatus == EChartStatus.EsNormal || proc.ChartStatus == EChartStatus.EsPreexisting || proc.ChartStatus == EChartStatus.Euns || proc.ChartStatus ==  EChartStatus.EsAccepted)
                    procedures.Add(new ProcedureContainer(proc, InsType));    
            }
            return procedures;
        }

        #region fwclaim dent/med stuff

        /// <summary>
        /// Returns true if the Assignment of Benefits flag is checked under Insurance Identification 
        /// in the Family File. (The patient of the claim gives the provider permission to send a claim 
        /// along with a monetary signature on the claim form). If false, then the provider will mail 
        /// the claim to the insurance office. (Mostly relavent to private practices)
        /// </summary>
        public bool SignatureOnFile_AssignmentOfBenefits
        {
            get { return _claimRecord.SignatureOnFile_AssignmentOfBenefits; }
        }

        /// <summary>
        /// Returns true if the Release of Information flag is checked under Insurance Identification
        /// in the Family File. (The patient of the claim gives the provider permission to sign on 
        /// the form and send any medical information they feel is necessary to the insurance company 
        /// to be copied and to prove medical necessity of procedures)
        /// </summary>
        public bool SignatureOnFile_ReleaseOfInformation
        {
            get { return _claimRecord.SignatureOnFile_ReleaseOfInformation; }
        }
        #endregion

        /// <summary>
        /// Sum payments.
        /// If no date or no check number is provided, return nothing.
        /// </summary>
        /// <returns>Total paid if matches criteria (and the number of payments contributing).
        /// Empty criteria (check, batchdate) fields cause a 0 return.
        /// </returns>
        public decimal GetPaymentSumForBatchFilter(DateTime batchDate, string batchCheck, string bankBranch, out int paymentCount)
        {
            // Set first, so the early return also reports a count of zero.
            paymentCount = 0;

            if (batchDate == DateTime.MinValue || string.IsNullOrWhiteSpace(batchCheck))
            {
                return 0.0M; //can't filter if no date or check #
            }
            // Loads every insurance payment for this claim with no connection, then filters in
            // memory.
            var tmpp = InsPaymentRecord.LoadByClaimId(null, ClaimID);

            // A payment matches only when its calendar date equals batchDate's date, its bank
            // number equals bankBranch and its check number equals batchCheck. For example,
            // payments of 100 and 50 on that date with matching check and branch give paymentCount
            // 2 and a return of 150.
            var selected =   from p in tmpp
                             where p.Date.Date == batchDate.Date &&
                                p.BankNumber() == bankBranch &&
                                p.CheckNumber == batchCheck
                             select p;
            // The query is deferred, so Count and Sum each run it over the loaded payments.
            paymentCount = selected.Count();
            return selected.Sum(p => p.Amount);
        }

        /// <summary>
        /// Finds the first procedure in Procedures with that id and returns its deductible type.
        /// With no such procedure the result is (EDeductibleType)255, the same value
        /// GetProcedureDeductibleType returns when no range matches.
        /// </summary>
        public EDeductibleType GetProceduresDeductibleType(int iProcedureID)
        {
            var result = (EDeductibleType)255;

            foreach (var proc in Procedures)
            {
                if (proc.ProcedureId == iProcedureID)
                {
                    result = GetProcedureDeductibleType(proc);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        ///  Gets the deductible type of the first insurance range
        ///  of the carrier that holds the procedure's code.
        /// </summary>
        public EDeductibleType GetProcedureDeductibleType( ProcedureContainer procedure )
        {
            // Starts at the value returned when no range contains the code or the range has an
            // unmapped deductible type.
            EDeductibleType deductibleType = (EDeductibleType)255;

            foreach (var ins in GetInsRecords())
            {
                // Stops at the first range record whose BegProc to EndProc span holds the
                // procedure's AdaCode, comparing case-insensitively and inclusive at both ends.
                // For example, code d2150 falls in D2000 to D2999. DeductibleType 0, 1 or 2 maps
                // to the three enum members below.
                if (string.Compare(procedure.AdaCode, ins.BegProc, true) >= 0 &&
                    string.Compare(procedure.AdaCode, ins.EndProc, true) <= 0 )
                {
                    switch (ins.DeductibleType)
                    {
                        case 0:
                            deductibleType = EDeductibleType.PrimaryOnly;
                            break;
                        case 1:
                            deductibleType = EDeductibleType.PrimaryAndSecondary;
                            break;
                        case 2:
                            deductibleType = EDeductibleType.CombinementOfPrimaryAndSecondary;
                            break;
                        default:
                            deductibleType = (EDeductibleType)255;
                            break;
                    }
                    break;
                }
            }
            return deductibleType;
        }

        /// <summary>
        /// Reads the range rows for this claim's InsID afresh on every call, with no caching.
        /// </summary>
        private List<InsTab2Record> GetInsRecords()
        {
            var records = new List<InsTab2Record>();
            foreach (InsTab2Record ins in InsTab2Record.LoadInsTab2ByInsTabId(null, InsID))
            {
                records.Add(ins);
            }

            return records;
        }

        public static List<Claim> LoadUnpaidClaimsByInsID(int InsID)
        {
            return LoadUnpaidClaimsByInsID(null, InsID);
        }

        /// <summary>
        /// Wraps each record for that carrier whose status is not Paid; each claim's related
        /// objects load lazily later.
        /// </summary>
        public static List<Claim> LoadUnpaidClaimsByInsID(Connection con, int InsID)
        {
            //claims by ins comp
            List<Claim> claims = new List<Claim>();
            List<ClaimRecord> dentixClaims = ClaimRecord.SelectByInsIdAndNotStatus(con, InsID, EClaimStatus.Paid);

            foreach (ClaimRecord cl in dentixClaims)
                claims.Add(new Claim(cl));

            return claims;
        }

        public static List<Claim> LoadUnpaidClaimsByInsIDArray(List<int> InsIDs)
        {
            return LoadUnpaidClaimsByInsIDArray(null, InsIDs);
        }

        /// <summary>
        /// Concatenates the per-carrier results in the order of InsIDs; a repeated id yields its
        /// claims twice.
        /// </summary>
        public static List<Claim> LoadUnpaidClaimsByInsIDArray(Connection con, List<int> InsIDs)
        {
            //claims by ins comp
            List<Claim> claims = new List<Claim>();
            foreach (int InsID in InsIDs)
                claims.AddRange(LoadUnpaidClaimsByInsID(con, InsID));
            return claims;
        }

        public static List<Claim> LoadPaidClaimsByInsIDAndDate(int InsID, DateTime dateTime)
        {
            return LoadPaidClaimsByInsIDAndDate(null, InsID, dateTime);
        }

        public static List<Claim> LoadPaidClaimsByInsIDAndDate(Connection con, int InsID, DateTime dateTime)
        {
            //claims by ins comp
            List<Claim> claims = new List<Claim>();
            // Only Paid claims for the carrier; how the date narrows them is up to
            // SelectByInsIdAndStatusAndDate.
            List<ClaimRecord> dentixClaims = ClaimRecord.SelectByInsIdAndStatusAndDate(con, InsID, EClaimStatus.Paid, dateTime);

            foreach (ClaimRecord cl in dentixClaims)
                claims.Add(new Claim(cl));

            return claims;
        }

        public static List<Claim> LoadPaidClaimsByInsIDArrayAndDate(List<int> InsIDs, DateTime dateTime)
        {
            return LoadPaidClaimsByInsIDArrayAndDate(null, InsIDs, dateTime);
        }

        public static List<Claim> LoadPaidClaimsByInsIDArrayAndDate(Connection con, List<int> InsIDs, DateTime dateTime)
        {
            //claims by ins comp
            List<Claim> claims = new List<Claim>();
            foreach (int InsID in InsIDs)
                claims.AddRange(LoadPaidClaimsByInsIDAndDate(con, InsID, dateTime));

            return claims;
        }

        /// <summary>
        /// Guarantor-based variant with no connection parameter; it excludes Paid claims.
        /// </summary>
        public static List<Claim> LoadUnpaidClaimsByGuarID(int iGuarID)
        {
            //claims by guarantor
            List<Claim> claims = new List<Claim>();
            List<ClaimRecord> dentixClaims = ClaimRecord.SelectByGuarIdAndNotStatus(iGuarID, EClaimStatus.Paid);

            foreach (ClaimRecord cl in dentixClaims)
            {
                Claim claim = new Claim(cl);
                claims.Add(claim);
            }

            return claims;
        }

        /// <summary>
        /// Guarantor-based variant returning only Paid claims, narrowed by fromDate inside the
        /// record query.
        /// </summary>
        public static List<Claim> LoadPaidClaimsByGuarIDAndDate(int iGuarID, DateTime fromDate)
        {
            //claims by guarantor
            List<Claim> claims = new List<Claim>();
            List<ClaimRecord> dentixClaims = ClaimRecord.SelectByGuarIdAndStatusAndDate(iGuarID, EClaimStatus.Paid, fromDate);

            foreach (ClaimRecord cl in dentixClaims)
            {
                Claim claim = new Claim(cl);
                claims.Add(claim);
            }
            return claims;
        }
        #endregion // Public Methods
        #region Methods

        /// <summary>
        /// True only when a record is present and its claim id is non-zero; Load returns this.
        /// </summary>
        public bool IsValid()
        {
            return (_claimRecord != null && ClaimID != 0);
        }
        #endregion
        #region perio

        /// <summary>
        /// Procedure code ids of the tax adjustment definitions, filled once per Claim instance by
        /// LoadProcCodeIds.
        /// </summary>
        private readonly List<int> taxProcCodeIds = new List<int>();
        private bool taxProcCodeIdsLoaded;//explicit cache status flag 

        public void CombineTaxProcedures()
        {
            bool firstTax = false; // we are tracking the index so when we find the next tax fee we can do the math
            decimal tax = 0;
            int j = Procedures.Count - 1; // the passed over list index of the last tax found
            for (int i = Procedures.Count - 1; i >= 0; i--)
            {
                var currentproc = Procedures[i];
                if (AdjustFeeForTaxDiscounts(currentproc.ProcedureCodeId))
                {
                    Procedures[i].ChangeProcAdaCodeForTaxCodes("00TAX"); // always mark it as 00TAX
                    Procedures[i].Amount += tax; // always add the last tax fee on to the current 
                    tax = Procedures[i].Amount; // save this amount so the next adjustment can add it
                    if (firstTax) // if this is the 2nd or later tax fee then remove the tax fee that we just ran the math on.
                    {
                        Procedures.RemoveAt(j);
                    }
                    j = i; // save the new index for removal later since we are grabbing stuff from the bottom up
                    firstTax = true;
                }
            }
        }

        /// <summary>
        /// True when the procedure code id is one of the tax adjustment ids; the id list is loaded
        /// on first use.
        /// </summary>
        public bool AdjustFeeForTaxDiscounts(int procCodeId)
        {

            LoadProcCodeIds();
            return taxProcCodeIds.Contains(procCodeId);
            
        }        

        public void LoadProcCodeIds()
        {
            // The flag stops a second load even when no definitions exist; the count check also
            // skips loading when ids are already present.
            if (taxProcCodeIdsLoaded || taxProcCodeIds.Count >= 1) return;
            foreach (var tax in TaxDiscountDefinition.LoadAll())
            {
                taxProcCodeIds.Add(tax.ProcedureAdjustmentId);
            }
            taxProcCodeIdsLoaded = true;
        }

        #endregion perio

        #region IDBAware Members

        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        public DBOpResult DbAdd(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        /// <summary>
        /// Validates first and writes nothing if validation fails. An existing claim info record
        /// (non-zero id) is simply updated. A new one is inserted before the claim record is saved,
        /// because the insert yields the ClaimInfId that must be copied into the claim record
        /// first. If the claim record update returns false, the result becomes
        /// GenericOperationFailure even though validation passed.
        /// </summary>
        public DBOpResult DbUpdate( Connection con )
        {
            DBOpResult resulty = Validate(EValidationOperation.UpdateRecord);

            if (resulty.Result == EDBResult.Success || resulty.Result == EDBResult.SuccessWithInfo)
            {
                if (_claimInfoRecord != null && _claimInfoRecord.Dirty)
                {
                    if (_claimInfoRecord.ClaimInfId != 0)
                        _claimInfoRecord.Update(con);
                    else
                    {
                        _claimInfoRecord.Insert(con);
                        _claimRecord.ClaimInfoId = _claimInfoRecord.ClaimInfId;
                    }
                }

                if (_claimRecord.Update(con) == false)
                {
                    resulty.Result = EDBResult.GenericOperationFailure;
                    resulty.AdditionalInfoText = "Validation OK. Update failed.";
                }
            }

            return resulty;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        public DBOpResult DbDelete(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult Reload()
        {
            return Reload(null);
        }

        /// <summary>
        /// Always returns Success; when the record fails to load, Refresh keeps the old data.
        /// </summary>
        public DBOpResult Reload( Connection con )
        {
            Refresh( con );
            return new DBOpResult(EDBResult.Success);
        }

        /// <summary>
        /// Only UpdateRecord is checked, and it passes when the record has a non-zero claim id;
        /// every other operation returns ValidationFailed after a console message.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            var app = new DBOpResult(EDBResult.ValidationFailed);
            switch (eOperation)
            {
                case EValidationOperation.UpdateRecord:
                    if (_claimRecord.ClaimId != 0)
                    {
                        app.Result = EDBResult.Success;
                    }
                    else
                    {
                        app.AdditionalInfoText = "Invalid claim record";
                    }
                    break;
                default:
                    Console.WriteLine("Invalid claim data validation request");
                    break;
            }

            return app;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The a claim's internal record object.
        /// </summary>
        public ClaimRecord ClaimRec
        {
            // Returns the live record object, so edits made through it are what DbUpdate saves.
            get { return _claimRecord; }
        }

        #endregion
    }
}
