/*
 * Maps one row of MedicalLog_dat per procedure, keyed by ProcedureId, to the medical-insurance
 * authorization states and amounts of that procedure. Every property setter compares the new value
 * with the stored one and raises the inherited Dirty flag only on a real change; the key setter
 * also raises KeyValueChanged.
 */
namespace Rallato.PORep.Progress
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The medical-insurance side of a procedure cross-coded to medical: its AMA code, authorizations, pre-authorized and paid amounts (the dental ones stay on the procedure).
	/// </summary>
	[TableMapping("MedicalLog_dat")]
	public class MedicalLogRecord : Persistent
	{
		/// <summary>
		/// The key; it holds the procedure id, which the constructor writes here directly when Load
		/// returns false.
		/// </summary>
		private int m_procedureId;
		private string m_aMACode = string.Empty;
		private EPreAuthStatus m_authStatus;
		private EPreAuthStatus m_authStatus2;
		private int m_preAuthId;
		private decimal m_prPreAuthAmt;
		/// <summary>
		/// Backs ScPreAuthAmount, which maps to the column ScPreAuthAmt; unlike the other amounts,
		/// its property name differs from its column name.
		/// </summary>
		private decimal m_scPreAuthAmount;
		private decimal m_prInsPaidAmt;
		private decimal m_scInsPaidAmt;

		public MedicalLogRecord()
		{
		}

		/// <summary>
		/// Loads the medical log of the procedure; a procedure without one gets a new one for it.
		/// </summary>
		public MedicalLogRecord(int procedureId)
		{
			// The id goes into the field rather than through ProcedureId, so this assignment
			// raises neither Dirty nor KeyValueChanged.
			if (!Load(procedureId))
				m_procedureId = procedureId;
		}

		[ColumnMapping("ProcedureId"), KeyColumn]
		public int ProcedureId
		{
			get { return m_procedureId; }
			// Changing the key raises KeyValueChanged as well as Dirty; assigning the id it
			// already holds changes nothing.
			set { if (m_procedureId != value) { KeyValueChanged = true; Dirty = true; m_procedureId = value; } }
		}

		[ColumnMapping("AMACode")]
		public string AMACode
		{
			get { return m_aMACode; }
			set { if (m_aMACode != value) { Dirty = true; m_aMACode = value; } }
		}

		[ColumnMapping("AuthStatus")]
		public EPreAuthStatus AuthStatus
		{
			get { return m_authStatus; }
			set { if (m_authStatus != value) { Dirty = true; m_authStatus = value; } }
		}

		[ColumnMapping("AuthStatus2")]
		public EPreAuthStatus AuthStatus2
		{
			get { return m_authStatus2; }
			set { if (m_authStatus2 != value) { Dirty = true; m_authStatus2 = value; } }
		}

		[ColumnMapping("PreAuthId")]
		public int PreAuthId
		{
			get { return m_preAuthId; }
			set { if (m_preAuthId != value) { Dirty = true; m_preAuthId = value; } }
		}

		[ColumnMapping("PrPreAuthAmt")]
		public decimal PrPreAuthAmt
		{
			get { return m_prPreAuthAmt; }
			set { if (m_prPreAuthAmt != value) { Dirty = true; m_prPreAuthAmt = value; } }
		}

		[ColumnMapping("ScPreAuthAmt")]
		public decimal ScPreAuthAmount
		{
			get { return m_scPreAuthAmount; }
			set { if (m_scPreAuthAmount != value) { Dirty = true; m_scPreAuthAmount = value; } }
		}

		[ColumnMapping("PrInsPaidAmt")]
		public decimal PrInsPaidAmt
		{
			get { return m_prInsPaidAmt; }
			set { if (m_prInsPaidAmt != value) { Dirty = true; m_prInsPaidAmt = value; } }
		}

		[ColumnMapping("ScInsPaidAmt")]
		public decimal ScInsPaidAmt
		{
			get { return m_scInsPaidAmt; }
			set { if (m_scInsPaidAmt != value) { Dirty = true; m_scInsPaidAmt = value; } }
		}
	}
}
