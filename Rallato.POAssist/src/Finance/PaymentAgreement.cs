/*
 * Models a guarantor's payment agreement and computes its payment schedules. PaymentAgreement
 * wraps a PmtAgreeRecord, the guarantor's Patient, a lazily loaded AgingRecord and an optional
 * note for today, and exposes the record's fields as properties. Its add, update and delete
 * methods follow one order: validate (add and update only), save any pending note, write the
 * record, then report the balance change to a native totals routine in whole cents.
 * _originalBalance carries the last saved balance between these calls. PaymentAgreementHelper
 * holds static schedule maths: per-period interest, the number of payments for a given amount, and
 * the amount for a given number of payments. PaymentAgreementIntervalWrapper gives each interval a
 * display name for list controls.
 */
using System; 
using System.Collections.Generic;
using Rallato.Persist.Core;
using Rallato.PORep;
using System.Runtime.InteropServices;
using Rallato.Common.Finance;
using Rallato.PORep.Finance;
using Rallato.Common;
using Rallato.Persist.Common;

namespace Rallato.POAssist.Finance
{
   /// <summary>
   /// Keeps _originalBalance as the balance last loaded or saved, so every write can send the
   /// native totals both the old and the new balance.
   /// </summary>
   public class PaymentAgreement : IDBAware
   {
        /// <summary>
        /// Name of the native library that holds the provider totals routine called after each
        /// successful write.
        /// </summary>
        internal const string DTXUTILS = "RallatoUtils_Dll.dll";
        private PmtAgreeRecord _pmtAgreement;
        /// <summary>
        /// Cached aging data for the guarantor, loaded on first use by FamilyBalance,
        /// LastBillingDate or BillingType and cleared by RefreshAuxiliaryData.
        /// </summary>
        private AgingRecord _agingRec;
        private Patient _patient;
        /// <summary>
        /// Balance as of the last load or successful write, passed in cents as the "original" value
        /// to the native totals routine.
        /// </summary>
        private decimal _originalBalance;

        /// <summary>
        /// Note for the current day, built up by AppendToTodaysNote and written by SaveRelatedData;
        /// null until a note is appended.
        /// </summary>
        private PaymentAgreementNotesRecord _todaysNote;

        /// <summary>
        /// Upper bound checked by Validate on PmtCount and by CalcPmtCount, which returns
        /// Int32.MaxValue when even interest-free payments would exceed it.
        /// </summary>
        public const int PA_PAYMENT_LIMIT = 400; //Maximum number of payments allowed
        public const int PA_GRACE_LIMIT = 30;  // Maximum Grace Days allowed

        // Used by the UI to communicate why something is invalid
        public const int PAYMENT_AGREEMENT_ERROR_BALANCE           = 1;
        /// <summary>
        /// Validate puts these codes in front of its message text, followed by ":", so the caller
        /// can read the code back out of AdditionalInfoText.
        /// </summary>
        public const int PAYMENT_AGREEMENT_ERROR_PAYMENT_AMOUNT    = 2;
        public const int PAYMENT_AGREEMENT_ERROR_PAYMENT_COUNT     = 3;
        public const int PAYMENT_AGREEMENT_ERROR_GRACE             = 4;
        public const int PAYMENT_AGREEMENT_ERROR_MIN_BAL           = 5;
        public const int PAYMENT_AGREEMENT_ERROR_AGREEMENT_DATE    = 6;
        public const int PAYMENT_AGREEMENT_ERROR_FIRST_PAYMENT_DATE = 7;

        /// <summary>
        /// Balances are passed as integers in cents, for example 123.45 becomes 12345, because the
        /// callers multiply by 100 and drop the fraction.
        /// </summary>
        [DllImport(DTXUTILS, SetLastError=false, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, EntryPoint="DTXUTIL_Total_UpdatePmtAgreement", ExactSpelling=false, PreserveSig=true, ThrowOnUnmappableChar=false)]  
        private static extern void DTXUTIL_Total_UpdatePmtAgreement(string provID, int remainingBal, int origRemainingBal);

        //---------------------------------
        public PaymentAgreement (PmtAgreeRecord baseRecord)
        {
            // This constructor does not go through SetupData: it always builds the Patient from
            // the record's GuarId, and takes the starting balance from RemainingBalance.
            _pmtAgreement        = baseRecord;
            _originalBalance     = _pmtAgreement.RemainingBalance;
            _patient             = new Patient(baseRecord.GuarId);
            if (_patient == null) _patient = new Patient();
        }

        /// <summary>
        /// Loads the patient by id, then loads that guarantor's stored agreement, or starts a new
        /// one if none is found.
        /// </summary>
        public PaymentAgreement(int patientId)
        {
            SetupData(new Patient(patientId), null);
        }

        public PaymentAgreement(Patient patient)
        {
            SetupData(patient, null);
        }

