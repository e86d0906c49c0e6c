/*
 * Wraps one treatment-case database record and its parent TreatmentCases collection, exposing the
 * record's fields as properties and coordinating status changes, ordering, procedure membership
 * and persistence. Procedures are not held by the case: each time they are needed they are
 * gathered from the patient's treatment-plan and completed progress items by matching TxCaseId,
 * then sorted by visit. Most changing operations run between SuspendEvents and ResumeEvents on the
 * parent. DbAdd, DbUpdate and DbDelete each run Validate first and raise OnInfoChanged on the
 * parent after a successful write. Case order comes from a short Position spaced by
 * PLACEMENTSPACER and compared in CompareTo, while status history, presenter items and consents
 * are loaded on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rallato.Common;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.Persist.Errors;
using Rallato.POAssist.Progress.TxCases.Sorters;
using InsEstimator;
using Rallato.Shared.Legacy;
using Rallato.Common.Referral;
using Rallato.PORep.Misc;
using Rallato.PORep.TreatmentPlan;
using Rallato.XMLEngine;
using Rallato.Common.Progress;
using Rallato.PORep;
using Rallato.Common.Helpers;

namespace Rallato.POAssist.Progress.TxCases
{
    /// <summary>
    /// Represents a treatment case.
    /// </summary>
    public partial class TxCase : IDisposable, IDBAware, IComparable<TxCase>
    {
        /// <summary>Value for the maximum length of a case description.</summary>
        public const int TXCASE_DESCRIPT_LEN = 50;
        /// <summary>
        /// Gap between positions. A new case starts at this value, and RegenerateCasePositions
        /// renumbers cases 10, 20, 30 and so on, which leaves room for MoveAfter to place a case at
        /// a neighbour's position plus one without renumbering.
        /// </summary>
        private const short PLACEMENTSPACER = 10;

        #region Property-like objects
        /// <summary>
        /// Holds every persisted value. The properties read and write it directly, so a change
        /// stays in memory until DbUpdate writes it.
        /// </summary>
        private TxCaseRecord _record = null;
        /// <summary>
        /// Parent collection. It supplies the patient, the progress items, the alternate case sets
        /// and the event suspension used throughout. Dispose sets it to null, and later member
        /// calls then throw NullReferenceException.
        /// </summary>
        private TreatmentCases _treatmentsPointer = null;
        /// <summary>
        /// Stays null until StatusHistory or MostRecentStatusHistoryRecord builds it.
        /// AddNewHistoryStatusNode appends to it only when it has already been built.
        /// </summary>
        private TxCaseStatusHistoryArray _caseStatusHistory = null;
        /// <summary>
        /// Parsed from the record's presentation XML on first access to TxPresenterItems. Validate
        /// and DbUpdate serialize it back into the record.
        /// </summary>
        private TxPresenterItems _presenterItems = null;
        /// <summary>
        /// Created on first access to ElectronicConsents. RemoveConsentFromCaseList does nothing
        /// while it is still null.
        /// </summary>
        private ElectronicConsentList _electronicConsents = null;
        /// <summary>
        /// Read by DbDelete to decide whether this case's procedures go to the default case instead
        /// of being deleted or detached. DbDelete sets it back to false before deleting the record,
        /// so each setting applies to one delete.
        /// </summary>
        public bool AddProcToDefaultCaseOnDelete { set; get; }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates an instance and initializes the treatement case info from the passed in cases record pointer.
        /// </summary>
        /// <param name="cases">The parent treatment cases class.</param>
        /// <param name="baseRecord">Record for this treatment cases data.</param>
        internal TxCase(TreatmentCases cases, TxCaseRecord baseRecord)
        {
            // Only stores the references. Nothing is loaded or inserted, so a case built on a new
            // record exists in the database only after DbAdd succeeds, as CreateBrandNewCase does.
            _record = baseRecord; _treatmentsPointer = cases;
            AddProcToDefaultCaseOnDelete = false;
        }

        /// <summary>
        /// Release all references to underlying data.
        /// </summary>
        public void Dispose()
        {
            // Only these two references are cleared. The cached history, presenter items and
            // consents stay referenced.
            _record = null;
            _treatmentsPointer = null;
        }
        #endregion

        #region Public Properties

        /// <summary>Exposes contained database record.</summary>
        public TxCaseRecord TxCaseRecord
        {
            get
            {
                return _record;
            }
        }

        /// <summary>The case id for this treatment plan.</summary>
        public int CaseId
        {
            get
            {
                return _record.TxCaseId;
            }
        }

        /// <summary>The patient id that this treatment plan belongs to.</summary>
        public int PatientId
        {
            get
            {
                return _record.PatientId;
            }
        }

        /// <summary>The current priority of the treatment case.</summary>
        public ECasePriority Priority
        {
            get
            {
                return _record.Priority;
            }
            set
            {
                _record.Priority = value;
            }
        }

        /// <summary>The current status of the treatment case.</summary>
        public ECaseStatus Status
        {
            // Has no setter. Status changes go through ChangeCaseStatus or
            // AddNewHistoryStatusNode, which write the record's Status directly before saving it.
            get
            {
                return _record.Status;
            }
        }

        /// <summary>The string value of status of the treatment case.</summary>
        public string StatusString
        {
            get
            {
                return _record.Status.StringValue();
            }
        }

        /// <summary>A description of the treatment case.</summary>
        public string Description
        {
            get
            {
                return _record.Description;
            }
            set
            {
                _record.Description = value;
            }
        }

        /// <summary>The date the case was first created.</summary>
        public DateTime CreateDate
        {
            get
            {
                return _record.CreateDate;
            }
        }

        /// <summary>The new Finance Description Id </summary>
        public byte FinanceDescId
        {
            get
            {
                return _record.FinanceDescId;
            }
            set
            {
                _record.FinanceDescId = value;
            }
        }

        /// <summary>The expiration date for possible financing.</summary>
        public DateTime FinanceExpirationDate
        {
            get
            {
                return _record.FinanceExpDate;
            }
            set
            {
                _record.FinanceExpDate = value;
            }
        }

        /// <summary>The position of the case used to allow user defined ordering of cases on the screen.</summary>
        public short Position
        {
            get
            {
                return _record.Position;
            }
            set
            {
                _record.Position = value;
            }
        }

        /// <summary>Any relevant notes to this case.</summary>
        public string Note
        {
            get
            {
                return _record.Note;
            }
            set
            {
                _record.Note = value;
            }
        }

        /// <summary>Indicates if this case is the default.</summary>
        public bool IsDefaultCase
        {
            get
            {
                return _record.IsDefault;
            }
        }

        /// <summary>
        /// Changes only the in-memory record. The flag reaches the database only when DbUpdate is
        /// called on this case later.
        /// </summary>
        internal void SetDefaultFlag(bool flag)
        {
            _record.IsDefault = flag;
        }

        #region Internal Properties and Methods

        internal Patient Patient
        {
            get
            {
                // Reached through the parent's progress object, so it fails after Dispose has
                // cleared the parent reference.
                return _treatmentsPointer.Progress.Patient;
            }
        }

        #endregion

        #region Local Helper Properties and Methods

        /// <summary>String to assist the presentation of current status and history date.</summary>
        public string MostRecentHistoryStatusString
        {
            get
            {
                // Reads the history entry at index 0, which loads the history on the first call.
                // When no history exists it falls back to the current status and the creation
                // date, giving for example "Created: " followed by the short date in the current
                // culture.
                string value;
                if (MostRecentStatusHistoryRecord != null)
                    value = MostRecentStatusHistoryRecord.StatusString + ": " + MostRecentStatusHistoryRecord.ModifiedDate.ToShortDateString();
                else
                    value = StatusString + ": " + CreateDate.ToShortDateString();

                return value;
            }
        }

        /// <summary> Indicates if this case may be marked as default.</summary>
        public bool CanBeDefault
        {
            get
            {
                // cases with a final or accepted status may not be set as the default
                if (Status == ECaseStatus.Completed ||
                    Status == ECaseStatus.Obsolete ||
                    Status == ECaseStatus.Accepted ||
                    Status == ECaseStatus.Rejected)
                    return false;
                // if this case is part of an alternative, it may only be the default if it's recommended
                // we are explicitly not checking whether or not the status is Possible
                // this is to avoid the case where a possible alternative case was set as the default
                // right before the status was changed to proposed
                // if the status is not excluded, but the case is not part of an alternate set,
                // then we know it can be the default case
                if (AlternateCaseSet != null && !IsRecommended)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Calculates date for the specified future date offset.
        /// </summary>
        /// <param name="curDate">The date to calc from.</param>
        /// <param name="futureDate">Returns the calculated date.</param>
        /// <param name="offset">The offset length.</param>
        /// <param name="patient">The parent patient.</param>
        /// <returns>Success indicator.</returns>
        public static bool GetFutureDate(DateTime curDate, out DateTime futureDate, EFutureDateRange offset, Patient patient)
        {
            // Every listed range sets success to true. An unlisted range returns false with
            // futureDate left equal to curDate.
            bool success = true;
            futureDate = curDate;

            switch (offset)
            {
                case EFutureDateRange.Next_Year:
                    // AddYears and AddMonths clamp the day to the target month's length. For
                    // example, the 31st plus one month into a 30-day month gives the 30th.
                    futureDate = curDate.AddYears(1);
                    break;
                case EFutureDateRange.End_Next_Quarter:
                    // Gives curDate plus three calendar months, keeping the day of month where it
                    // exists.
                    futureDate = curDate.AddMonths(3);
                    break;
                case EFutureDateRange.End_Next_Month:
                    futureDate = curDate.AddMonths(1);
                    break;
                case EFutureDateRange.Jan_1_Next_Year:
                    int adjustedYear = curDate.Year + 1;
                    // Parsed with the current culture. Because both day and month are 1, day-first
                    // and month-first cultures read the same date.
                    futureDate = DateTime.Parse("1/1/" + adjustedYear);
                    break;
                case EFutureDateRange.End_Next_Fiscal_Year:
                    // The fiscal month must be 1 to 12, or the DateTime constructor throws
                    // ArgumentOutOfRangeException.
                    short fiscalMonth = RallatoSysCache.Practice.FiscalMonth;
                    // A fiscal month later in the year than curDate's month gives the first of
                    // that month this year. The same month or an earlier one rolls to next year.
                    // For example, curDate in month 7 with fiscal month 7 gives the first of month
                    // 7 next year.
                    if (fiscalMonth > curDate.Month)
                    {
                        futureDate = new DateTime(curDate.Year, fiscalMonth, 1);
                    }
                    else
                    {
                        adjustedYear = curDate.Year + 1;
                        futureDate = new DateTime(adjustedYear, fiscalMonth, 1);
                    }
                    break;
                case EFutureDateRange.Next_Month:
                    futureDate = curDate.AddMonths(1);

                    // Resets to the first of the month after curDate. Any day in month 12 becomes
                    // the first of month 1 of the next year, because AddMonths rolls the year.
                    futureDate = new DateTime(futureDate.Year, futureDate.Month, 1);
                    break;
                case EFutureDateRange.Renewal:
                    // Only this branch uses patient, so callers may pass null for the other
                    // ranges. The renewal month is used only when a primary dental insurance
                    // exists and reports IsValid.
                    if (patient.PrimaryDentalInsurance != null && patient.PrimaryDentalInsurance.IsValid)
                    {
                        short renewalMonth = patient.PrimaryDentalInsurance.RenewMonth;
                        
                        if (renewalMonth == 0)  //renewal unknown, but coverage is active, so base on anniversary of today
                        {
                            futureDate = curDate.AddYears(1);                            
                        }
                        else if (renewalMonth > curDate.Month)
                        {
                            futureDate = new DateTime(curDate.Year, renewalMonth, 1);
                        }
                        else
                        {
                            adjustedYear = curDate.Year + 1;
                            futureDate = new DateTime(adjustedYear, renewalMonth, 1);
                        }
                    }
                    else
                        futureDate = curDate.AddYears(1); // for custom, take one year from the created date. 
                    break;

                default:
                    success = false;
                    break;

            }

            return success; 
        }
        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Removes from the cached list only. Parent listeners are notified with
        /// ExistingItemRemoved only when Remove reports success, and nothing happens if the consent
        /// list was never loaded.
        /// </summary>
        internal void RemoveConsentFromCaseList(ElectronicTxConsent consent)
        {
            if (_electronicConsents != null &&_electronicConsents.Contains(consent))
            {
                if (_electronicConsents.Remove(consent))
                {
                    _treatmentsPointer.OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                                                      EPOAEventSpecifics.ExistingItemRemoved));
                }
                
            }
        }

        /// <summary>The parent treatment cases.</summary>
        public TreatmentCases TreamentCases
        {
            get
            {
                return _treatmentsPointer;
            }
        }

        /// <summary>The electronic consents attached to this case.</summary>
        public ElectronicConsentList ElectronicConsents
        {
            get
            {
                // Created with this case as its owner on first access, then reused for the life of
                // the object.
                if (_electronicConsents == null)
                {
                    _electronicConsents = new ElectronicConsentList(this);
                }
                return _electronicConsents;
            }
        }

        /// <summary>The presentation items of this case.</summary>
        public TxPresenterItems TxPresenterItems
        {
            get
            {
                // Parsed once from the stored XML. If there is no XML, or parsing yields null, an
                // empty collection is used instead, so this property never returns null. Later
                // edits to the returned object stay cached until DbUpdate serializes them.
                if (_presenterItems == null)
                {
                    if (_record.PresentationItemsXML != null)
                    {
                        _presenterItems = TxPresenterItems.GenernateFromXML(_record.PresentationItemsXML);
                    }
                    if (_presenterItems == null)
                    {
                        _presenterItems = new TxPresenterItems();
                    }
                }
                return _presenterItems;
            }
        }

        /// <summary>
        /// Reading this property forces TxPresenterItems to be created. On any serialization error
        /// the message is written to the console and an empty string is returned, and DbUpdate
        /// stores that string in the record.
        /// </summary>
        private string TxPresenterItemsXML
        {
            get
            {
                string xml = string.Empty;
                try
                {
                    XLMGenerator generator = new XLMGenerator();
                    xml = generator.ToXML(TxPresenterItems);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error generating presentation Items xml :" + ex.Message);
                }
                return xml;
            }
        }

        /// <summary>
        /// Refers all procedures of this case that are not completed.
        /// </summary>
        /// <param name="referralType">The type of referral.</param>
        /// <param name="referralId">The referral id.</param>
        /// <returns>Success indicator.</returns>
        public bool ReferCaseProcedures(EProviderReferralType referralType, int referralId)
        {
            // Walks the unfiltered procedure list. Only procedures that are not Completed are
            // changed: each gets the referral type and id, has its amount zeroed and is saved on
            // its own. A failed save sets success to false but the loop goes on with the remaining
            // procedures.
            bool success = true;
            _treatmentsPointer.SuspendEvents();
            try
            {
                foreach (ProcedureContainer procedure in AllProcedures)
                {
                    if (procedure.ChartStatus != EChartStatus.Completed)
                    {
                        procedure.ReferralType = referralType;
                        procedure.ReferralId = referralId;
                        procedure.Amount = decimal.Zero;
                        DBOpResult result = procedure.DbUpdate(_treatmentsPointer.Progress.Patient);
                        if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                        {
                            success = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error setting case referrals: " + ex.Message);
                success = false;
            }
            // Runs after the loop whether or not any update failed or an exception was caught, so
            // the referral acts are launched for every call that gets this far.
            ReferralFuncs.LaunchCreateReferralActs(PatientId, 2, referralId, LegacyFuncs.ConvertToRallatoDate(DateTime.Now));
            _treatmentsPointer.ResumeEvents();
            return success;
        }

        /// <summary>
        /// Builds a record with default values and inserts it through DbAdd, which also checks that
        /// the description is unique and registers the case with the parent. It then writes a
        /// Created history entry and moves the case before insertBefore. It returns null when the
        /// add is not exactly Success or when any step throws.
        /// </summary>
        internal static TxCase CreateBrandNewCase(TreatmentCases treatment, string description, DateTime financeExpDate, TxTemplateNameRecord noteRecord, string comment, TxCase insertBefore)
        {
            TxCase newCase = new TxCase(treatment, new TxCaseRecord());
            treatment.SuspendEvents();
            try
            {
                newCase._record.PatientId = treatment.Progress.Patient.PatientId;
                newCase._record.Priority = ECasePriority.None;
                newCase._record.Description = description;
                // The server time taken here is also used as the time of the first history entry
                // below.
                newCase._record.CreateDate = ServerTime.Now;
                newCase._record.FinanceDescId = 0;
                newCase._record.FinanceExpDate = financeExpDate;
                // A temporary value. MoveBefore below replaces it with a position relative to the
                // other cases.
                newCase._record.Position = PLACEMENTSPACER;
                newCase._record.IsDefault = false;
                newCase._record.Status = ECaseStatus.Created;
                // An explicit template wins. Otherwise the practice option DEFCASENOTEID is used,
                // and a value of 0 means the case gets no note.
                if (noteRecord != null)
                {
                    NotesTxTemplateRecord noteTemplate = new NotesTxTemplateRecord((int)noteRecord.NoteTemplateId);
                    newCase._record.Note = noteTemplate.Text;
                }
                else
                {
                    int defaultNoteId = OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASENOTEID", 0);
                    if (defaultNoteId != 0)
                    {
                        NotesTxTemplateRecord noteTemplate = new NotesTxTemplateRecord(defaultNoteId);
                        newCase._record.Note = noteTemplate.Text;
                    }
                }
                // Only plain Success continues. Validation failure, such as a description already
                // in use, returns null with events resumed.
                if (newCase.DbAdd().Result != EDBResult.Success)
                {
                    treatment.ResumeEvents();
                    return null;
                }
                newCase.AddNewHistoryStatusNode(comment, newCase.CreateDate, ECaseStatus.Created);
                // A null insertBefore makes MoveBefore put the new case at the front of the order.
                newCase.MoveBefore(insertBefore);
            }
            catch (Exception ex)
            {
                newCase = null;
                Console.WriteLine("Error unable to create the new treatementcase: " + ex.Message);
            }
            treatment.ResumeEvents();
            return newCase;
        }

        /// <summary>Indicates if this case is the recommended case of its alternate set, or has no alternates.</summary>
        public bool IsRecommended
        {
            get
            {
                AlternateCaseSet alternateSet = AlternateCaseSet;
                // The && binds before the ||. The result is true when there is no set, or when the
                // set has a recommended case with this case's id. In a set with no recommended
                // case, no member counts as recommended.
                if (alternateSet == null || alternateSet.RecomendedCase != null && alternateSet.RecomendedCase.CaseId == CaseId)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns an empty array when this case has no alternate set. Otherwise it returns every
        /// case listed in the set whose status equals estatus, including this case if the set lists
        /// it and it matches.
        /// </summary>
        public TxCase[] FindAlternateCaseWithStatusOf(ECaseStatus estatus)
        {
            TxCaseArray matches = new TxCaseArray();
            AlternateCaseSet alternateSet = _treatmentsPointer.FindAlternativeCaseSet(this);
            if (alternateSet != null)
            {
                foreach (TxCase alternate in alternateSet.Cases)
                {
                    if (alternate.Status == estatus)
                    {
                        matches.Add(alternate);
                    }
                }
            }
            return matches.ToArray();
        }

        /// <summary>
        /// The checks run in order and the first match decides. A case that is already Completed
        /// can never change. A case whose alternate is Completed is blocked. Moving to Accepted is
        /// blocked when an alternate is already Accepted.
        /// </summary>
        public bool IsStatusChangeLegal(ECaseStatus estatus, out string reason)
        {
            bool legal = true;
            reason = string.Empty;
            if (Status == ECaseStatus.Completed)
            {
                legal = false;
                reason = "The selected Case has been set to 'Completed' and cannot be changed.";
            }
            else if (FindAlternateCaseWithStatusOf(ECaseStatus.Completed).Length != 0)
            {
                legal = false;
                reason = "The selected Case is an alternate to a Case that has already been set to 'Completed'.\nIn order to update the status of the selected Case, it must first be unlinked from the completed Case.";
            }
            else if (estatus == ECaseStatus.Accepted && FindAlternateCaseWithStatusOf(ECaseStatus.Accepted).Length != 0)
            {
                legal = false;
                reason = "The selected Case is an alternate to a Case that has already been set to 'Completed'.\nIn order to update the status of the selected Case, it must first be unlinked from the completed Case.";
            }
            return legal;
        }

        /// <summary>
        /// Order of work: legality check, rejection of the alternates, promotion to recommended,
        /// procedure chart status updates, then the case record and its history. A failure in the
        /// procedure update throws before the case status is written.
        /// </summary>
        public DBOpResult ChangeCaseStatus(ECaseStatus estatus, string comment, DateTime date)
        {
            DBOpResult result = new DBOpResult(EDBResult.GenericOperationFailure);
            // A request for the current status still marks the record dirty, so the later DbUpdate
            // writes it and a new history entry is recorded instead of being skipped as unchanged.
            if (estatus == Status)
            {
                _record.Dirty = true;
            }
            _treatmentsPointer.SuspendEvents();
            try
            {
                ECaseStatus oldStatus = Status;
                string reason;
                // An illegal change writes nothing and returns GenericOperationFailure with the
                // explanation in AdditionalInfoText.
                if (IsStatusChangeLegal(estatus, out reason))
                {
                    string rejectedCases = string.Empty;
                    // Accepting or completing a linked case rejects every other case in its set
                    // through a recursive call, and the results of those calls are ignored. Their
                    // descriptions are collected as a list such as 'A', 'B' for the history
                    // comment.
                    if (AlternateCaseSet != null && (estatus == ECaseStatus.Accepted || estatus == ECaseStatus.Completed))
                    {
                        foreach (TxCase alternate in AlternateCaseSet.Cases)
                        {
                            if (alternate != this)
                            {
                                string rejectComment = "Case Rejected as a result of " + estatus.ToString() + " linked Case '" + Description + "'. ";
                                if (AlternateCaseSet.RecomendedCase == alternate)
                                {
                                    rejectComment += "This Case was originally marked as recommended.";
                                }
                                alternate.ChangeCaseStatus(ECaseStatus.Rejected, rejectComment, date);
                                if (rejectedCases.Length > 0)
                                {
                                    rejectedCases += ", ";
                                }
                                rejectedCases = rejectedCases + "'" + alternate.Description + "'";
                            }
                        }
                    }

                    bool madeRecommended = false;
                    // The chosen case becomes the set's recommended case. The flag later adds a
                    // note to the comment that it was not recommended before.
                    if (AlternateCaseSet != null && AlternateCaseSet.RecomendedCase != this &&
                        (estatus == ECaseStatus.Completed || estatus == ECaseStatus.Accepted))
                    {
                        AlternateCaseSet.SetRecomended(this);
                        madeRecommended = true;
                    }

                    EChartStatus chartStatus;
                    // When a chart status follows from this transition, every treatment-planned
                    // procedure is moved to it. Any GenericOperationFailure among the results
                    // throws, and the catch below turns that into a failed result.
                    if (GetChartStatusFromTargetCaseStatus(estatus, oldStatus, out chartStatus))
                    {
                        if (UpdateChartStatusForTxProcedures(chartStatus).Any(r => r.Result == EDBResult.GenericOperationFailure))
                        {
                            throw new Rallato.Common.Data.DatabaseException("Not all procedures could be updated to the target status");
                        }
                    }

                    _record.Status = estatus;
                    result = DbUpdate();
                    if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                    {
                        // Completing a case that was never Accepted first records an Accepted
                        // entry, so the history shows both steps.
                        if (oldStatus != ECaseStatus.Accepted && estatus == ECaseStatus.Completed)
                        {
                            AddNewHistoryStatusNode("Case Accepted as a result of marking it as Completed.", date, ECaseStatus.Accepted);
                        }
                        if (madeRecommended)
                        {
                            comment += "This Case was not originally recommended. ";
                        }
                        if (estatus == ECaseStatus.Accepted)
                        {
                            if (rejectedCases.Length > 0)
                            {
                                comment = comment + "Case Accepted, with the following linked Case(s) marked as 'Rejected':" + rejectedCases + ". ";
                            }
                            else
                            {
                                comment += "Case Accepted";
                            }
                        }
                        // Keeps the stored comment at 150 characters or fewer. A 200-character
                        // comment becomes its first 147 characters plus "...".
                        string historyComment = Truncate(comment, 150);
                        // This call also sets the status again and saves the record a second time.
                        AddNewHistoryStatusNode(historyComment, date, estatus);
                    }
                }
                else
                {
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = reason;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error unable to complete change of cases status:" + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            _treatmentsPointer.ResumeEvents();
            return result;
        }

        /// <summary>
        /// A longer source becomes its first length minus 3 characters followed by "...". The
        /// length must be at least 3 whenever truncation happens, or Substring throws
        /// ArgumentOutOfRangeException, and a null source throws.
        /// </summary>
        public static string Truncate(string source, int length)
        {
            if (source.Length > length)
            {
                source = source.Substring(0, length - 3);
                source += "...";
            }
            return source;
        }

        /// <summary>
        /// Returns GenericOperationFailure without touching the record when the factory returns
        /// null. Otherwise the entry is added to the cached history, if that is loaded, and
        /// resorted, and the record's status is set to the entry's status and saved.
        /// </summary>
        private DBOpResult AddNewHistoryStatusNode(string comment, DateTime time, ECaseStatus status)
        {
            DBOpResult result = new DBOpResult(EDBResult.GenericOperationFailure);
            TxCaseStatusHistory history = TxCaseStatusHistory.CreateNewStatusHistoryRecord(CaseId, time, status, comment);
            if (history != null)
            {
                if (_caseStatusHistory != null)
                {
                    _caseStatusHistory.Add(history);
                    _caseStatusHistory.Resort();
                }
                _record.Status = status;
                result = DbUpdate();
            }
            return result;
        }

        public TxCaseStatusHistory[] StatusHistory
        {
            get
            {
                // Built on first access from this case and then reused. Entries added later
                // through AddNewHistoryStatusNode go into this same cached collection.
                if (_caseStatusHistory == null)
                {
                    _caseStatusHistory = new TxCaseStatusHistoryArray(this);
                }
                return _caseStatusHistory.ToArray();
            }
        }

        public TxCaseStatusHistory MostRecentStatusHistoryRecord
        {
            get
            {
                if (_caseStatusHistory == null)
                {
                    _caseStatusHistory = new TxCaseStatusHistoryArray(this);
                }
                // Treats the entry at index 0 as the most recent and returns null when there is no
                // history.
                if (_caseStatusHistory.Count > 0)
                {
                    return _caseStatusHistory[0];
                }
                return null;
            }
        }

        public AlternateCaseSet AlternateCaseSet
        {
            get
            {
                // Looked up from the parent on every read and never cached. Code that reads it
                // several times, such as ChangeCaseStatus after SetRecomended, sees changes made
                // in between.
                return _treatmentsPointer.FindAlternativeCaseSet(this);
            }
        }

        internal string GenerateCaseInfoString()
        {
            // The parent may supply its own formatter. Without one, the consent text built from
            // the filtered procedures is returned.
            if (_treatmentsPointer.CaseInfoOverrideDelegate != null)
            {
                return _treatmentsPointer.CaseInfoOverrideDelegate(this);
            }
            return GenerateDefaultCaseInfoString();
        }

        private string GenerateDefaultCaseInfoString()
        {
            return EConsentCaseInfoString;
        }

        private string EConsentCaseInfoString
        {
            get
            {
                // Builds one line per filtered procedure: "code:description [location]", then the
                // optional fields switched on in the shared options instance, each joined with a
                // semicolon, and the line ends with CRLF.
                ConsentProcedureInfoOptions options = ConsentProcedureInfoOptions.TheInstance;
                string info = string.Empty;
                char[] trimChars = new char[] { ',', ' ' };
                // Currency always uses en-US formatting whatever the machine culture, so a fee of
                // 1234.5 prints as "$1,234.50".
                NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
                foreach (ProcedureContainer procedure in FilteredProcedures)
                {
                    string location;
                    // A procedure with no tooth is shown as "Mouth". Otherwise the tooth is
                    // followed by the surface with trailing commas and spaces removed, so tooth
                    // "3" with surface "MO, " gives "3 MO".
                    if (procedure.ToothString.Length == 0)
                    {
                        location = "Mouth";
                    }
                    else
                    {
                        location = procedure.ToothString + " " + procedure.Surface.TrimEnd(trimChars);
                    }
                    info += string.Format("{0}:{1} [{2}]", procedure.AdaCode, procedure.Description, location);
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.EntryDate))
                    {
                        info = info + "; Entry Date: " + procedure.CreateDate.ToShortDateString();
                    }
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.ProcDate))
                    {
                        info = info + "; Date: " + procedure.Date.ToShortDateString();
                    }
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.Visit))
                    {
                        info = info + ";Visit: " + procedure.TxCaseVistNumber.ToString();
                    }
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.Prov))
                    {
                        info = info + "; Provider: " + procedure.ProviderId;
                    }
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.Fee))
                    {
                        info = info + "; Fee: " + procedure.Amount.ToString("C", numberFormat);
                    }
                    // When the OtherFee option is on, the whole property returns an empty string
                    // as soon as the first procedure reaches this check, discarding any text built
                    // so far.
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.OtherFee))
                    {
                        return string.Empty;
                    }
                    // The insurance estimator is queried only when one of the three estimate
                    // fields is selected.
                    if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.PatPortion) ||
                        options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.PriDentInsEst) ||
                        options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.SecDenInsEst))
                    {
                        ProcedureEstData estData = _treatmentsPointer.Progress.Patient.Estimator.InsuranceEstimator.GetProcedureEstData(procedure.ProcedureId);
                        decimal primaryEstimate = estData.GetInsuranceEstimate(Rallato.Common.Insurance.EInsurancePosition.Primary);
                        decimal secondaryEstimate = estData.GetInsuranceEstimate(Rallato.Common.Insurance.EInsurancePosition.Secondary);
                        decimal patientPortion;
                        // With primary insurance the estimator's patient portion is used.
                        // Otherwise it is the fee minus both estimates, floored at zero, so fee
                        // 100 with estimates 80 and 30 gives -10, which becomes 0.
                        if (_treatmentsPointer.Progress.Patient.Estimator.InsuranceEstimator.HasPrimaryInsurance())
                        {
                            patientPortion = estData.PatPortion;
                        }
                        else
                        {
                            patientPortion = procedure.Amount - primaryEstimate - secondaryEstimate;
                        }
                        if (patientPortion < decimal.Zero)
                        {
                            patientPortion = decimal.Zero;
                        }
                        if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.PatPortion))
                        {
                            info = info + "; Patient Portion: " + patientPortion.ToString("C", numberFormat);
                        }
                        if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.PriDentInsEst))
                        {
                            info = info + "; Primary Insurance Estimate: " + primaryEstimate.ToString("C", numberFormat);
                        }
                        if (options.IsInfoIncluded(ConsentProcedureInfoOptions.EProcInfoOption.SecDenInsEst))
                        {
                            info = info + "; Secondary Insurance Estimate: " + secondaryEstimate.ToString("C", numberFormat);
                        }
                    }
                    info += "\r\n";
                }
                return info;
            }
        }

        public ProcedureContainer CreateProcedureClone(ProcedureContainer cloneMe)
        {
            // The clone joins the patient's progress items as TreatmentPlannedAlternate and is
            // tied to this case's id.
            return cloneMe.CreateTxClone(_treatmentsPointer.Progress.Items, EChartStatus.TreatmentPlannedAlternate, CaseId);
        }

        public DBOpResult ReassignProceduresToCase(IProgressItemContainer[] reassignProcedures)
        {
            // Passes a null connection, the same as the two-argument overload with no connection
            // given.
            return ReassignProceduresToCase(null, reassignProcedures);
        }

        public DBOpResult ReassignProceduresToCase(Connection con, IProgressItemContainer[] reassignProcedures)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            // An empty input returns Success at once, before any event suspension.
            if (reassignProcedures.Length == 0)
            {
                return result;
            }
            _treatmentsPointer.SuspendEvents();
            try
            {
                int failedCount = 0;
                int reassignedCount = 0;
                ProgressItemContainerArray sortedProcedures = new ProgressItemContainerArray();
                // Every element must be a ProcedureContainer. Any other element throws
                // InvalidCastException, which the catch reports as GenericOperationFailure.
                foreach (ProcedureContainer procedure in reassignProcedures)
                {
                    sortedProcedures.Add(procedure);
                }
                sortedProcedures.Sort(new ProcedureVisitComparer());
                // Incoming visits are renumbered to follow this case's visits. Procedures are
                // taken in visit order, and each rise in the original visit number moves to the
                // next new number. For example, with NextVisitNumber 3, incoming visits 1, 1, 2
                // become 3, 3, 4.
                short nextVisit = NextVisitNumber;
                short currentVisit = (sortedProcedures[0] as ProcedureContainer).TxCaseVistNumber;
                foreach (ProcedureContainer procedure in sortedProcedures)
                {
                    // Procedures already in this case are skipped and are not counted as
                    // reassigned.
                    if (procedure.TxCaseId != CaseId)
                    {
                        reassignedCount++;
                        // A procedure with visit 0 keeps visit 0 and does not change the
                        // numbering.
                        if (procedure.TxCaseVistNumber > 0)
                        {
                            if (procedure.TxCaseVistNumber > currentVisit)
                            {
                                nextVisit++;
                                currentVisit = procedure.TxCaseVistNumber;
                            }
                            procedure.TxCaseVistNumber = nextVisit;
                        }
                        procedure.TxCaseId = CaseId;
                        DBOpResult updateResult;
                        // Chart status follows the case's role, and the branches are tested in
                        // order. In a rejected case without a set, planned procedures become
                        // alternates. Without a set, alternates become planned. The recommended
                        // case of a set turns alternates into planned, and a non-recommended case
                        // turns planned into alternates. Any other procedure is saved as it is.
                        if (AlternateCaseSet == null && procedure.ChartStatus == EChartStatus.TreatmentPlanned && Status == ECaseStatus.Rejected)
                        {
                            updateResult = procedure.UpdateChartStatus(con, EChartStatus.TreatmentPlannedAlternate, _treatmentsPointer.Progress.Patient, false);
                        }
                        else if (AlternateCaseSet == null && procedure.ChartStatus == EChartStatus.TreatmentPlannedAlternate)
                        {
                            updateResult = procedure.UpdateChartStatus(con, EChartStatus.TreatmentPlanned, _treatmentsPointer.Progress.Patient, false);
                        }
                        else if (AlternateCaseSet != null && IsRecommended && procedure.ChartStatus == EChartStatus.TreatmentPlannedAlternate)
                        {
                            updateResult = procedure.UpdateChartStatus(con, EChartStatus.TreatmentPlanned, _treatmentsPointer.Progress.Patient, false);
                        }
                        else if (AlternateCaseSet != null && !IsRecommended && procedure.ChartStatus == EChartStatus.TreatmentPlanned)
                        {
                            updateResult = procedure.UpdateChartStatus(con, EChartStatus.TreatmentPlannedAlternate, _treatmentsPointer.Progress.Patient, false);
                        }
                        else
                        {
                            updateResult = procedure.DbUpdate(con, _treatmentsPointer.Progress.Patient, false, false);
                        }
                        if (updateResult.Result != EDBResult.Success && updateResult.Result != EDBResult.SuccessWithInfo)
                        {
                            failedCount++;
                        }
                    }
                }
                // When every reassigned procedure fails the result is GenericOperationFailure.
                // When only some fail it is SuccessWithInfo with PartialDataUpdate and a text
                // giving both counts.
                if (failedCount > 0)
                {
                    if (failedCount == reassignedCount)
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                    else
                    {
                        result.Result = EDBResult.SuccessWithInfo;
                        result.AdditionalInformation = EDBAdditionalInformation.PartialDataUpdate;
                        result.AdditionalInfoText = string.Format("{0} of {1} procedures where not reassigned.", failedCount, reassignedCount);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error reassigning procedures" + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            _treatmentsPointer.ResumeEvents();
            return result;
        }

        /// <summary>
        /// Opens one new connection for all updates and changes only treatment-planned procedures
        /// whose status differs, setting each one's TpDate to its Date first. It returns one result
        /// per attempted update. After an exception, the results gathered so far are returned.
        /// </summary>
        public List<DBOpResult> UpdateChartStatusForTxProcedures(EChartStatus newStatus)
        {
            List<DBOpResult> results = new List<DBOpResult>();
            // Suspends events on the progress items, not on the parent cases collection that most
            // other methods suspend.
            _treatmentsPointer.Progress.Items.SuspendEvents();
            try
            {
                using (Connection connection = Manager.GetNewConnection())
                {
                    foreach (ProcedureContainer procedure in AllProcedures)
                    {
                        if (procedure.ChartStatus != newStatus && procedure.IsTreatementPlanned)
                        {
                            procedure.TpDate = procedure.Date;
                            results.Add(procedure.UpdateChartStatus(connection, newStatus, _treatmentsPointer.Progress.Patient, false));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error unable to update the procedure status for this txcase:" + ex.Message);
            }
            _treatmentsPointer.Progress.Items.ResumeEvents();
            return results;
        }

        public short NextVisitNumber
        {
            get
            {
                // Walks backwards from the end of the visit-sorted, unfiltered list and returns
                // the first visit that is neither 0 nor 999 plus one. With visits 1, 2, 999 in
                // ascending order it returns 3, and it returns 1 when no usable visit exists.
                ProgressItemContainerArray procedures = ProcedureArray(false);
                int index = procedures.Count;
                while (index > 0)
                {
                    index--;
                    short visit = (procedures[index] as ProcedureContainer).TxCaseVistNumber;
                    if (visit != 999 && visit != 0)
                    {
                        return (short)(visit + 1);
                    }
                }
                return 1;
            }
        }

        /// <summary>
        /// Returns the largest visit number of any procedure in this case, 999 included, or 0 when
        /// the case has none.
        /// </summary>
        public int GetHighVisitNumber
        {
            get
            {
                int highVisit = 0;
                ProgressItemContainerArray procedures = ProcedureArray(false);
                int index = procedures.Count;
                while (index > 0)
                {
                    index--;
                    short visit = (procedures[index] as ProcedureContainer).TxCaseVistNumber;
                    if (visit > highVisit)
                    {
                        highVisit = visit;
                    }
                }
                return highVisit;
            }
        }

        /// <summary>
        /// Collects the treatment-plan and completed items whose TxCaseId matches this case. Every
        /// item must be a ProcedureContainer, or the "as" cast yields null and the next access
        /// throws. The result is sorted by visit.
        /// </summary>
        private ProgressItemContainerArray ProcedureArray(bool useFilter)
        {
            ProgressItemContainerArray procedures = new ProgressItemContainerArray();
            foreach (IProgressItemContainer item in _treatmentsPointer.Progress.Items.TreatmentPlan)
            {
                ProcedureContainer procedure = item as ProcedureContainer;
                // The default case claims unassigned treatment-planned procedures by setting their
                // TxCaseId in memory only. This happens on every call, even ones that ask for the
                // filtered list.
                if (IsDefaultCase && procedure.TxCaseId == 0 && procedure.IsTreatementPlanned)
                {
                    procedure.TxCaseId = CaseId;
                }
                if (procedure.TxCaseId == CaseId)
                {
                    // The filter applies only when asked for and only when the parent has one, so
                    // FilteredProcedures matches AllProcedures when no filter is set.
                    if (!useFilter || _treatmentsPointer.ProcedureFilter == null || _treatmentsPointer.ProcedureFilter.ProcedureInRange(procedure))
                    {
                        procedures.Add(item);
                    }
                }
            }
            foreach (IProgressItemContainer item in _treatmentsPointer.Progress.Items.Completed)
            {
                ProcedureContainer procedure = item as ProcedureContainer;
                if (procedure.TxCaseId == CaseId)
                {
                    if (!useFilter || _treatmentsPointer.ProcedureFilter == null || _treatmentsPointer.ProcedureFilter.ProcedureInRange(procedure))
                    {
                        procedures.Add(item);
                    }
                }
            }
            procedures.Sort(new ProcedureVisitComparer());
            return procedures;
        }

        public IProgressItemContainer[] FilteredProcedures
        {
            get
            {
                // Respects the parent's procedure filter. This feeds the consent text.
                return ProcedureArray(true).ToArray();
            }
        }

        public IProgressItemContainer[] AllProcedures
        {
            get
            {
                // Ignores the filter. Referral, chart status, reassignment and deletion all work
                // on this full list.
                return ProcedureArray(false).ToArray();
            }
        }

        /// <summary>
        /// Uses the same two sources as ProcedureArray but matches an exact visit. No filter is
        /// applied, and unassigned procedures are not claimed for the default case.
        /// </summary>
        public IProgressItemContainer[] ProceduresByVisit(int visitNumber)
        {
            ProgressItemContainerArray procedures = new ProgressItemContainerArray();
            foreach (IProgressItemContainer item in _treatmentsPointer.Progress.Items.TreatmentPlan)
            {
                if ((item as ProcedureContainer).TxCaseVistNumber == visitNumber && (item as ProcedureContainer).TxCaseId == CaseId)
                {
                    procedures.Add(item);
                }
            }
            foreach (IProgressItemContainer item in _treatmentsPointer.Progress.Items.Completed)
            {
                if ((item as ProcedureContainer).TxCaseVistNumber == visitNumber && (item as ProcedureContainer).TxCaseId == CaseId)
                {
                    procedures.Add(item);
                }
            }
            procedures.Sort(new ProcedureVisitComparer());
            return procedures.ToArray();
        }

        /// <summary>
        /// Finds or creates the set that links this case to its alternates. The new case is placed
        /// before this one and then linked to the set. Returns null on failure.
        /// </summary>
        public TxCase CreateNewAlternateCase(string description, DateTime financeExpDate, TxTemplateNameRecord noteRecord, string statuscomment)
        {
            TxCase newCase = null;
            _treatmentsPointer.SuspendEvents();
            try
            {
                AlternateCaseSet alternateSet = _treatmentsPointer.FindAlternativeCaseSet(this);
                bool setCreated = alternateSet == null;
                if (alternateSet == null)
                {
                    alternateSet = AlternateCaseSet.CreateNewAlternateCaseSet(this, _treatmentsPointer);
                }
                if (alternateSet != null)
                {
                    newCase = CreateBrandNewCase(_treatmentsPointer, description, financeExpDate, noteRecord, statuscomment, this);
                    if (newCase != null)
                    {
                        alternateSet.LinkCase(newCase);
                    }
                    else
                    {
                        // A set created just for this call is deleted again when the new case
                        // could not be made, so no set is left holding only this case.
                        if (setCreated)
                        {
                            alternateSet.DbDelete();
                        }
                        newCase = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error creating alternate case set. :" + ex.Message);
                newCase = null;
            }
            _treatmentsPointer.ResumeEvents();
            return newCase;
        }

        public bool IsFirstCase
        {
            get
            {
                // Depends on the parent array's current order, which MoveAfter re-sorts by
                // position.
                return _treatmentsPointer.TxCaseArray.IndexOf(this) == 0;
            }
        }

        public bool IsLastCase
        {
            get
            {
                return _treatmentsPointer.TxCaseArray.IndexOf(this) == _treatmentsPointer.TxCaseArray.Count - 1;
            }
        }

        /// <summary>
        /// Moving before a case is done as moving after that case's predecessor. A null or first
        /// target sends this case to the front instead.
        /// </summary>
        internal bool MoveBefore(TxCase beforeMe)
        {
            bool moved = false;
            if (beforeMe == null || beforeMe.IsFirstCase)
            {
                MoveAfter(null);
            }
            else
            {
                int index = _treatmentsPointer.TxCaseArray.IndexOf(beforeMe);
                if (index > 1)
                {
                    moved = MoveAfter(_treatmentsPointer.TxCaseArray[index - 1]);
                }
            }
            return moved;
        }

        /// <summary>
        /// Places this case by Position and saves it. moved is true only when the save returns
        /// exactly Success.
        /// </summary>
        internal bool MoveAfter(TxCase afterMe)
        {
            bool moved = false;
            _treatmentsPointer.SuspendEvents();
            try
            {
                TxCaseArray cases = _treatmentsPointer.TxCaseArray;
                // Sorting first makes array indexes agree with positions, so the neighbours read
                // below are the true neighbours.
                cases.Sort();
                if (cases.IndexOf(this) != -1)
                {
                    if (afterMe == null)
                    {
                        if (IsFirstCase)
                        {
                            moved = true;
                        }
                        else if (cases[0].Position <= 0)
                        {
                            RegenerateCasePositions();
                        }
                        Position = (short)(cases[0].Position - 1);
                        moved = DbUpdate().Result == EDBResult.Success;
                    }
                    else if (afterMe.IsLastCase)
                    {
                        // Placing after the last case adds a full spacer, for example 40 after 30.
                        Position = (short)(afterMe.Position + PLACEMENTSPACER);
                        moved = DbUpdate().Result == EDBResult.Success;
                    }
                    else
                    {
                        int afterIndex = cases.IndexOf(afterMe);
                        if (afterIndex != -1)
                        {
                            // The slot just after afterMe must stay below the next case's
                            // position. When it would not, everything is renumbered first.
                            // afterMe's Position is then read again, so with afterMe renumbered to
                            // 20 and the next case at 30, this case gets 21.
                            if (afterMe.Position + 1 >= cases[afterIndex + 1].Position)
                            {
                                RegenerateCasePositions();
                            }
                            Position = (short)(afterMe.Position + 1);
                            moved = DbUpdate().Result == EDBResult.Success;
                        }
                    }
                    // Re-sorts so the parent array reflects the new position.
                    cases.Sort();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error changing txcase position :" + ex.Message);
                moved = false;
            }
            _treatmentsPointer.ResumeEvents();
            return moved;
        }

        public bool MoveUp()
        {
            bool moved = false;
            int index = _treatmentsPointer.TxCaseArray.IndexOf(this);
            // From index 1 the case goes to the front. From higher indexes it is placed after the
            // case two places earlier, so index 3 goes after index 1 and ends at index 2.
            if (index > 0 && !IsFirstCase)
            {
                if (index == 1)
                {
                    moved = MoveAfter(null);
                }
                else
                {
                    moved = MoveAfter(_treatmentsPointer.TxCaseArray[index - 2]);
                }
            }
            return moved;
        }

        public bool MoveDown()
        {
            bool moved = false;
            int index = _treatmentsPointer.TxCaseArray.IndexOf(this);
            if (index >= 0 && !IsLastCase)
            {
                // Placed after the next case, so it swaps places with that case.
                moved = MoveAfter(_treatmentsPointer.TxCaseArray[index + 1]);
            }
            return moved;
        }

        private void RegenerateCasePositions()
        {
            _treatmentsPointer.SuspendEvents();
            try
            {
                // Renumbers in the array's current order to 10, 20, 30 and so on, saving each
                // case. The result of each save is ignored.
                int position = PLACEMENTSPACER;
                foreach (TxCase txCase in _treatmentsPointer.TxCaseArray)
                {
                    txCase.Position = (short)position;
                    position += PLACEMENTSPACER;
                    txCase.DbUpdate();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in generation of positions" + ex.Message);
            }
            _treatmentsPointer.ResumeEvents();
        }

        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        /// <summary>
        /// A validation failure, such as a duplicate description, returns before any insert. After
        /// a successful insert the case is added to the parent and NewItemsAdded is raised with
        /// this case. A failed insert gives GenericOperationFailure.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result == EDBResult.ValidationFailed)
            {
                return result;
            }
            if (_record.Insert(con))
            {
                _treatmentsPointer.AddCase(this);
                POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
                args.ModifiedObjects = new object[] { this };
                _treatmentsPointer.OnInfoChanged(args);
            }
            else
            {
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = "Unable to update the database";
                Console.WriteLine(result.AdditionalInfoText);
            }
            return result;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        /// <summary>
        /// Writes only when validation returned exactly Success and the record is dirty. A clean
        /// record returns Success with no write and no event, and a SuccessWithInfo from Validate
        /// is returned without a write.
        /// </summary>
        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result == EDBResult.Success && _record.Dirty)
            {
                // The presenter XML is regenerated here and replaces the value Validate stored.
                // Reading it creates the presenter items if they were not loaded yet.
                _record.PresentationItemsXML = TxPresenterItemsXML;
                if (_record.Update(con))
                {
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                    args.ModifiedObjects = new object[] { this };
                    _treatmentsPointer.OnInfoChanged(args);
                }
                else
                {
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = "Unable to update the database";
                    Console.WriteLine(result.AdditionalInfoText);
                }
            }
            return result;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        /// <summary>
        /// Order of work: validation, removal from the alternate set, handling of the case's
        /// procedures, deletion of the record, then removal from the parent and the
        /// ExistingItemRemoved event. The default case, and a recommended case in a set, are
        /// refused by validation.
        /// </summary>
        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.DeleteRecord);
            if (result.Result == EDBResult.ValidationFailed)
            {
                return result;
            }
            try
            {
                AlternateCaseSet alternateSet = AlternateCaseSet;
                if (alternateSet != null)
                {
                    result = alternateSet.UnlinkCase(this);
                }
                // When this case is in a set, deletion goes on only if unlinking succeeded.
                // Validation failures have already returned before this point.
                if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                {
                    // Without a set and with the flag on, every procedure moves to the default
                    // case using the same connection.
                    if (alternateSet == null && AddProcToDefaultCaseOnDelete)
                    {
                        _treatmentsPointer.DefaultCase.ReassignProceduresToCase(con, ProcedureArray(false).ToArray());
                    }
                    else
                    {
                        ProgressItemContainerArray toReassign = new ProgressItemContainerArray();
                        foreach (IProgressItemContainer item in AllProcedures)
                        {
                            // With the flag off, unfinished procedures are detached and deleted,
                            // while completed ones are detached and kept. With the flag on inside
                            // a set, procedures are collected and moved to the default case after
                            // the loop.
                            if (!AddProcToDefaultCaseOnDelete)
                            {
                                ProcedureContainer procedure = item as ProcedureContainer;
                                if (procedure.ChartStatus != EChartStatus.Completed)
                                {
                                    procedure.TxCaseId = 0;
                                    procedure.DbDelete(_treatmentsPointer.Progress.Patient);
                                }
                                else
                                {
                                    procedure.TxCaseId = 0;
                                    item.DbUpdate(_treatmentsPointer.Progress.Patient);
                                }
                            }
                            else
                            {
                                toReassign.Add(item);
                            }
                        }
                        if (toReassign.Count > 0)
                        {
                            _treatmentsPointer.DefaultCase.ReassignProceduresToCase(toReassign.ToArray());
                        }
                    }
                    AddProcToDefaultCaseOnDelete = false;
                    if (_record.Delete(con))
                    {
                        _treatmentsPointer.RemoveCase(this);
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
                        args.ModifiedObjects = new object[] { this };
                        _treatmentsPointer.OnInfoChanged(args);
                    }
                    else
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception turns any success into GenericOperationFailure but keeps an earlier
                // failure, and the exception message is stored only when no text exists yet.
                if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                {
                    result.Result = EDBResult.GenericOperationFailure;
                }
                if (result.AdditionalInfoText == null)
                {
                    result.AdditionalInfoText = ex.Message;
                }
                Console.WriteLine("Error deleting txcase: " + ex.Message);
            }
            return result;
        }

        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            // An invalid patient fails validation at once, with InvalidPatient, before any other
            // check.
            if (!_treatmentsPointer.Progress.Patient.IsValid)
            {
                result.Result = EDBResult.ValidationFailed;
                result.AdditionalInformation = EDBAdditionalInformation.InvalidPatient;
                result.AdditionalInfoText = "Patient is not valid";
                return result;
            }
            try
            {
                // Refreshes the record's presenter XML when the items are loaded. A failure here
                // downgrades the result to SuccessWithInfo with PartialDataUpdate, and validation
                // continues.
                if (_presenterItems != null)
                {
                    _record.PresentationItemsXML = _presenterItems.XMLString;
                }
            }
            catch (Exception ex)
            {
                result.Result = EDBResult.SuccessWithInfo;
                result.AdditionalInformation = EDBAdditionalInformation.PartialDataUpdate;
                result.AdditionalInfoText = "Presenter Item XML generation failed";
                Console.WriteLine(result.AdditionalInfoText + ":" + ex.Message);
            }
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                    // Descriptions must be unique within the parent when adding, and this failure
                    // replaces any SuccessWithInfo set above. Updates get no extra checks.
                    if (_treatmentsPointer.IsCaseDescriptionInUse(Description))
                    {
                        result.Result = EDBResult.ValidationFailed;
                        result.AdditionalInfoText = "Case Description is already in use.";
                    }
                    break;
                case EValidationOperation.DeleteRecord:
                    // The && binds before the ||: the default case, or a recommended case that
                    // belongs to a set, cannot be deleted.
                    if (IsRecommended && AlternateCaseSet != null || IsDefaultCase)
                    {
                        result.Result = EDBResult.ValidationFailed;
                        result.AdditionalInfoText = "Recommended cases may not be deleted.";
                    }
                    break;
            }
            return result;
        }

        public DBOpResult Reload()
        {
            return Reload(null);
        }

        public DBOpResult Reload(Connection con)
        {
            throw new NotImplementedException("add not implemented");
        }

        public int CompareTo(TxCase other)
        {
            // Orders cases by Position and breaks ties with a culture-sensitive description
            // compare, so two cases at position 10 named "Crown" and "Bridge" sort with "Bridge"
            // first. A null other throws NullReferenceException.
            int result = Position.CompareTo(other.Position);
            if (result == 0)
            {
                result = Description.CompareTo(other.Description);
            }
            return result;
        }

        #endregion
    }
}
