/*
 * Holds one payment agreement row and derives its progress from the guarantor's payments. Column
 * setters only mark the record dirty. The derived figures rest on a paid total and a last payment
 * amount and date, which RefreshPaymentAgreementInfo reads on a fresh connection and EnsureInfo
 * loads on first use. PaymentDate turns a payment index into a scheduled date, PaymentsDueByToday
 * counts the scheduled dates up to today, and the past-due, missed, next-payment and remaining
 * figures combine that count with PmtAmount and the paid total. Payments recorded later are not
 * seen until RefreshPaymentAgreementInfo runs again.
 */
namespace Rallato.PORep.Finance
{
	using System;
	using System.Collections.Generic;
	using Rallato.Common.Finance;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;
	using SPParamTuple = Rallato.Persist.Common.SPParamTuple;

	/// <summary>
	/// A payment agreement of a guarantor: the balance agreed on PADate, paid in PmtCount payments of
	/// PmtAmount every Interval from FirstPmtDate, with its finance and late charge terms. The
	/// figures below the columns (remaining balance, past due, next payment) come from the
	/// guarantor's payments since PADate (RefreshPaymentAgreementInfo).
	/// </summary>
	[TableMapping("PmtAgree_dat")]
	[DefineFilter("ForGuarantor", "GuarId = ?", "@GuarId")]
	public class PmtAgreeRecord : Persistent
	{
		private int m_pAID;
		private int m_guarId;
		private byte m_type;
		private DateTime m_pADate;
		private decimal m_pABalance;
		private decimal m_pmtAmount;
		private DateTime m_firstPmtDate;
		private EPaymentAgreementInterval m_interval;
		private short m_pmtCount;
		private decimal m_minBalanceToCharge;
		private decimal m_financeChargePercent;
		private decimal m_lateChargePercent;
		private decimal m_minLateCharge;
		private byte m_gracePeriod;
		private string m_description = string.Empty;
		private int m_creditCardTokenId;
		/// <summary>
		/// Not mapped to columns: these four fields are filled only by RefreshPaymentAgreementInfo
		/// and are never saved with the row.
		/// </summary>
		private decimal m_paid;
		private decimal m_lastPaymentAmount;
		private DateTime m_lastPaymentDate;
		private bool m_infoLoaded;

		public PmtAgreeRecord()
		{
		}

		/// <summary>
		/// The database assigns the key on insert, so a new agreement has 0 here until it is
		/// stored.
		/// </summary>
		[ColumnMapping("PAId"), AutoNumber]
		public int PAID
		{
			get { return m_pAID; }
			set { if (m_pAID != value) { KeyValueChanged = true; Dirty = true; m_pAID = value; } }
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { if (m_guarId != value) { Dirty = true; m_guarId = value; } }
		}

		[ColumnMapping("Type")]
		public byte Type
		{
			get { return m_type; }
			set { if (m_type != value) { Dirty = true; m_type = value; } }
		}

		[ColumnMapping("PADate")]
		public DateTime PADate
		{
			get { return m_pADate; }
			set { if (m_pADate != value) { Dirty = true; m_pADate = value; } }
		}

		[ColumnMapping("PABalance")]
		public decimal PABalance
		{
			get { return m_pABalance; }
			set { if (m_pABalance != value) { Dirty = true; m_pABalance = value; } }
		}

		[ColumnMapping("PmtAmount")]
		public decimal PmtAmount
		{
			get { return m_pmtAmount; }
			set { if (m_pmtAmount != value) { Dirty = true; m_pmtAmount = value; } }
		}

		[ColumnMapping("FirstPmtDate")]
		public DateTime FirstPmtDate
		{
			get { return m_firstPmtDate; }
			set { if (m_firstPmtDate != value) { Dirty = true; m_firstPmtDate = value; } }
		}

		[ColumnMapping("PmtInterval")]
		public EPaymentAgreementInterval Interval
		{
			get { return m_interval; }
			set { if (m_interval != value) { Dirty = true; m_interval = value; } }
		}

		[ColumnMapping("PmtCount")]
		public short PmtCount
		{
			get { return m_pmtCount; }
			set { if (m_pmtCount != value) { Dirty = true; m_pmtCount = value; } }
		}

		[ColumnMapping("MinBalanceToCharge")]
		public decimal MinBalanceToCharge
		{
			get { return m_minBalanceToCharge; }
			set { if (m_minBalanceToCharge != value) { Dirty = true; m_minBalanceToCharge = value; } }
		}

		[ColumnMapping("FinanceChargePct")]
		public decimal FinanceChargePercent
		{
			get { return m_financeChargePercent; }
			set { if (m_financeChargePercent != value) { Dirty = true; m_financeChargePercent = value; } }
		}

		[ColumnMapping("LateChargePct")]
		public decimal LateChargePercent
		{
			get { return m_lateChargePercent; }
			set { if (m_lateChargePercent != value) { Dirty = true; m_lateChargePercent = value; } }
		}

		[ColumnMapping("MinLateCharge")]
		public decimal MinLateCharge
		{
			get { return m_minLateCharge; }
			set { if (m_minLateCharge != value) { Dirty = true; m_minLateCharge = value; } }
		}