        /// <summary>
        /// With a non-null baserecord the record is used as given and nothing is read from the
        /// database for it.
        /// </summary>
        public PaymentAgreement(Patient patient, PmtAgreeRecord baserecord)
        {
            SetupData(patient, baserecord);
        }

        /// <summary>
        /// Resolves the patient first, because loading or creating the agreement needs its
        /// PatientId. A null patient is built from baserecord.GuarId when that is non-zero,
        /// otherwise a default Patient is created. Reload also calls this to reread the stored
        /// agreement.
        /// </summary>
        private void SetupData(Patient patient, PmtAgreeRecord baserecord)
        {
            if (patient == null)
            {
                if (baserecord != null && baserecord.GuarId != 0)
                {
                    _patient = new Patient(baserecord.GuarId);
                }

                if (_patient == null)
                    _patient = new Patient();
            }
            else
            {
                _patient = patient;
            }

            if (baserecord == null)
            {
                // Looks up the guarantor's existing agreement. A new record gets only GuarId set,
                // so Validate will reject it until the dates and amounts are filled in.
                _pmtAgreement = PmtAgreeRecord.GetPmtAgreementForGuar(_patient.PatientId, null);
                if (_pmtAgreement == null)
                {
                    _pmtAgreement = new PmtAgreeRecord();
                    _pmtAgreement.GuarId = _patient.PatientId;
                }
            }
            else
            {
                _pmtAgreement = baserecord;
            }

            // Records the balance at load time, so the first DbUpdate or DbDelete reports the
            // change from this value.
            _originalBalance = _pmtAgreement.RemainingBalance;
        }


        public int PAID {get { return _pmtAgreement.PAID; } set { _pmtAgreement.PAID = value; }}
        public byte Type {get { return _pmtAgreement.Type; } set { _pmtAgreement.Type = value; }}
        public int  GuarId {get { return _pmtAgreement.GuarId; } set { _pmtAgreement.GuarId = value; }}
        public DateTime PADate                { get { return _pmtAgreement.PADate; } set { _pmtAgreement.PADate = value; } }
        public decimal PABalance              { get { return _pmtAgreement.PABalance; } set { _pmtAgreement.PABalance = value; } }
        public decimal PmtAmount              { get { return _pmtAgreement.PmtAmount; } set { _pmtAgreement.PmtAmount = value; } }
        public DateTime FirstPmtDate          { get { return _pmtAgreement.FirstPmtDate; } set { _pmtAgreement.FirstPmtDate = value; } }
        public EPaymentAgreementInterval Interval { get { return _pmtAgreement.Interval; } set { _pmtAgreement.Interval = value; } }
        public short PmtCount                 { get { return _pmtAgreement.PmtCount; } set { _pmtAgreement.PmtCount = value; } }
        public decimal MinBalanceToCharge     { get { return _pmtAgreement.MinBalanceToCharge; } set { _pmtAgreement.MinBalanceToCharge = value; } }
        public decimal FinanceCharge          { get { return _pmtAgreement.FinanceChargePercent; } set { _pmtAgreement.FinanceChargePercent = value; } }
        public decimal LateCharge             { get { return _pmtAgreement.LateChargePercent; } set { _pmtAgreement.LateChargePercent = value; } }
        public decimal MinLateCharge          { get { return _pmtAgreement.MinLateCharge; } set { _pmtAgreement.MinLateCharge = value; } }
        public byte GracePeriod               { get { return _pmtAgreement.GracePeriod; } set { _pmtAgreement.GracePeriod = value; } }
        public string Description             { get { return _pmtAgreement.Description; } set { _pmtAgreement.Description = value; } }
        public Patient Patient                { get { return _patient; } }
        /// <summary>
        /// Sums the four aging buckets, for example 100 + 50 + 0 + 25 gives 175. The aging record
        /// is read once and reused until RefreshAuxiliaryData clears it.
        /// </summary>
        public decimal FamilyBalance          { get { if (_agingRec == null) _agingRec = new AgingRecord(GuarId); if (_agingRec != null) return _agingRec.Aging0to30 + _agingRec.Aging31to60 + _agingRec.Aging61to90 + _agingRec.Aging91plus; else return 0; } }
        public DateTime LastBillingDate       { get { if (_agingRec == null) _agingRec = new AgingRecord(GuarId); if (_agingRec != null) return _agingRec.LastBillingDate; else return DateTime.MinValue; } }
        /// <summary>
        /// Returns an empty string when no billing date is known (DateTime.MinValue), otherwise the
        /// short date in the current culture.
        /// </summary>
        public string LastBillingDateStr      { get { if (LastBillingDate != DateTime.MinValue) return LastBillingDate.ToShortDateString(); else return ""; } }
        public byte BillingType               { get { if (_agingRec == null) _agingRec = new AgingRecord(GuarId); if (_agingRec != null) return _agingRec.BillingType;  else return 0; } }


