namespace Rallato.PORep.Finance
{
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The fee of one procedure code in one fee schedule. UseOfficeFee marks a fee taken from the
	/// office's default schedule instead.
	/// </summary>
	[TableMapping("Feesched_dat")]
	[DefineFilter("LoadByCodeIdAndSchedId", "ProcCodeId = ? AND FeeSchedId = ?", "@ProcCodeId", "@FeeSchedId")]
	public class FeeschedRecord : Persistent
	{
		private int m_procedureCodeId;
		private short m_feeScheduleId;
		private decimal m_amt;
		private bool m_useOfficeFee;

		public FeeschedRecord()
		{
		}

		public FeeschedRecord(int procedureCodeId, short feeScheduleId)
		{
			Load(procedureCodeId, feeScheduleId);
		}

		[ColumnMapping("ProcCodeId"), KeyColumn]
		public int ProcedureCodeId
		{
			get { return m_procedureCodeId; }
			set { if (m_procedureCodeId != value) { KeyValueChanged = true; Dirty = true; m_procedureCodeId = value; } }
		}

		[ColumnMapping("FeeSchedId"), KeyColumn]
		public short FeeScheduleId
		{
			get { return m_feeScheduleId; }
			set { if (m_feeScheduleId != value) { KeyValueChanged = true; Dirty = true; m_feeScheduleId = value; } }
		}

		[ColumnMapping("Amt")]
		public decimal Amt
		{
			get { return m_amt; }
			set { if (m_amt != value) { Dirty = true; m_amt = value; } }
		}

		/// <summary>
		/// The fee under the name the business code uses.
		/// </summary>
		public decimal Amount
		{
			get { return Amt; }
			set { Amt = value; }
		}

		[ColumnMapping("UseOfficeFee")]
		public bool UseOfficeFee
		{
			get { return m_useOfficeFee; }
			set { if (m_useOfficeFee != value) { Dirty = true; m_useOfficeFee = value; } }
		}

		/// <summary>
		/// The fee rows of a code in a schedule (one at most).
		/// </summary>
		public static EntityCollection LoadByCodeIdAndSchedId(int procedureCodeId, short feeScheduleId)
		{
			return new Manager().CreateConnection().GetEntities(typeof(FeeschedRecord), "LoadByCodeIdAndSchedId", procedureCodeId, feeScheduleId);
		}
	}
}
