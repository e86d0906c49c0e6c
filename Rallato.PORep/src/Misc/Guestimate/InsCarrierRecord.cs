/*
 * Maps one row of the Ins_dat table to a persistent object holding a plan's coverage method,
 * renewal month and money limits. Every setter compares the new value with its field first and
 * marks the record dirty only when they differ, so assigning the same value leaves the record
 * clean. InsId is the key column, and changing it also flags the key as changed. The insId
 * constructor loads that row at once, while the empty constructor leaves every field at zero for a
 * plan built in code.
 */
namespace Rallato.PORep.Misc.Guestimate
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// An insurance plan as the insurance estimate reads it: its coverage table, yearly and family maximums, the standard, preventive and other deductibles per person, per family and for life (LT), and the month benefits renew.
	/// </summary>
	[TableMapping("Ins_dat")]
	public class InsCarrierRecord : Persistent
	{
		/// <summary>
		/// Key of the row; its setter is the only one in this class that also sets KeyValueChanged.
		/// </summary>
		private int m_insId;
		private int m_insTableId;
		private short m_insCov;
		private short m_renewMonth;
		/// <summary>
		/// Yearly maximums per person and per family. The deductible fields that follow come in
		/// three groups (standard, preventive, other), each with a person, a family and a lifetime
		/// amount.
		/// </summary>
		private decimal m_maxCovPerson;
		private decimal m_maxCovFamily;
		private decimal m_stdDedPerson;
		private decimal m_stdDedFamily;
		private decimal m_stdDedPersonLT;
		private decimal m_prvDedPerson;
		private decimal m_prvDedFamily;
		private decimal m_prvDedPersonLT;
		private decimal m_othDedPerson;
		private decimal m_othDedFamily;
		/// <summary>
		/// Unlike the standard and preventive lifetime fields, this one has no Person in its name;
		/// it maps to the OthDedLT column.
		/// </summary>
		private decimal m_othDedLT;

		public InsCarrierRecord()
		{
		}

		/// <summary>
		/// Fills the record from the row whose key is insId, so a caller can read the limits right
		/// after construction.
		/// </summary>
		public InsCarrierRecord(int insId)
		{
			Load(insId);
		}

		[ColumnMapping("InsId"), KeyColumn]
		public int InsId
		{
			get { return m_insId; }
			// The comparison keeps an unchanged key from marking the record dirty; a real change
			// also raises KeyValueChanged, which no other setter here does.
			set { if (m_insId != value) { KeyValueChanged = true; Dirty = true; m_insId = value; } }
		}

		[ColumnMapping("InsTableId")]
		public int InsTableId
		{
			get { return m_insTableId; }
			set { if (m_insTableId != value) { Dirty = true; m_insTableId = value; } }
		}

		/// <summary>
		/// How coverage is figured (0 fee less deductible, 1 mutually exclusive, 2 payment based on the
		/// other insurance, 3 treated as medical).
		/// </summary>
		[ColumnMapping("InsCov")]
		public short InsCov
		{
			get { return m_insCov; }
			set { if (m_insCov != value) { Dirty = true; m_insCov = value; } }
		}

		[ColumnMapping("RenewMonth")]
		public short RenewMonth
		{
			get { return m_renewMonth; }
			set { if (m_renewMonth != value) { Dirty = true; m_renewMonth = value; } }
		}

		[ColumnMapping("MaxCovPerson")]
		public decimal MaxCovPerson
		{
			get { return m_maxCovPerson; }
			set { if (m_maxCovPerson != value) { Dirty = true; m_maxCovPerson = value; } }
		}

		[ColumnMapping("MaxCovFamily")]
		public decimal MaxCovFamily
		{
			get { return m_maxCovFamily; }
			set { if (m_maxCovFamily != value) { Dirty = true; m_maxCovFamily = value; } }
		}

		[ColumnMapping("StdDedPerson")]
		public decimal StdDedPerson
		{
			get { return m_stdDedPerson; }
			set { if (m_stdDedPerson != value) { Dirty = true; m_stdDedPerson = value; } }
		}

		[ColumnMapping("StdDedFamily")]
		public decimal StdDedFamily
		{
			get { return m_stdDedFamily; }
			set { if (m_stdDedFamily != value) { Dirty = true; m_stdDedFamily = value; } }
		}

		[ColumnMapping("StdDedPersonLT")]
		public decimal StdDedPersonLT
		{
			get { return m_stdDedPersonLT; }
			set { if (m_stdDedPersonLT != value) { Dirty = true; m_stdDedPersonLT = value; } }
		}

		[ColumnMapping("PrvDedPerson")]
		public decimal PrvDedPerson
		{
			get { return m_prvDedPerson; }
			set { if (m_prvDedPerson != value) { Dirty = true; m_prvDedPerson = value; } }
		}

		[ColumnMapping("PrvDedFamily")]
		public decimal PrvDedFamily
		{
			get { return m_prvDedFamily; }
			set { if (m_prvDedFamily != value) { Dirty = true; m_prvDedFamily = value; } }
		}

		[ColumnMapping("PrvDedPersonLT")]
		public decimal PrvDedPersonLT
		{
			get { return m_prvDedPersonLT; }
			set { if (m_prvDedPersonLT != value) { Dirty = true; m_prvDedPersonLT = value; } }
		}

		[ColumnMapping("OthDedPerson")]
		public decimal OthDedPerson
		{
			get { return m_othDedPerson; }
			set { if (m_othDedPerson != value) { Dirty = true; m_othDedPerson = value; } }
		}

		[ColumnMapping("OthDedFamily")]
		public decimal OthDedFamily
		{
			get { return m_othDedFamily; }
			set { if (m_othDedFamily != value) { Dirty = true; m_othDedFamily = value; } }
		}

		[ColumnMapping("OthDedLT")]
		public decimal OthDedLT
		{
			get { return m_othDedLT; }
			set { if (m_othDedLT != value) { Dirty = true; m_othDedLT = value; } }
		}
	}
}