        /// <summary>
        /// Adds text to today's note for this guarantor, reusing the stored note for today if one
        /// exists. With bAddCRLFifNeeded, a line break goes in only when the note already has text,
        /// so the first entry does not begin with a blank line. Nothing is written until
        /// SaveTodaysNote or one of the Db methods runs.
        /// </summary>
        public void AppendToTodaysNote(string noteToAdd, bool bAddCRLFifNeeded)
        {
            if (_todaysNote == null)
                _todaysNote = PaymentAgreementNotesRecord.GetPmtAgreementNoteForGuar(_pmtAgreement.GuarId, DateTime.Now);
            if (_todaysNote == null)
            {
                _todaysNote = new PaymentAgreementNotesRecord();
                _todaysNote.Notetype = (byte)ENoteType.ntAgreement;
            }

            if (bAddCRLFifNeeded && (_todaysNote.Notetext != null) && (_todaysNote.Notetext.Length > 0))
                _todaysNote.Notetext += "\r\n";

            _todaysNote.Notetext += noteToAdd;
        }

        /// <summary>
        /// Writes only the pending note, not the agreement record, and returns the insert or update
        /// result, or true when there is nothing to save.
        /// </summary>
        public bool SaveTodaysNote (Connection con)
        {
            return SaveRelatedData(con);
        }

        public string AgreementString       { get { return _pmtAgreement.AgreementString; } }
        public decimal RemainingBalance     { get { return _pmtAgreement.RemainingBalance; } }
        public int RemainingPaymentCount    { get { return _pmtAgreement.RemainingPaymentCount; } }
        public decimal LastPaymentAmount    { get { return _pmtAgreement.LastPaymentAmount; } }
        public DateTime LastPaymentDate     { get { return _pmtAgreement.LastPaymentDate; } }
        public DateTime NextPaymentDate     { get { return _pmtAgreement.NextPaymentDate; } }
        public decimal AmtPastDue           { get { return _pmtAgreement.AmtPastDue; } }
        public int NumberOfPaymentsMissed   { get { return _pmtAgreement.NumberOfPaymentsMissed; } }

        /// <summary>
        /// What must be paid on the next due date: the amount already past due plus one regular
        /// payment. For example, 50.00 past due and a 100.00 payment give 150.00.
        /// </summary>
        public decimal AmountDueAtNextPaymentDate()
        {
            return AmtPastDue + PmtAmount;
        }

        public decimal AmountDue
        {
            get {
                return _pmtAgreement.AmountDue;
            }
        }

        /// <summary>
        /// Drops the cached aging data so it reloads on next use, and asks the record to recompute
        /// its derived payment figures such as RemainingBalance and AmtPastDue.
        /// </summary>
        public void RefreshAuxiliaryData()
        {
            _agingRec = null;
            _pmtAgreement.RefreshPaymentAgreementInfo();
        }


