/*
 * Exposes practice-wide settings through lazily filled caches. Address and contact fields come
 * from a PracticeRecord created on first read, and prepayment options come from the injected
 * options provider. The tooth numbering system comes from app settings, and the last month-end
 * close date comes from a legacy call. PracticeOpenOnDay combines the default weekly schedule with
 * per-day exceptions. Clear and Refresh drop the record, the numbering flag and the closeout date,
 * so the next read recreates or rereads them, and then raise InfoChangedEvent; the default
 * schedule is kept across both.
 */
using System;
using System.Linq;

using Rallato.PORep;
using Rallato.Common;
using Rallato.Common.Mouth;
using Rallato.Common.Patient;
using Rallato.PORep.Practice;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist
{
    /// <summary>
    /// Holds information on the practice.
    /// </summary>
    public class Practice : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        #region Standard Property Accessors
        /// <summary>
        /// Picks the first adjustment definition of deftype 9 whose description starts with the
        /// formatted prefix, lowest defId first; PrePayAdjDebitID passes "+" and PrePayAdjCreditID
        /// passes "-".
        /// </summary>
        private const string SelectDefaultAdjustmentQuery = "SELECT TOP 1 defId FROM admin.fulldef WHERE deftype = 9 AND descript LIKE '{0}%' ORDER BY defid";
        /// <summary>
        /// Created on the first property read and set back to null by Clear and Refresh; each
        /// accessor below checks it for null before use.
        /// </summary>
        private PracticeRecord _practice = null;
        /// <summary>
        /// Loaded by the first PracticeOpenOnDay call and then reused, since neither Clear nor
        /// Refresh resets it.
        /// </summary>
        private PracticeSchedule _practiceDefaultSchedule = null;
        /// <summary>
        /// Rewritten on each PracticeOpenOnDay call for a day the schedule marks open, holding
        /// exceptions from that day to the range end.
        /// </summary>
        private EntityCollection<PracticeScheduleException> _practiceScheduleExceptionList = null;
        /// <summary>
        /// DateTime.MinValue marks the date as not yet read; LastMonthEndCloseoutDate fills it.
        /// </summary>
        private DateTime _lastMonthEndCloseout = DateTime.MinValue;
        private string _zipcodeString = null;
        private readonly IOptionsProviderService _optionsProviderService;
        /// <summary>
        /// Uses OptionsProvider.Default as the source for the option-backed properties; the other
        /// constructor takes the source as a parameter.
        /// </summary>
        internal Practice()
        {
            _optionsProviderService = OptionsProvider.Default;
        }
        internal Practice(IOptionsProviderService optionsProviderService)
        {
            _optionsProviderService = optionsProviderService;
        }

        public string Title
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.Title;
            }
        }

        public string Street
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.Street;
            }
        }

        public string Street2
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.Street2;
            }
        }

        public EShowSSN HideSSN
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.HideSSN;
            }
        }

        public string City
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.City;
            }
        }

        public string State
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.State;
            }
        }

        public string ZipCode
        {
            get
            {
                _zipcodeString = string.Empty;
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                _zipcodeString = _practice.Zip;

                // Only in the USA region, a zip longer than five characters with no dash gets one
                // after the fifth character, so "123456789" becomes "12345-6789"; null, short or
                // already dashed values come back as stored.
                if (BusinessRegion == EBusinessRuleRegion.USA && (!(_zipcodeString == null) && _zipcodeString.Length > 5) && !_zipcodeString.Contains("-"))
                {
                    _zipcodeString = _zipcodeString.Substring(0, 5) + "-" + _zipcodeString.Substring(5);
                }

                return _zipcodeString;
            }
        }

        public string Phone
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.Phone;
            }
        }

        public short FiscalMonth
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.FiscalMonth;
            }
        }

        public string AdminContact
        {
            get
            {
                if (_practice == null)
                {
                    _practice = new PracticeRecord();
                }
                return _practice.AdminContact;
            }
        }

        public bool IsAutoPrepayAllocationEnabled
        {
            get
            {
                return _optionsProviderService.GetOptionValue(OptionKey.AllocateCreditBalanceEnabled, false);
            }
        }

        [System.Obsolete("Should not be used any more, required only for migration process.")]
        public bool IsAllocateCreditBalanceEnabled
        {
            get
            {
                return _optionsProviderService.GetOptionValue(OptionKey.EnableAllocateCreditBalanceOption, false);
            }
        }

        public bool PrePayAdjItemizeForBillStmts
        {
            get
            {
                return _optionsProviderService.GetOptionValue(OptionKey.PrepayAdjItemizeForBillStatements, false);
            }
        }

        public byte PrePayAdjDebitID
        {
            get
            {
                try
                {
                    // An option value of 0 means none is set, so the default "+" adjustment
                    // definition is read from the database instead; a value that does not fit a
                    // byte makes Convert.ToByte throw.
                    var adjDebitID = System.Convert.ToByte(_optionsProviderService.GetOptionValue(OptionKey.PrePaymentAdjustmentDebitID, 0));
                    if (adjDebitID == 0)
                    {
                        adjDebitID = System.Convert.ToByte(Manager.GetNewConnection().ExecuteSQLQuerySelect(string.Format(SelectDefaultAdjustmentQuery, "+")).FirstOrDefault());
                    }
                    return adjDebitID;
                }
                catch(Exception ex)
                {
                    // Any failure in the option read, the query or the conversion is written to
                    // the console and the property yields 0.
                    Console.WriteLine(ex.Message);
                    return 0;
                }
            }
        }

        public byte PrePayAdjCreditID
        {
            get
            {
                try
                {
                    // Same fallback as the debit ID, but the database lookup uses the "-" prefix.
                    var adjCreditID = System.Convert.ToByte(_optionsProviderService.GetOptionValue(OptionKey.PrePaymentAdjustmentCreditID, 0));
                    if (adjCreditID == 0)
                    {
                        adjCreditID = System.Convert.ToByte(Manager.GetNewConnection().ExecuteSQLQuerySelect(string.Format(SelectDefaultAdjustmentQuery, "-")).FirstOrDefault());
                    }
                    return adjCreditID;
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return 0;
                }
            }
        }

        public string DefaultPrepayProviderId
        {
            get
            {
                string result = null;
                result = _optionsProviderService.GetOptionValue(OptionKey.DefaultProviderForPrepayAdjustments, (string)null);
                return result;
            }
        }

        /// <summary>
        /// UsDefault until the first read, when the getter replaces it with the
        /// General/IntlToothNum app setting (0 if absent).
        /// </summary>
        private EToothNumberingSystem toothNumberingSystem = EToothNumberingSystem.UsDefault;

        private bool numberSystemRead = false;

        public EToothNumberingSystem ToothNumberingSystem
        {
            get
            {
                if (!numberSystemRead)
                {
                    // The flag is set before the read, so the setting is read once until Clear or
                    // Refresh sets the flag back to false.
                    numberSystemRead = true;
                    toothNumberingSystem = (EToothNumberingSystem)RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0);
                }

                return toothNumberingSystem;
            }
            set
            {
                toothNumberingSystem = value;
                // The setter writes through to app settings, so a reread after Clear gives the
                // value just set.
                RegFuncs.WriteAppSettings("General", "IntlToothNum", (int)value);
            }
        }

        public EBusinessRuleRegion BusinessRegion
        {
            get
            {
                return BussinessRegionGetter.BusinessRuleRegion;
            }
        }

        /// <summary>
        /// Returns the most recent month end closeout date.
        /// </summary>
        public DateTime LastMonthEndCloseoutDate
        {
            get
            {
                // MinValue doubles as "not loaded", so the legacy call runs on the first read
                // after construction, Clear or Refresh.
                if (_lastMonthEndCloseout == DateTime.MinValue)
                    _lastMonthEndCloseout = LegacyFuncs.LastMonthEndCloseDate();

                return _lastMonthEndCloseout;
            }
        }

        /// <summary>
        /// A day is open only when the default schedule marks it open and no exception for that day
        /// has Closed_flag 1; with no default schedule found the result is false. endRangeDate only
        /// bounds the exception query, and con is passed to both loads.
        /// </summary>
        public bool PracticeOpenOnDay(DateTime theDay, DateTime endRangeDate, Connection con = null)
        {
            bool practiceOpenOnDay = false;
            if (_practiceDefaultSchedule == null)
            {
                _practiceDefaultSchedule = PracticeSchedule.GetDefaultPracticeSchedule(con);
            }
            if (_practiceDefaultSchedule != null)
            {
                practiceOpenOnDay = _practiceDefaultSchedule.PracticeOpenOnDay(theDay);
            }
            if (practiceOpenOnDay)
            {
                // Exceptions are fetched only for days the schedule marks open, because here an
                // exception can only turn an open day into a closed one.
                _practiceScheduleExceptionList = PracticeScheduleException.GetPracticeScheduleExceptions(con, theDay, endRangeDate);
                PracticeScheduleException scheduleException = PracticeScheduleException.GetPracticeScheduleException(theDay, _practiceScheduleExceptionList);
                if (scheduleException != null)
                {
                    if (scheduleException.Closed_flag == 1)
                    {
                        practiceOpenOnDay = false;
                    }
                }
            }
            return practiceOpenOnDay;
        }

        #endregion

        #region IPOAssistInfoChanged Implementation
        public event InfoChanged InfoChangedEvent;

        public void OnInfoChanged(POAEventArgs e)
        {
            // Raised with a null sender, whereas OnInfoChanging passes this.
            if (InfoChangedEvent != null)
                InfoChangedEvent(null, e);
        }


        #endregion

        #region IPOAssist Implementation
        /// <summary>
        /// Unlike Refresh, raising the event is optional, and its reason is ObjectCleared.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            this.numberSystemRead = false;
            _practice = null;
            _lastMonthEndCloseout = DateTime.MinValue;
            if (FireClearEvent)
                this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }

        public void Refresh()
        {
            this.Refresh(null);
        }

        /// <summary>
        /// Resets the same cached state as Clear, and always raises ObjectRefreshed.
        /// </summary>
        public void Refresh(Connection con)
        {
            this.numberSystemRead = false;
            _practice = null;
            _lastMonthEndCloseout = DateTime.MinValue;
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion

        #region IPOAssistInfoChanging Implementation
        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this, e);
        }
        #endregion
    } // Practice
}