		[ColumnMapping("GracePeriod")]
		public byte GracePeriod
		{
			get { return m_gracePeriod; }
			set { if (m_gracePeriod != value) { Dirty = true; m_gracePeriod = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		[ColumnMapping("CreditCardTokenId")]
		public int CreditCardTokenId
		{
			get { return m_creditCardTokenId; }
			set { if (m_creditCardTokenId != value) { Dirty = true; m_creditCardTokenId = value; } }
		}

		/// <summary>
		/// The agreement of the guarantor guarId, or null when there is none.
		/// </summary>
		public static PmtAgreeRecord GetPmtAgreementForGuar(int guarId, IConnection con)
		{
			// The always-true predicate takes the first loaded agreement when the filter matches
			// more than one row for the guarantor.
			return EntityCollection<PmtAgreeRecord>.LoadByFilter(con, "ForGuarantor", guarId).Find(a => true);
		}

		/// <summary>
		/// Reads the guarantor's payments made since the agreement date again.
		/// </summary>
		public void RefreshPaymentAgreementInfo()
		{
			// Resetting first keeps a repeated refresh from adding the same payments twice and
			// leaves 0 and MinValue when no payment matches.
			m_paid = 0;
			m_lastPaymentAmount = 0;
			m_lastPaymentDate = DateTime.MinValue;
			using (Connection con = Manager.GetNewConnection())
			{
				// Payments on the agreement date itself count. Ordering by date makes the last row
				// read the latest payment, which the loop leaves in the last-payment fields.
				List<object> rows = con.ExecuteSQLQuerySelect("SELECT Date, Amount FROM Payment_dat WHERE GuarId = ? AND Date >= ? ORDER BY Date",
					new SPParamTuple("GuarId", m_guarId), new SPParamTuple("PADate", m_pADate));
				foreach (List<object> row in rows)
				{
					m_lastPaymentDate = Convert.ToDateTime(row[0]);
					// Payments are summed by magnitude, so a stored -50 adds 50 to the paid total.
					m_lastPaymentAmount = Math.Abs(Convert.ToDecimal(row[1]));
					m_paid += m_lastPaymentAmount;
				}
			}
			// Set only after the query succeeds; if it throws, the flag stays false and the next
			// EnsureInfo reads again.
			m_infoLoaded = true;
		}

		private void EnsureInfo()
		{
			if (!m_infoLoaded)
				RefreshPaymentAgreementInfo();
		}

		/// <summary>
		/// The date of scheduled payment n (0 the first).
		/// </summary>
		private DateTime PaymentDate(int n)
		{
			switch (m_interval)
			{
				case EPaymentAgreementInterval.Weekly: return m_firstPmtDate.AddDays(7 * n);
				case EPaymentAgreementInterval.BiWeekly: return m_firstPmtDate.AddDays(14 * n);
				// Odd indexes fall 15 days after even ones: from Jan 1, n=0..3 give Jan 1, Jan 16,
				// Feb 1 and Feb 16.
				case EPaymentAgreementInterval.SemiMonthly: return m_firstPmtDate.AddMonths(n / 2).AddDays(n % 2 * 15);
				// Monthly and any other interval: AddMonths clamps to the month's end, so from Jan
				// 31 the second payment falls on the last day of February.
				default: return m_firstPmtDate.AddMonths(n);
			}
		}

		/// <summary>
		/// The scheduled payments due by today.
		/// </summary>
		private int PaymentsDueByToday
		{
			get
			{
				int n = 0;
				// A payment dated today counts as due, and the count never exceeds PmtCount even
				// when the schedule ended long ago.
				while (n < m_pmtCount && PaymentDate(n) <= DateTime.Today)
					n++;
				return n;
			}
		}

		public decimal RemainingBalance
		{
			// Overpayment clamps to 0 instead of turning negative.
			get { EnsureInfo(); return Math.Max(0, m_pABalance - m_paid); }
		}

		public int RemainingPaymentCount
		{
			// Rounds up, so a partial last payment still counts: 250 remaining at 100 gives 3. A
			// PmtAmount of zero or less gives 0 rather than dividing.
			get { return m_pmtAmount <= 0 ? 0 : (int)Math.Ceiling(RemainingBalance / m_pmtAmount); }
		}

		public decimal LastPaymentAmount
		{
			get { EnsureInfo(); return m_lastPaymentAmount; }
		}

		public DateTime LastPaymentDate
		{
			get { EnsureInfo(); return m_lastPaymentDate; }
		}

		/// <summary>
		/// The next scheduled payment after today, DateTime.MinValue once the schedule is over.
		/// </summary>
		public DateTime NextPaymentDate
		{
			get
			{
				int n = PaymentsDueByToday;
				// Index n is the first payment dated after today, since the count already includes
				// today's. MinValue comes back once every scheduled date has passed or the balance
				// is paid off.
				return n < m_pmtCount && RemainingBalance > 0 ? PaymentDate(n) : DateTime.MinValue;
			}
		}

		/// <summary>
		/// What the scheduled payments due by today add up to beyond what was paid, at most the
		/// remaining balance.
		/// </summary>
		public decimal AmtPastDue
		{
			get
			{
				EnsureInfo();
				// Example: 3 payments of 100 due and 180 paid gives 120; with 90 remaining the
				// result is 90, and being ahead of schedule gives 0.
				decimal pastDue = PaymentsDueByToday * m_pmtAmount - m_paid;
				return Math.Max(0, Math.Min(pastDue, RemainingBalance));
			}
		}

		public int NumberOfPaymentsMissed
		{
			// Truncates: 120 past due at 100 a payment counts as 1 missed payment.
			get { return m_pmtAmount <= 0 ? 0 : (int)(AmtPastDue / m_pmtAmount); }
		}

		/// <summary>
		/// Due now: what is past due.
		/// </summary>
		public decimal AmountDue
		{
			get { return AmtPastDue; }
		}

		public string AgreementString
		{
			get
			{
				// Currency and short date follow the current culture, and the interval prints as
				// its enum name.
				return string.Format("{0:C} {1} x {2} from {3:d}, balance {4:C}", m_pmtAmount, m_interval, m_pmtCount, m_firstPmtDate, RemainingBalance);
			}
		}
	}
}