        public int CreditCardTokenId
        {
            get { return _pmtAgreement.CreditCardTokenId; }
            set { _pmtAgreement.CreditCardTokenId = value; }
        }


        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }
        /// <summary>
        /// On a passing validation this saves the pending note first, then inserts the record. A
        /// new agreement has no earlier balance, so the native totals get PABalance in cents with 0
        /// as the original. For example, 1234.567 becomes 123456. The saved balance then becomes
        /// the baseline for later updates.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.AddRecord);

            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
            {
                SaveRelatedData(con);

                if (_pmtAgreement.Insert(con) == false)
                {
                    result.Result           = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText= "Validation OK. Add failed.";
                }
                else
                {
                    int bal = (int) Math.Truncate(PABalance*100);
                    PaymentAgreement.DTXUTIL_Total_UpdatePmtAgreement(Patient.PrimaryProviderId, bal,0);
                    _originalBalance = PABalance;
                }
            }
            return result;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        /// <summary>
        /// Takes the old balance in cents before refreshing, because RefreshPaymentAgreementInfo
        /// recomputes RemainingBalance from the saved record. The native totals then get new and
        /// old balances, for example 900.00 and 1000.00 as 90000 and 100000. RemainingBalance
        /// becomes the new baseline.
        /// </summary>
        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);

            if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo) 
            {
                SaveRelatedData(con);

                if (_pmtAgreement.Update(con) == false)
                {
                    result.Result           = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText= "Validation OK. Update failed.";
                }
                else
                {
                    int origbal = (int)(_originalBalance * 100);
                    _pmtAgreement.RefreshPaymentAgreementInfo();
                    int newbal  = (int) (RemainingBalance*100);
                    PaymentAgreement.DTXUTIL_Total_UpdatePmtAgreement(Patient.PrimaryProviderId, newbal, origbal);
                    _originalBalance = RemainingBalance;
                }
            }
            return result;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        /// <summary>
        /// Delete skips Validate. The note is saved before the record is removed. On success, the
        /// totals get 0 as the new balance, so the whole last known balance is taken off.
        /// </summary>
        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);

            SaveRelatedData(con);

            if (_pmtAgreement.Delete(con) == false)
            {
                result.Result           = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText= "Delete failed.";
            }
            else
            {
                int origbal = (int) (_originalBalance * 100);
                PaymentAgreement.DTXUTIL_Total_UpdatePmtAgreement(Patient.PrimaryProviderId, 0, origbal);
            }
            return result;
        }

        /// <summary>
        /// Checks the agreement date first, then the first payment date, then their order, and
        /// returns the first failure found. Years before 1900 count as unset, which covers a
        /// default DateTime (year 1). Only the date parts are compared, so a first payment on the
        /// agreement day passes.
        /// </summary>
        private DBOpResult ValidateAgreementDates()
        {
            DBOpResult Result = new DBOpResult(EDBResult.Success);
            if (PADate.Year < 1900)
            {
                Result.Result           = EDBResult.ValidationFailedWithInfo;
                Result.AdditionalInfoText= PaymentAgreement.PAYMENT_AGREEMENT_ERROR_AGREEMENT_DATE.ToString() + ":\n" +  "Invalid date for Agreement Date was entered.";
                return Result;
            }

            if (FirstPmtDate.Year < 1900)
            {
                Result.Result           = EDBResult.ValidationFailedWithInfo;
                Result.AdditionalInfoText= PaymentAgreement.PAYMENT_AGREEMENT_ERROR_FIRST_PAYMENT_DATE.ToString() + ":\n" +  "Invalid date for First Payment Date was entered.";
                return Result;
            }

            if (FirstPmtDate.Date < PADate.Date)
            {
                Result.Result           = EDBResult.ValidationFailedWithInfo;
                Result.AdditionalInfoText= PaymentAgreement.PAYMENT_AGREEMENT_ERROR_FIRST_PAYMENT_DATE.ToString() + ":\n" +  "First Payment Date is before Agreement Date.";
                return Result;
            }

            return Result;
        }

        /// <summary>
        /// Only AddRecord and UpdateRecord are checked. Any other operation gets
        /// ValidationFailedWithInfo with no message. The field checks run in a fixed order and stop
        /// at the first failure. The result is set to failure before the chain, and only the final
        /// else sets Success.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult Result = new DBOpResult(EDBResult.ValidationFailedWithInfo);

            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:
                    Result = ValidateAgreementDates();
                    if (Result.Result != EDBResult.Success && Result.Result != EDBResult.SuccessWithInfo)
                        return Result;

                    // Date validation passed, so the result is reset to failure; each else-if
                    // branch below only has to fill in the message.
                    Result.Result = EDBResult.ValidationFailedWithInfo;

                    if (PABalance <= 0)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_BALANCE.ToString() + ":" +  "Balance is invalid.";

                    else if (PmtAmount <= 0)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_PAYMENT_AMOUNT.ToString() + ":" + "Payment amount is invalid.";

                    else if (PmtCount <= 0)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_PAYMENT_COUNT.ToString() + ":" + "The '# of Payments' must be between 1 and 400. Please adjust the 'Payment Amount' or the '# of Payments'.";

                    else if (PmtCount > PA_PAYMENT_LIMIT)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_PAYMENT_COUNT.ToString() + ":" + "Payment count is over the maximum.";

                    else if (GracePeriod < 0) 
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_GRACE.ToString()+ ":"  + "Grace period is invalid.";

                    else if (GracePeriod > PA_GRACE_LIMIT)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_GRACE.ToString() + ":"  + "Grace period is over the maximum.";

                    else if (MinBalanceToCharge < (decimal) .01)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_MIN_BAL.ToString() + ":"  + "Minimum Balance to charge is invalid.";

                    // With several payments the payment amount may often be below the balance
                    else if (PmtCount > 1 && PmtAmount > PABalance)
                        Result.AdditionalInfoText       = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_PAYMENT_AMOUNT.ToString() + ":"  + "Payment amount is more that what is owed.";

                    // A single payment may include the finance charge
                    else if (PmtCount == 1 && PmtAmount > (PABalance + PaymentAgreementHelper.CalcInterest((PABalance), FinanceCharge)))
                        Result.AdditionalInfoText = PaymentAgreement.PAYMENT_AGREEMENT_ERROR_PAYMENT_AMOUNT.ToString() + ":" + "Payment amount is more that what will be owed.";

                    else
                        Result.Result                   = EDBResult.Success;

                    // For a single payment the limit is the balance plus one period of interest.
                    // For example, PABalance 1000 with FinanceCharge 0.12 allows up to 1000 +
                    // 10.00 = 1010.00.
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Rereads the agreement for the current patient. The stored record replaces unsaved edits
        /// to it and resets _originalBalance, but the pending note and the cached aging data are
        /// kept.
        /// </summary>
        public DBOpResult Reload()
        {
            SetupData(_patient, null);
            return new DBOpResult(EDBResult.Success);
       }

        /// <summary>
        /// Writes today's note only when it exists and has changes. A note with Noteid 0 has not
        /// been stored yet: it is keyed by the guarantor id, stamped with the current time and
        /// inserted. Otherwise the note is updated. Returns true when there was nothing to write.
        /// </summary>
        private bool SaveRelatedData(Connection con)
        {
            DBOpResult Res = new DBOpResult(EDBResult.Success);

            if (_todaysNote != null && _todaysNote.Dirty == true)
            {
                if (_todaysNote.Noteid == 0)
                {
                    _todaysNote.Noteid          = _pmtAgreement.GuarId;
                    _todaysNote.Notetype        = (byte) ENoteType.ntAgreement;
                    _todaysNote.Notedate        = DateTime.Now;
                    return _todaysNote.Insert(con);
                }
                else
                {
                    return _todaysNote.Update(con);
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Static schedule maths shared by the UI and PaymentAgreement.Validate. All amounts are
    /// decimal currency, and FC is divided by 12 to get the interest for one month.
    /// </summary>
    public class PaymentAgreementHelper
    {
        /// <summary>
        /// Interest for one month: Balance times FC divided by 12, rounded to cents with halves
        /// rounded away from zero. For example, Balance 1000 with FC 0.18 gives 180 / 12 = 15.00. A
        /// negative FC yields 0.
        /// </summary>
        public static decimal CalcInterest(decimal Balance, decimal FC)
        {
            if (FC < 0)
                return 0;

            decimal Interest = (Balance * FC) / 12;
            if (Interest != 0)
            {
                Interest = Math.Round(Interest,2, MidpointRounding.AwayFromZero);
            }
            return Interest;
        }

        /// <summary>
        /// Counts how many payments of Pmt pay off Balance by stepping through the schedule from
        /// FirstPmtDate, adding interest and then subtracting Pmt each time. Returns 0 for a zero
        /// balance or payment. Returns Int32.MaxValue when Balance/Pmt alone is over 400, or when
        /// after six payments the balance is no lower than at the start, since interest then keeps
        /// pace with the payment.
        /// </summary>
        public static int CalcPmtCount(decimal Balance, DateTime FirstPmtDate, EPaymentAgreementInterval Interval, decimal FC, decimal Pmt)
        {
            if (Balance == 0 || Pmt == 0) return 0;
            if (Balance/Pmt > PaymentAgreement.PA_PAYMENT_LIMIT) return Int32.MaxValue;
            
            decimal Interest;
            decimal BalanceToTest = Balance;
            int nDay;
            int nMonth;
            int nYear;

            int nDaysInMonth;
            int nFirstDay = 1;
            int nSecondDay = 16;
            int nPmtCnt = 0;
            DateTime PmtDate = FirstPmtDate;

            // For semi-monthly schedules this picks two days 15 apart from the first payment day.
            // Day 20 gives days 5 and 20; day 10 gives days 10 and 25. The later day is clamped to
            // the month's end below.
            if (Interval == EPaymentAgreementInterval.SemiMonthly)
            {
                nYear  = FirstPmtDate.Year;
                nMonth = FirstPmtDate.Month;
                nFirstDay = FirstPmtDate.Day;
                if (nFirstDay > 15)
                {
                    nSecondDay = nFirstDay;
                    nFirstDay  = nFirstDay-15;
                }
                else
                {
                    nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);
                    nSecondDay = nFirstDay + 15;
                }
            }

            // Ends once the balance reaches zero or below, so the last payment may be larger than
            // what was left.
            while (Balance > 0)
            {
                Interest = 0;
                nYear  = PmtDate.Year;
                nMonth = PmtDate.Month;
                nDay   = PmtDate.Day;
                nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);

                switch(Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        Interest = CalcInterest(Balance, FC);
                        break;

                    case EPaymentAgreementInterval.SemiMonthly:
                        // Interest is added only on the early-month payment. A payment due on or
                        // before the 15th jumps to the second day of the same month; a later one
                        // jumps to the first day of the next month, rolling December into January
                        // of the next year.
                        if (nDay <= 15)
                        {
                            Interest =  CalcInterest(Balance, FC);
                            if (nSecondDay > nDaysInMonth)
                                PmtDate = new DateTime(nYear, nMonth, nDaysInMonth);
                            else
                                PmtDate = new DateTime(nYear, nMonth, nSecondDay);
                        }
                        else
                        {
                            nMonth++;
                            if (nMonth > 12)
                            {
                                nMonth = 1;
                                nYear++;
                            }
                            PmtDate = new DateTime(nYear, nMonth, nFirstDay);
                        }
                        break;

                    case EPaymentAgreementInterval.BiWeekly:
                        // Interest is added only when the payment falls in the first 14 days of a
                        // month, which roughly limits it to one charge per month; the date always
                        // moves on 14 days.
                        if (nDay <= 14)
                        {
                            Interest = CalcInterest(Balance, FC);
                        }
                        PmtDate = PmtDate.AddDays(14);
                        break;

                    case EPaymentAgreementInterval.Weekly:
                        // Same rule as bi-weekly, but only payments in the first 7 days of a month
                        // add interest.
                        if (nDay <= 7)
                        {
                            Interest = CalcInterest(Balance, FC);
                        }
                        PmtDate = PmtDate.AddDays(7);
                        break;
                }
                Balance += Interest;
                Balance -= Pmt;

                nPmtCnt++;
                // Loop guard: after more than five payments, if the balance has not dropped below
                // its starting value it never will, so the count is reported as unbounded.
                if (nPmtCnt>5 && BalanceToTest <= Balance)
                {
                    return Int32.MaxValue;
                }
            }
            
            return nPmtCnt;
        }

        /// <summary>
        /// Replays the same schedule as CalcPmtCount and returns the amount owed at payment number
        /// LastPmt, with that period's interest added. If the balance is paid off before then,
        /// LastPmt is set to the number of payments actually made and the result is 0.
        /// CalcPmtAmount relies on that 0 to end its adjustment loop.
        /// </summary>
        internal static decimal GetLastPmt(decimal Balance, DateTime FirstPmtDate, EPaymentAgreementInterval Interval, decimal FC, ref int LastPmt, decimal Pmt)
        {
            decimal Interest;
            int nDay;
            int nMonth;
            int nYear;

            int nDaysInMonth;
            int nFirstDay = 1;
            int nSecondDay = 16;
            int nPmtCnt = 0;
            DateTime PmtDate        = FirstPmtDate;
            if (Interval == EPaymentAgreementInterval.SemiMonthly)
            {
  
                nYear  = FirstPmtDate.Year;
                nMonth = FirstPmtDate.Month;
                nFirstDay = FirstPmtDate.Day;
                if (nFirstDay > 15)
                {
                    nSecondDay = nFirstDay;
                    nFirstDay  = nFirstDay-15;
                }
                else
                {
                    nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);
                    nSecondDay = nFirstDay + 15;
                }
            }

      
            // The first payment adds interest whatever its day or interval. Only the loop below
            // uses the day-of-month rules.
            if (Balance > 0)
            {
                Interest = 0;
                nYear  = PmtDate.Year;
                nMonth = PmtDate.Month;
                nDay   = PmtDate.Day;
                nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);

                switch(Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        Interest = CalcInterest(Balance, FC);
                        break;

                    case EPaymentAgreementInterval.SemiMonthly:
                        Interest = CalcInterest(Balance, FC);
                        if (nDay > 15)
                        {
                            nMonth++;
                            if (nMonth > 12)
                            {
                                nMonth = 1;
                                nYear++;
                            }
                            PmtDate = new DateTime(nYear, nMonth, nFirstDay);
                        }
                        else if (nSecondDay > nDaysInMonth)
                        {
                            PmtDate = new DateTime(nYear, nMonth, nDaysInMonth);
                        }
                        else
                        {
                            PmtDate = new DateTime(nYear, nMonth, nSecondDay);
                        }
                        break;

                    case EPaymentAgreementInterval.BiWeekly:
                        Interest = CalcInterest(Balance, FC);
                        PmtDate = PmtDate.AddDays(14);
                        break;

                    case EPaymentAgreementInterval.Weekly:
                        Interest = CalcInterest(Balance, FC);
                        PmtDate = PmtDate.AddDays(7);
                        break;
                }
                nPmtCnt++;
                // Returns before subtracting this payment: the value is what remains owed at this
                // payment.
                if (nPmtCnt == LastPmt)
                {
                    return (Balance += Interest);
                }

                Balance += Interest;
                Balance -= Pmt;
            } 

            
            // From the second payment on, the interest rules match CalcPmtCount: semi-monthly adds
            // interest only on early-month dates, bi-weekly within days 1 to 14, weekly within
            // days 1 to 7.
            while (Balance > 0)
            {
                Interest = 0;
                nYear  = PmtDate.Year;
                nMonth = PmtDate.Month;
                nDay   = PmtDate.Day;
                nDaysInMonth = DateTime.DaysInMonth(nYear, nMonth);

                switch(Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        Interest = CalcInterest(Balance, FC);
                        break;

                    case EPaymentAgreementInterval.SemiMonthly:
                        if (nDay > 15)
                        {
                            nMonth++;
                            if (nMonth > 12)
                            {
                                nMonth = 1;
                                nYear++;
                            }
                            PmtDate = new DateTime(nYear, nMonth, nFirstDay);
                        }
                        else
                        {
                            Interest = CalcInterest(Balance, FC);
                            if (nSecondDay > nDaysInMonth)
                            {
                                PmtDate = new DateTime(nYear, nMonth, nDaysInMonth);
                            }
                            else
                            {
                                PmtDate = new DateTime(nYear, nMonth, nSecondDay);
                            }
                        }
                        break;

                    case EPaymentAgreementInterval.BiWeekly:
                        if (nDay <= 14)
                        {
                            Interest = CalcInterest(Balance, FC);
                        }
                        PmtDate = PmtDate.AddDays(14);
                        break;

                    case EPaymentAgreementInterval.Weekly:
                        if (nDay <= 7)
                        {
                            Interest = CalcInterest(Balance, FC);
                        }
                        PmtDate = PmtDate.AddDays(7);
                        break;
                }
                nPmtCnt++;
                if (nPmtCnt == LastPmt)
                {
                    return (Balance += Interest);
                }

                Balance += Interest;
                Balance -= Pmt;
            } 

            // Reached only when the balance is cleared before payment LastPmt, including when
            // LastPmt is zero or negative.
            LastPmt = nPmtCnt;
            return 0;
        }

        /// <summary>
        /// Finds the per-payment amount for PmtCnt payments and may change PmtCnt through ref.
        /// Returns 0 when the count, balance or first date is missing. With no finance charge it
        /// splits the cents evenly and rounds up. Otherwise it works out a monthly annuity payment,
        /// converts it to the chosen interval, then raises it a cent at a time until the final
        /// payment is no larger than the rest.
        /// </summary>
        public static decimal CalcPmtAmount(decimal Balance, DateTime FirstPmtDate, EPaymentAgreementInterval Interval, decimal FC, ref int PmtCnt)
        {
            double fYearlyIntRate, fPV, fPmt=0;
            double dTotNumberOfPayments=0.0;
            decimal dPmt, dLastPmt;
            // Balance in whole cents with the fraction dropped, for example 2.509 becomes 250.
            decimal dBal = Math.Truncate(Balance*100);
            decimal dReturnVal;
            bool bMinPmt = false;


            dReturnVal = 0;
            
            if (PmtCnt == 0 || Balance == 0 || FirstPmtDate == DateTime.MinValue) return 0;

            // One cent per payment is the least allowed, so the count is cut to the number of
            // cents. For example, a 2.50 balance over 300 payments becomes 250 payments of 0.01.
            if (PmtCnt > dBal) 
            {
                PmtCnt = (int) dBal;
                return (decimal).01; // Return Min Payment Amount if Payment Count exceeds Balance
            }

            if (FC <= 0)
            {
                // Integer division drops the remainder, and a cent is added back when the payments
                // would not cover the balance. For example, 100.00 over 3 payments: 10000 / 3 =
                // 3333 cents, or 33.33; 33.33 × 3 = 99.99, so the payment becomes 33.34.
                dReturnVal = (decimal) ((int) dBal / PmtCnt)/100;
                if (dReturnVal*PmtCnt != Balance) dReturnVal += (decimal) .01;
                return dReturnVal;
            }

            else
            {
                // One period's interest on the whole balance. A single payment is the balance plus
                // that interest, which matches the limit Validate enforces.
                decimal dInterest = CalcInterest(Balance, FC);
                if (PmtCnt == 1)
                    return (Balance+dInterest);

                // Smallest monthly payment that still reduces the balance: one month's interest
                // plus a cent. It is halved for semi-monthly and bi-weekly payments and quartered
                // for weekly ones.
                decimal dMinCalcPmnt = dInterest + (decimal)0.01;
                fYearlyIntRate = (double)(FC/12);

                // Since both the fcn and the table assume a monthly interest rate we need to convert to bi-monthly or weekly
                // if necessary.
                //     Number of payments (see calculations below) is based on monthly.
                //     We need to convert our min payment calcs to bimonthly or weekly.
                fPV = (double)Balance; 

                // Turns the payment count into months for the monthly annuity formula. For
                // example, 26 bi-weekly payments count as 26 / 26 × 12 = 12 months, and 12
                // semi-monthly payments count as 6.
                switch (Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        dTotNumberOfPayments = PmtCnt;
                        break;

                    case EPaymentAgreementInterval.SemiMonthly:
                        dTotNumberOfPayments = PmtCnt / 2.0d;
                        dMinCalcPmnt = System.Math.Round(dMinCalcPmnt / 2, 2);
                        break;

                    case EPaymentAgreementInterval.BiWeekly:
                        dTotNumberOfPayments = PmtCnt / 26.0d * 12.0d;
                        dMinCalcPmnt = System.Math.Round(dMinCalcPmnt / 2, 2);
                        break;

                    case EPaymentAgreementInterval.Weekly:
                        dTotNumberOfPayments = PmtCnt / 52.0d * 12.0d;
                        dMinCalcPmnt = System.Math.Round(dMinCalcPmnt / 4, 2);
                        break;
                }

                // This formula says that the current value of an amount x, to be paid n
                // periods in the future, is x times R^n, where R = the interest factor
                // described above, and n is the number of periods between the present and
                // the future
                //
                // The PV of an annuity is simply the summation (Sigma) of all future
                // payments, or the series (x/R) + (x/(R^2) + (x/(R^3) + ... + (x/(R^n)),
                // where n = the total number of payments to be made.
                //
                //         Payment (annuity) = PV/Sigma(1/R^n)
                //
                double fTmp=0,
                       fDivisor=0.0,
                       fRet=0;
                double i;
                
                // Adds the discount factor 1/(1+r)^i for each whole month, where r is FC/12. After
                // the loop, i is the first whole number above the month count.
                for (i=1;i<=dTotNumberOfPayments;++i)
                {
                    fTmp = 1f/Math.Pow(1f+fYearlyIntRate,i);
                    fDivisor += fTmp;
                }
                // A fractional month count adds a partial term. For 6.5 months the loop covers
                // months 1 to 6, leaves i at 7, and adds half of 1/(1+r)^7.
                if ( (i-dTotNumberOfPayments) > 0 && (i-dTotNumberOfPayments) < 1 )
                {
				    fTmp = 1f/Math.Pow(1f+fYearlyIntRate,i);
                    fDivisor += fTmp*(dTotNumberOfPayments-i+1);
                }

                // The divisor is rounded to two places and the payment is rounded up to the next
                // cent. For example, 1200 over 12 months at FC 0.12 gives a divisor of 11.2551,
                // rounded to 11.26, so 1200 / 11.26 = 106.572 becomes 106.58.
                fDivisor = Math.Round(fDivisor,2);
                fRet = fPV/fDivisor;
                fPmt = Math.Round((Math.Ceiling((fRet*100))/100),2);

                // A payment below the minimum would not reduce the balance, so it is raised to the
                // minimum and flagged so the count is worked out again below.
                if ( fPmt < (double)dMinCalcPmnt ) 
                {
                    bMinPmt = true;
                    fPmt = (double) dMinCalcPmnt;
                }

                // Convert the monthly payment to a payment for the chosen interval.
                switch (Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        fRet = fPmt;
                        break;

                    case EPaymentAgreementInterval.SemiMonthly:
                        fRet = fPmt / 2.0d;
                        break;

                    case EPaymentAgreementInterval.BiWeekly:
                        fRet = fPmt / 26.0d * 12.0d;
                        break;

                    case EPaymentAgreementInterval.Weekly:
                        fRet = fPmt / 52.0d * 12.0d;
                        break;
                }
                
                // Need to recalculate the number of payments when our payment is bumped up
                dPmt = (decimal) Math.Round(fRet,2);
                // With the minimum payment the count no longer fits, so PmtCnt is recomputed by
                // simulating the schedule with dPmt, and the minimum is returned.
                if (bMinPmt == true)
                {
                    PmtCnt = CalcPmtCount(Balance, FirstPmtDate, Interval, FC, dPmt);
                    return dMinCalcPmnt;
                }

                // Gets what is owed at the final scheduled payment. If the schedule finishes
                // early, PmtCnt is lowered and the result is 0.
                dLastPmt = GetLastPmt(Balance, FirstPmtDate, Interval, FC, ref PmtCnt, dPmt);

               // Raise the payment until the last payment is no larger than the others
               while (dLastPmt!= 0 && dLastPmt > dPmt)
               {
                  dPmt   += (decimal).01;
                  if (dPmt < dMinCalcPmnt) 
                    dPmt = dMinCalcPmnt;
                  dLastPmt = GetLastPmt(Balance, FirstPmtDate, Interval, FC, ref PmtCnt, dPmt);
               }

            }
            return dPmt;
        }


        /// <summary>
        /// The four intervals in display order, wrapped so a list control shows their readable
        /// names.
        /// </summary>
        public static List<PaymentAgreementIntervalWrapper> GetIntervalTypesList()
        {
            return new List<PaymentAgreementIntervalWrapper> {new PaymentAgreementIntervalWrapper(EPaymentAgreementInterval.Monthly), new PaymentAgreementIntervalWrapper(EPaymentAgreementInterval.SemiMonthly), new PaymentAgreementIntervalWrapper(EPaymentAgreementInterval.BiWeekly), new PaymentAgreementIntervalWrapper(EPaymentAgreementInterval.Weekly) };
        }

        /// <summary>
        /// Display name for each known interval; any other value falls back to the enum's own name.
        /// </summary>
        public static string IntervalString(EPaymentAgreementInterval interval)
        {
            switch (interval)
            {
                case EPaymentAgreementInterval.Monthly:
                    return "Monthly";
                case EPaymentAgreementInterval.SemiMonthly:
                    return "Semi-monthly";
                case EPaymentAgreementInterval.BiWeekly:
                    return "Bi-weekly";
                case EPaymentAgreementInterval.Weekly:
                    return "Weekly";
                default:
                    return interval.ToString();
            }
        }
    }

    /// <summary>
    /// Pairs an interval with a readable ToString, so lists of intervals show text while callers
    /// read the value back from IntervalType.
    /// </summary>
    public class PaymentAgreementIntervalWrapper
    {
        private EPaymentAgreementInterval _interval;

        public PaymentAgreementIntervalWrapper(EPaymentAgreementInterval interval)
        {
            _interval = interval;
        }

        public override string ToString()
        {
            return PaymentAgreementHelper.IntervalString(_interval);
        }

        public EPaymentAgreementInterval IntervalType
        {
            get { return _interval; }
        }
    }
}
