/*
 * Represents one row of the paymentagreementview view, mapped column by column through the
 * TableMapping and ColumnMapping attributes, plus figures that a native utility library computes
 * for the agreement. Those figures are fetched lazily: the first property that needs them calls
 * DTXUTIL_GetPAData with AgreementId and AsOfDate and caches the filled PaymentAgreementInfo.
 * Changing AsOfDate discards the cache, so the next read fetches again. The native amounts are
 * whole cents and are divided by 100 when read. Helper properties build display names, interval
 * text and phone strings from the mapped columns.
 */
using System;

using Pelnero.Common.Entities;
using Rallato.Common.Finance;
using Rallato.PORep;
using Rallato.Persist;
using System.Runtime.InteropServices;

namespace Rallato.POAssist.Finance
{
    [TableMapping("paymentagreementview")]
    public class PaymentAgreementWithDataRecord : IPaymentAgreementWithData, IComparable
    {
        internal const string DTXUTILS = "RallatoUtils_Dll.dll";
        
        /// <summary>
        /// Declares the native entry point in the library named by DTXUTILS, using StdCall. The
        /// PaymentAgreementInfo object is passed as a pointer to its sequential layout, and the
        /// properties read whatever it holds after the call.
        /// </summary>
        [DllImport(DTXUTILS, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int DTXUTIL_GetPAData(int PAId, int dAsOfDate, [MarshalAs(UnmanagedType.LPStruct)] PaymentAgreementInfo data);

        /// <summary>
        /// Cached native figures; null means they have not yet been fetched for the current
        /// AsOfDate.
        /// </summary>
        private PaymentAgreementInfo _PAData;
        /// <summary>
        /// Defaults to today's date at construction, so figures are computed as of that day unless
        /// AsOfDate is set before the first read.
        /// </summary>
        private DateTime asOfDate = DateTime.Today;

        public PaymentAgreementWithDataRecord()
        {
        }

        [ColumnMapping("Guarid")]
        public int Guarid { get; set; }
        
        [ColumnMapping("Firstname")]
        public string Firstname { get; set; }
 
        [ColumnMapping("Mi")]
        public string Mi { get; set; }
  
        [ColumnMapping("Lastname")]
        public string Lastname { get; set; }

        [ColumnMapping("Provid1")]
        public string Provid1 { get; set; }

        [ColumnMapping("Billingtype")]
        public Byte Billingtype { get; set; }

        [ColumnMapping("Descript")]
        public string BTDescription { get; set; }

        [ColumnMapping("AgreementId")]
        public Int32 AgreementId { get; set; }

        [ColumnMapping("Interval")]
        public Byte Interval { get; set; }

        [ColumnMapping("Paymentamt")]
        public Decimal Paymentamt { get; set; }

        [ColumnMapping("Panotecount")]
        public Int32 Panotecount { get; set; }

        [ColumnMapping("Guarnotecount")]
        public Int32 Guarnotecount { get; set; }

        [ColumnMapping("Agreementdate")]
        public DateTime Agreementdate { get; set; }

        [ColumnMapping("Pabalance")]
        public Decimal Pabalance { get; set; }

        [ColumnMapping("Firstpaymentdate")]
        public DateTime Firstpaymentdate { get; set; }
        
        [ColumnMapping("Paymentcount")]
        public Int16 Paymentcount { get; set; }
        
        [ColumnMapping("Phone")]
        public string Phone { get; set; }

        [ColumnMapping("Workphone")]
        public string Workphone { get; set; }

        [ColumnMapping("Pager")]
        public string MobilePhone { get; set; }

        [ColumnMapping("Balance")]
        public Decimal FamilyBalance { get; set; }

        [ColumnMapping("Lastpaydate")]
        public DateTime Lastpaydate { get; set; }

        public string LastpaydateStr
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                // A value at or before one day past DateTime.MinValue, such as an unset date,
                // yields empty text instead of a date.
                if (Lastpaydate <= DateTime.MinValue.AddDays(1))
                {
                    return string.Empty;
                }
                else
                {
                    return Lastpaydate.ToShortDateString();
                }
            }
        }

        [ColumnMapping("Lastpayamt")]
        public Decimal Lastpayamt { get; set; }

        [ColumnMapping("Lastbillingdate")]
        public DateTime Lastbillingdate { get; set; }
        
        [ColumnMapping("Aging0to30")]
        public Decimal Aging0to30 { get; set; }
        
        [ColumnMapping("Aging31to60")]
        public Decimal Aging31to60 { get; set; }
        
        [ColumnMapping("Aging61to90")]
        public Decimal Aging61to90 { get; set; }
        
        [ColumnMapping("Aging91plus")]
        public Decimal Aging91plus { get; set; }
        
        [ColumnMapping("Token")]
        public string Token { get; set; }
       
        [ColumnMapping("ConsentId")]
        public Int32 ConsentId { get; set; }
        
        [ColumnMapping("LastFour")]
        public string LastFour { get; set; }
        
        [ColumnMapping("ExpirationDate")]
        public DateTime ExpirationDate { get; set; }
        
        [ColumnMapping("CardType")]
        public Byte CardType { get; set; }

        /// <summary>
        /// Example: Lastname Doe, Firstname Jane and Mi Q give "Doe, Jane Q. " with a trailing
        /// space. With an empty first name only the last name is returned, and the middle initial
        /// is dropped.
        /// </summary>
        public string Name_LFM
        {
            get
            {
                string name = Lastname;
                if (Firstname.Length > 0)
                {
                    name = name + ", " + Firstname + " ";
                    if (Mi.Length > 0)
                    {
                        name = name + Mi + ". ";
                    }
                }
                return name;
            }
        }
        public string Name_FML
        {
            get
            {
                // Example: "Jane Q. Doe". An empty Mi gives "Jane Doe", and an empty first name
                // leaves a leading space.
                string name = Firstname + " ";
                if (Mi.Length > 0)
                {
                    name = name + Mi + ". ";
                }
                name = name + Lastname; 
                return name;
            }
        }

