/*
 * Holds one row of the Totals_dat table: monthly and year-to-date money amounts and patient and
 * event counts for a single key of type, month, year and provider. Each property keeps its value
 * in a private field. Its setter raises Dirty only when the new value differs from the stored one,
 * and the four key setters also raise KeyValueChanged. A record either starts empty from the
 * parameterless constructor or is filled by the keyed constructor through the base class Load. The
 * static LoadAll reads every row of the mapped type through a freshly created connection.
 */
using System;

using Rallato.PORep;
using Rallato.Persist;
using Rallato.PORep.Forms;
using Core = Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
	/// <summary>
	/// One row of monthly and year-to-date totals. The key is Type, Month, Year and ProviderId
	/// taken together, so each combination has its own row.
	/// </summary>
	[TableMapping("Totals_dat")]
	public partial class TotalsRecord:Persistent
	{
		/// <summary>
		/// Leaves every field at its default: zero for amounts and counts, and null for ProviderId.
		/// </summary>
		public TotalsRecord()
		{
		}

		/// <summary>
		/// Arguments reach Load in key column order. Swapping month and year looks up a different
		/// key.
		/// </summary>
		public TotalsRecord(int type, int month, int year, string providerId)
		{
			// The four values go to Load exactly as given, with no range or null checks here. A
			// month of 13 or a null providerId is passed through unchanged.
			Load(type, month, year, providerId);
		}

		/// <summary>
		/// Stays 0 until the setter or a load assigns it. A new TotalsRecord therefore starts with
		/// the key 0, 0, 0, null.
		/// </summary>
		private int m_type;
		/// <summary>
		/// Part of the composite key and supplied by the caller, since it is not marked AutoNumber.
		/// </summary>
		[ColumnMapping("Type"), KeyColumn]
		public int Type
		{
			get 
			{
				return m_type;
			}
			set
			{
				// Key setters flag KeyValueChanged as well as Dirty, but only when the value
				// differs. Reassigning the current key leaves both flags as they were.
				if(m_type != value)
				{
					// Nothing in this class clears either flag. Changing Type from 1 to 2 and back
					// to 1 leaves both true, although the key again equals its starting value.
					KeyValueChanged = true;
					Dirty = true;
				}

				// The field is written after the comparison, so the test sees the old value
				// against the new one. Writing it first would make the test always false, and no
				// change would ever be flagged.
				m_type = value;
			}
		}

		private int m_month;
		/// <summary>
		/// Month has no bounds check. Any int, including 0 or negative values, is stored and
		/// flagged as a key change.
		/// </summary>
		[ColumnMapping("Month"), KeyColumn]
		public int Month
		{
			get 
			{
				return m_month;
			}
			set
			{
				if(m_month != value)
				{
					KeyValueChanged = true;
					Dirty = true;
				}

				m_month = value;
			}
		}

		private int m_year;
		/// <summary>
		/// Year is held as a plain int with no century handling. Values such as 24 and 2024 are
		/// distinct keys.
		/// </summary>
		[ColumnMapping("Year"), KeyColumn]
		public int Year
		{
			get 
			{
				return m_year;
			}
			set
			{
				if(m_year != value)
				{
					KeyValueChanged = true;
					Dirty = true;
				}

				m_year = value;
			}
		}

		/// <summary>
		/// Null is the default. Null and the empty string compare unequal, so setting "" on a fresh
		/// record flags a key change.
		/// </summary>
		private string m_providerId;
		[ColumnMapping("ProviderId"), KeyColumn]
		public string ProviderId
		{
			get 
			{
				return m_providerId;
			}
			set
			{
				// String != compares contents, so an equal string from another source does not
				// count as a key change. Null to null is also unchanged.
				if(m_providerId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
				}

				m_providerId = value;
			}
		}

		private int m_begMonth;
		/// <summary>
		/// Nothing ties BegMonth to Month or BegYear to Year. Any pair of values is accepted, even
		/// one that falls after the row's own month and year.
		/// </summary>
		[ColumnMapping("BegMonth")]
		public int BegMonth
		{
			get 
			{
				return m_begMonth;
			}
			set
			{
				// BegMonth and BegYear are ordinary columns, not part of the key. Changing them
				// marks the row dirty but never sets KeyValueChanged.
				if(m_begMonth != value)
				{
					Dirty = true;
				}

				m_begMonth = value;
			}
		}

		private int m_begYear;
		[ColumnMapping("BegYear")]
		public int BegYear
		{
			get 
			{
				return m_begYear;
			}
			set
			{
				if(m_begYear != value)
				{
					Dirty = true;
				}

				m_begYear = value;
			}
		}

		/// <summary>
		/// Every decimal field starts at 0m. Assigning 0 to a fresh record therefore leaves Dirty
		/// unchanged.
		/// </summary>
		private decimal m_totalCharges;
		[ColumnMapping("TotalCharges")]
		public decimal TotalCharges
		{
			get 
			{
				return m_totalCharges;
			}
			set
			{
				// Decimal equality ignores trailing zeros. With 10.5 stored, assigning 10.50
				// compares equal and does not mark the row dirty. The same holds for every decimal
				// setter below.
				if(m_totalCharges != value)
				{
					// Dirty is only ever set to true here, never back to false, so undoing an edit
					// by hand does not clear it.
					Dirty = true;
				}

				m_totalCharges = value;
			}
		}

		private decimal m_insCharges;
		[ColumnMapping("InsCharges")]
		public decimal InsCharges
		{
			get 
			{
				return m_insCharges;
			}
			set
			{
				if(m_insCharges != value)
				{
					Dirty = true;
				}

				m_insCharges = value;
			}
		}

		private decimal m_adjCharges;
		[ColumnMapping("AdjCharges")]
		public decimal AdjCharges
		{
			get 
			{
				return m_adjCharges;
			}
			set
			{
				if(m_adjCharges != value)
				{
					Dirty = true;
				}

				m_adjCharges = value;
			}
		}

		private decimal m_finCharges;
		[ColumnMapping("FinCharges")]
		public decimal FinCharges
		{
			get 
			{
				return m_finCharges;
			}
			set
			{
				if(m_finCharges != value)
				{
					Dirty = true;
				}

				m_finCharges = value;
			}
		}

		private decimal m_guarPmts;
		[ColumnMapping("GuarPmts")]
		public decimal GuarPmts
		{
			get 
			{
				return m_guarPmts;
			}
			set
			{
				if(m_guarPmts != value)
				{
					Dirty = true;
				}

				m_guarPmts = value;
			}
		}

		private decimal m_insPmts;
		[ColumnMapping("InsPmts")]
		public decimal InsPmts
		{
			get 
			{
				return m_insPmts;
			}
			set
			{
				if(m_insPmts != value)
				{
					Dirty = true;
				}

				m_insPmts = value;
			}
		}

		private decimal m_adjPmt;
		[ColumnMapping("AdjPmt")]
		public decimal AdjPmt
		{
			get 
			{
				return m_adjPmt;
			}
			set
			{
				if(m_adjPmt != value)
				{
					Dirty = true;
				}

				m_adjPmt = value;
			}
		}

		private decimal m_specAdjCharges;
		[ColumnMapping("SpecAdjCharges")]
		public decimal SpecAdjCharges
		{
			get 
			{
				return m_specAdjCharges;
			}
			set
			{
				if(m_specAdjCharges != value)
				{
					Dirty = true;
				}

				m_specAdjCharges = value;
			}
		}

		private decimal m_specAdjPmts;
		[ColumnMapping("SpecAdjPmts")]
		public decimal SpecAdjPmts
		{
			get 
			{
				return m_specAdjPmts;
			}
			set
			{
				if(m_specAdjPmts != value)
				{
					Dirty = true;
				}

				m_specAdjPmts = value;
			}
		}

		private decimal m_lateChargesMTD;
		[ColumnMapping("LateChargesMTD")]
		public decimal LateChargesMTD
		{
			get 
			{
				return m_lateChargesMTD;
			}
			set
			{
				if(m_lateChargesMTD != value)
				{
					Dirty = true;
				}

				m_lateChargesMTD = value;
			}
		}

		private decimal m_lateChargesYTD;
		[ColumnMapping("LateChargesYTD")]
		public decimal LateChargesYTD
		{
			get 
			{
				return m_lateChargesYTD;
			}
			set
			{
				if(m_lateChargesYTD != value)
				{
					Dirty = true;
				}

				m_lateChargesYTD = value;
			}
		}

		private decimal m_curPmtAgreeBalance;
		[ColumnMapping("CurPmtAgreeBalance")]
		public decimal CurPmtAgreeBalance
		{
			get 
			{
				return m_curPmtAgreeBalance;
			}
			set
			{
				if(m_curPmtAgreeBalance != value)
				{
					Dirty = true;
				}

				m_curPmtAgreeBalance = value;
			}
		}

		private decimal m_rec_0;
		/// <summary>
		/// Rec_0, Rec_30, Rec_60 and Rec_90 are four independent columns. No setter checks or
		/// updates one against the others or against any balance field.
		/// </summary>
		[ColumnMapping("Rec_0")]
		public decimal Rec_0
		{
			get 
			{
				return m_rec_0;
			}
			set
			{
				if(m_rec_0 != value)
				{
					Dirty = true;
				}

				m_rec_0 = value;
			}
		}

		private decimal m_rec_30;
		[ColumnMapping("Rec_30")]
		public decimal Rec_30
		{
			get 
			{
				return m_rec_30;
			}
			set
			{
				if(m_rec_30 != value)
				{
					Dirty = true;
				}

				m_rec_30 = value;
			}
		}

		private decimal m_rec_60;
		[ColumnMapping("Rec_60")]
		public decimal Rec_60
		{
			get 
			{
				return m_rec_60;
			}
			set
			{
				if(m_rec_60 != value)
				{
					Dirty = true;
				}

				m_rec_60 = value;
			}
		}

		private decimal m_rec_90;
		[ColumnMapping("Rec_90")]
		public decimal Rec_90
		{
			get 
			{
				return m_rec_90;
			}
			set
			{
				if(m_rec_90 != value)
				{
					Dirty = true;
				}

				m_rec_90 = value;
			}
		}

		private decimal m_payPlan;
		/// <summary>
		/// PayPlan is stored as given. No code here relates it to CurPmtAgreeBalance or MissedPmts.
		/// </summary>
		[ColumnMapping("PayPlan")]
		public decimal PayPlan
		{
			get 
			{
				return m_payPlan;
			}
			set
			{
				if(m_payPlan != value)
				{
					Dirty = true;
				}

				m_payPlan = value;
			}
		}

		private decimal m_creditBalance;
		/// <summary>
		/// No sign check is made, so a negative amount is stored like any other value.
		/// </summary>
		[ColumnMapping("CreditBalance")]
		public decimal CreditBalance
		{
			get 
			{
				return m_creditBalance;
			}
			set
			{
				if(m_creditBalance != value)
				{
					Dirty = true;
				}

				m_creditBalance = value;
			}
		}

		private decimal m_begBalance;
		/// <summary>
		/// BegBalance and BegBalanceYTD map to separate columns. Setting one leaves the other as it
		/// was.
		/// </summary>
		[ColumnMapping("BegBalance")]
		public decimal BegBalance
		{
			get 
			{
				return m_begBalance;
			}
			set
			{
				if(m_begBalance != value)
				{
					Dirty = true;
				}

				m_begBalance = value;
			}
		}

		private decimal m_tXPlanned;
		/// <summary>
		/// TXPlanned and SchedTXPlanned are separate columns with no enforced relation. The second
		/// may exceed the first without any complaint here.
		/// </summary>
		[ColumnMapping("TXPlanned")]
		public decimal TXPlanned
		{
			get 
			{
				return m_tXPlanned;
			}
			set
			{
				if(m_tXPlanned != value)
				{
					Dirty = true;
				}

				m_tXPlanned = value;
			}
		}

		private decimal m_schedTXPlanned;
		[ColumnMapping("SchedTXPlanned")]
		public decimal SchedTXPlanned
		{
			get 
			{
				return m_schedTXPlanned;
			}
			set
			{
				if(m_schedTXPlanned != value)
				{
					Dirty = true;
				}

				m_schedTXPlanned = value;
			}
		}

		/// <summary>
		/// Counts of patients and events are int, while money amounts above are decimal.
		/// </summary>
		private int m_newPats;
		/// <summary>
		/// Counts accept any int, including negatives. Nothing here compares NewPats with TotalPats
		/// or ActivePats.
		/// </summary>
		[ColumnMapping("NewPats")]
		public int NewPats
		{
			get 
			{
				return m_newPats;
			}
			set
			{
				// The integer comparison is exact, so reassigning the same count leaves Dirty as
				// it was.
				if(m_newPats != value)
				{
					Dirty = true;
				}

				m_newPats = value;
			}
		}

		private int m_deletedPats;
		[ColumnMapping("DeletedPats")]
		public int DeletedPats
		{
			get 
			{
				return m_deletedPats;
			}
			set
			{
				if(m_deletedPats != value)
				{
					Dirty = true;
				}

				m_deletedPats = value;
			}
		}

		private int m_referredPats;
		[ColumnMapping("ReferredPats")]
		public int ReferredPats
		{
			get 
			{
				return m_referredPats;
			}
			set
			{
				if(m_referredPats != value)
				{
					Dirty = true;
				}

				m_referredPats = value;
			}
		}

		private int m_activePats;
		[ColumnMapping("ActivePats")]
		public int ActivePats
		{
			get 
			{
				return m_activePats;
			}
			set
			{
				if(m_activePats != value)
				{
					Dirty = true;
				}

				m_activePats = value;
			}
		}

		private int m_totalPats;
		/// <summary>
		/// TotalPats is stored on its own and is not computed from the male, female or age counts.
		/// Setting MalePats to 3 and FemalePats to 4 leaves TotalPats at whatever it held.
		/// </summary>
		[ColumnMapping("TotalPats")]
		public int TotalPats
		{
			get 
			{
				return m_totalPats;
			}
			set
			{
				if(m_totalPats != value)
				{
					Dirty = true;
				}

				m_totalPats = value;
			}
		}

		private int m_insuredPats;
		[ColumnMapping("InsuredPats")]
		public int InsuredPats
		{
			get 
			{
				return m_insuredPats;
			}
			set
			{
				if(m_insuredPats != value)
				{
					Dirty = true;
				}

				m_insuredPats = value;
			}
		}

		private int m_malePats;
		[ColumnMapping("MalePats")]
		public int MalePats
		{
			get 
			{
				return m_malePats;
			}
			set
			{
				if(m_malePats != value)
				{
					Dirty = true;
				}

				m_malePats = value;
			}
		}

		private int m_femalePats;
		[ColumnMapping("FemalePats")]
		public int FemalePats
		{
			get 
			{
				return m_femalePats;
			}
			set
			{
				if(m_femalePats != value)
				{
					Dirty = true;
				}

				m_femalePats = value;
			}
		}

		private int m_patsUnder12;
		/// <summary>
		/// PatsUnder12 and PatsOver65 are independent columns. Their sum is not checked against
		/// TotalPats.
		/// </summary>
		[ColumnMapping("PatsUnder12")]
		public int PatsUnder12
		{
			get 
			{
				return m_patsUnder12;
			}
			set
			{
				if(m_patsUnder12 != value)
				{
					Dirty = true;
				}

				m_patsUnder12 = value;
			}
		}

		private int m_patsOver65;
		[ColumnMapping("PatsOver65")]
		public int PatsOver65
		{
			get 
			{
				return m_patsOver65;
			}
			set
			{
				if(m_patsOver65 != value)
				{
					Dirty = true;
				}

				m_patsOver65 = value;
			}
		}

		private int m_families;
		[ColumnMapping("Families")]
		public int Families
		{
			get 
			{
				return m_families;
			}
			set
			{
				if(m_families != value)
				{
					Dirty = true;
				}

				m_families = value;
			}
		}

		private int m_missedPmts;
		[ColumnMapping("MissedPmts")]
		public int MissedPmts
		{
			get 
			{
				return m_missedPmts;
			}
			set
			{
				if(m_missedPmts != value)
				{
					Dirty = true;
				}

				m_missedPmts = value;
			}
		}

		private int m_recalls;
		/// <summary>
		/// Recalls, RecallsComp and PastRecallsComp are each set separately, and RecallsComp may
		/// exceed Recalls.
		/// </summary>
		[ColumnMapping("Recalls")]
		public int Recalls
		{
			get 
			{
				return m_recalls;
			}
			set
			{
				if(m_recalls != value)
				{
					Dirty = true;
				}

				m_recalls = value;
			}
		}

		private int m_recallsComp;
		[ColumnMapping("RecallsComp")]
		public int RecallsComp
		{
			get 
			{
				return m_recallsComp;
			}
			set
			{
				if(m_recallsComp != value)
				{
					Dirty = true;
				}

				m_recallsComp = value;
			}
		}

		private int m_pastRecallsComp;
		[ColumnMapping("PastRecallsComp")]
		public int PastRecallsComp
		{
			get 
			{
				return m_pastRecallsComp;
			}
			set
			{
				if(m_pastRecallsComp != value)
				{
					Dirty = true;
				}

				m_pastRecallsComp = value;
			}
		}

		private decimal m_lateCharges;
		/// <summary>
		/// LateCharges is a third column beside LateChargesMTD and LateChargesYTD. Writing any one
		/// of the three leaves the other two untouched.
		/// </summary>
		[ColumnMapping("LateCharges")]
		public decimal LateCharges
		{
			get 
			{
				return m_lateCharges;
			}
			set
			{
				if(m_lateCharges != value)
				{
					Dirty = true;
				}

				m_lateCharges = value;
			}
		}

		/// <summary>
		/// The year-to-date columns are stored separately from their monthly counterparts. No
		/// setter derives one from the other, so each must be assigned on its own.
		/// </summary>
		private decimal m_begBalanceYTD;
		[ColumnMapping("BegBalanceYTD")]
		public decimal BegBalanceYTD
		{
			get 
			{
				return m_begBalanceYTD;
			}
			set
			{
				if(m_begBalanceYTD != value)
				{
					Dirty = true;
				}

				m_begBalanceYTD = value;
			}
		}

		private decimal m_totalChargesYTD;
		[ColumnMapping("TotalChargesYTD")]
		public decimal TotalChargesYTD
		{
			get 
			{
				return m_totalChargesYTD;
			}
			set
			{
				if(m_totalChargesYTD != value)
				{
					Dirty = true;
				}

				m_totalChargesYTD = value;
			}
		}

		private decimal m_insChargesYTD;
		[ColumnMapping("InsChargesYTD")]
		public decimal InsChargesYTD
		{
			get 
			{
				return m_insChargesYTD;
			}
			set
			{
				if(m_insChargesYTD != value)
				{
					Dirty = true;
				}

				m_insChargesYTD = value;
			}
		}

		private decimal m_adjChargesYTD;
		[ColumnMapping("AdjChargesYTD")]
		public decimal AdjChargesYTD
		{
			get 
			{
				return m_adjChargesYTD;
			}
			set
			{
				if(m_adjChargesYTD != value)
				{
					Dirty = true;
				}

				m_adjChargesYTD = value;
			}
		}

		private decimal m_financeChargesYTD;
		/// <summary>
		/// The monthly counterpart is mapped as FinCharges, while this column is FinanceChargesYTD.
		/// The ColumnMapping text, not the property name, decides which column is read or written.
		/// </summary>
		[ColumnMapping("FinanceChargesYTD")]
		public decimal FinanceChargesYTD
		{
			get 
			{
				return m_financeChargesYTD;
			}
			set
			{
				if(m_financeChargesYTD != value)
				{
					Dirty = true;
				}

				m_financeChargesYTD = value;
			}
		}

		private decimal m_guarPmtsYTD;
		[ColumnMapping("GuarPmtsYTD")]
		public decimal GuarPmtsYTD
		{
			get 
			{
				return m_guarPmtsYTD;
			}
			set
			{
				if(m_guarPmtsYTD != value)
				{
					Dirty = true;
				}

				m_guarPmtsYTD = value;
			}
		}

		private decimal m_insPmtsYTD;
		[ColumnMapping("InsPmtsYTD")]
		public decimal InsPmtsYTD
		{
			get 
			{
				return m_insPmtsYTD;
			}
			set
			{
				if(m_insPmtsYTD != value)
				{
					Dirty = true;
				}

				m_insPmtsYTD = value;
			}
		}

		private decimal m_adjPmtYTD;
		[ColumnMapping("AdjPmtYTD")]
		public decimal AdjPmtYTD
		{
			get 
			{
				return m_adjPmtYTD;
			}
			set
			{
				if(m_adjPmtYTD != value)
				{
					Dirty = true;
				}

				m_adjPmtYTD = value;
			}
		}

		private int m_newPatsYTD;
		/// <summary>
		/// The YTD counts are ints like their monthly counterparts. The same rules apply: no bounds
		/// check, and Dirty is raised only on a real change.
		/// </summary>
		[ColumnMapping("NewPatsYTD")]
		public int NewPatsYTD
		{
			get 
			{
				return m_newPatsYTD;
			}
			set
			{
				if(m_newPatsYTD != value)
				{
					Dirty = true;
				}

				m_newPatsYTD = value;
			}
		}

		private int m_deletedPatsYTD;
		[ColumnMapping("DeletedPatsYTD")]
		public int DeletedPatsYTD
		{
			get 
			{
				return m_deletedPatsYTD;
			}
			set
			{
				if(m_deletedPatsYTD != value)
				{
					Dirty = true;
				}

				m_deletedPatsYTD = value;
			}
		}

		private int m_referredPatsYTD;
		[ColumnMapping("ReferredPatsYTD")]
		public int ReferredPatsYTD
		{
			get 
			{
				return m_referredPatsYTD;
			}
			set
			{
				if(m_referredPatsYTD != value)
				{
					Dirty = true;
				}

				m_referredPatsYTD = value;
			}
		}

		private int m_missedPmtsYTD;
		[ColumnMapping("MissedPmtsYTD")]
		public int MissedPmtsYTD
		{
			get 
			{
				return m_missedPmtsYTD;
			}
			set
			{
				if(m_missedPmtsYTD != value)
				{
					Dirty = true;
				}

				m_missedPmtsYTD = value;
			}
		}

		private int m_recallsYTD;
		[ColumnMapping("RecallsYTD")]
		public int RecallsYTD
		{
			get 
			{
				return m_recallsYTD;
			}
			set
			{
				if(m_recallsYTD != value)
				{
					Dirty = true;
				}

				m_recallsYTD = value;
			}
		}

		private int m_recallsCompYTD;
		[ColumnMapping("RecallsCompYTD")]
		public int RecallsCompYTD
		{
			get 
			{
				return m_recallsCompYTD;
			}
			set
			{
				if(m_recallsCompYTD != value)
				{
					Dirty = true;
				}

				m_recallsCompYTD = value;
			}
		}

		private int m_pastRecallsCompYTD;
		[ColumnMapping("PastRecallsCompYTD")]
		public int PastRecallsCompYTD
		{
			get 
			{
				return m_pastRecallsCompYTD;
			}
			set
			{
				if(m_pastRecallsCompYTD != value)
				{
					Dirty = true;
				}

				m_pastRecallsCompYTD = value;
			}
		}

		private decimal m_specAdjChargesYTD;
		/// <summary>
		/// This is the last field in the class. A new column would need its own field, a property
		/// with ColumnMapping, and the same compare-then-assign setter so that Dirty tracking keeps
		/// working.
		/// </summary>
		[ColumnMapping("SpecAdjChargesYTD")]
		public decimal SpecAdjChargesYTD
		{
			get 
			{
				return m_specAdjChargesYTD;
			}
			set
			{
				if(m_specAdjChargesYTD != value)
				{
					Dirty = true;
				}

				m_specAdjChargesYTD = value;
			}
		}

		private decimal m_specAdjPmtsYTD;
		[ColumnMapping("SpecAdjPmtsYTD")]
		public decimal SpecAdjPmtsYTD
		{
			get 
			{
				return m_specAdjPmtsYTD;
			}
			set
			{
				if(m_specAdjPmtsYTD != value)
				{
					Dirty = true;
				}

				m_specAdjPmtsYTD = value;
			}
		}

		/// <summary>
		/// Returns every row with no filter, across all types, months, years and providers. Each
		/// call creates its own Manager and Connection.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			// A new Manager is built on every call, and no state is shared between calls or with
			// instances of the record.
			Core.Manager mgr = new Core.Manager();
			// The connection is created only to run the single query below.
			Core.Connection cnct = mgr.CreateConnection();
			
			// The type argument names TotalsRecord, whose TableMapping points at Totals_dat. The
			// result is an untyped EntityCollection, so callers cast each item to TotalsRecord.
			return cnct.GetEntities(typeof(TotalsRecord));
		}
	}
}