        public bool HasAgreementNote
        {
            get
            {
                if (Panotecount > 0) return true;
                return false;
            }
        }

        public bool HasGuarantorNote
        {
            get
            {
                if (Guarnotecount > 0) return true;
                return false;
            }
        }

        public string IntervalString
        {
            get
            {
                string intervalString = string.Empty;
                // Interval is stored as a byte and cast to EPaymentAgreementInterval; any value
                // outside the four named cases gives empty text.
                switch ((EPaymentAgreementInterval)Interval)
                {
                    case EPaymentAgreementInterval.Monthly:
                        intervalString = "Monthly";
                        break;
                    case EPaymentAgreementInterval.SemiMonthly:
                        intervalString = "Semi-Monthly";
                        break;
                    case EPaymentAgreementInterval.BiWeekly:
                        intervalString = "Bi-Weekly";
                        break;
                    case EPaymentAgreementInterval.Weekly:
                        intervalString = "Weekly";
                        break;
                    default:
                        intervalString = string.Empty;
                        break;
                }
                return intervalString;
            }
        }

        private void EnsurePaymentAgreementInfoIsLoaded()
        {
            // The date is converted by RALLATODateConverter.ToRallatoDate into the integer form
            // the native call takes. The object is created before the call so the native side has
            // somewhere to write.
            if (_PAData == null)
            {
                _PAData = new PaymentAgreementInfo();
                DTXUTIL_GetPAData(AgreementId, RALLATODateConverter.ToRallatoDate(AsOfDate), _PAData);
            }
        }

        public DateTime AsOfDate
        {
            get { return asOfDate; }
            set
            {
                // Setting the same date keeps the cache. A different date drops it, along with any
                // value set through RemainingBalance.
                if (value != asOfDate)
                {
                    asOfDate = value;
                    _PAData = null;
                }
            }
        }

        public decimal AmtPastDue
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                // Native amounts are in cents: 12345 becomes 123.45.
                return (decimal)_PAData.AmtPastDue / 100;
            }
        }

        public int NumberofPaymentsMissed
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                return _PAData.MissedPmts;
            }
        }

        public decimal AmountDue
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                return (decimal)_PAData.AmtDue / 100;
            }
        }

        public decimal RemainingBalance
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                return (decimal)_PAData.RemainingBal / 100;
            }
            set
            {
                EnsurePaymentAgreementInfoIsLoaded();
                // Converts to cents by flooring: 12.345 gives 1234 (12.34), and -1.005 gives -101.
                // Only the cached object changes; nothing is written to the database or sent to
                // the native library, and a later AsOfDate change discards the value.
                int newRemainingBalance = (int)Math.Floor(value * 100);
                _PAData.RemainingBal = newRemainingBalance;
            }
        }

        public void SetRemainingBalance(decimal newValue)
        {
            RemainingBalance = newValue;
        }

        public int RemainingPaymentCount
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                return _PAData.RemainingPmts;
            }
        }

        public DateTime NextPaymentDate
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                return RALLATODateConverter.ToDateTime(_PAData.NextPmtDate);
            }
        }

        public string NextPaymentDateStr
        {
            get
            {
                EnsurePaymentAgreementInfoIsLoaded();
                // RemainingBal is in cents, so a value below 1 means nothing is left (zero or
                // negative) and no next date is shown.
                if (_PAData.RemainingBal < 1)
                {
                    // PA Balance is Paid
                    return string.Empty;
                }
                return RALLATODateConverter.ToDateTime(_PAData.NextPmtDate).ToShortDateString();

            }
        }

        private string ParsePhoneNumber(string number)
        {
            string outNumber = string.Empty;
            // Only 10- or 7-character strings are formatted; for example, 5551234567 becomes (555)
            // 123-4567. Any other length gives empty text. long.Parse throws FormatException if
            // the text is not a valid number.
            if (number.Length == 10)
            {
                outNumber = string.Format("{0:(###) ###-####}", long.Parse(number));
            }
            else if (number.Length == 7)
            {
                outNumber = string.Format("{0:###-####}", long.Parse(number));
            }        
            return outNumber;

        }

        public int CompareTo(object obj)
        {
            // Orders by guarantor id. obj must be a PaymentAgreementWithDataRecord, or the cast
            // throws InvalidCastException.
            return Guarid.CompareTo(((PaymentAgreementWithDataRecord)obj).Guarid);
        }

        public string PhoneStr
        {
            get
            {
                return ParsePhoneNumber(Phone);
            }
        }

        public string WorkPhoneStr
        {
            get
            {
                return ParsePhoneNumber(Workphone);
            }
        }
        public string MobilePhoneStr
        {
            get
            {
                return ParsePhoneNumber(MobilePhone);
            }
        }



        /// <summary>
        /// Field order, sizes and one-byte packing must match the native structure the call fills.
        /// NextPmtDate is in the integer form read by RALLATODateConverter.ToDateTime, and
        /// RemainingBal, AmtPastDue and AmtDue are in cents.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class PaymentAgreementInfo
        {
            public Int32 NextPmtDate;		
            public Int32 RemainingBal;
            public Int32 AmtPastDue;
            public Int32 AmtDue;
            public Int32 RemainingPmts;
            /// <summary>
            /// A single byte, widened to int by NumberofPaymentsMissed; with Pack = 1 the next
            /// field follows it with no padding.
            /// </summary>
            public byte MissedPmts;
            public Int32 LastPmtDate;
            public Int32 LastPmtAmt;
        }	
    }
}
