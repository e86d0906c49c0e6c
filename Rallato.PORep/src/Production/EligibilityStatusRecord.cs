/*
 * Maps one row of EligStatus_dat, keyed by the auto-numbered EligId, to a patient's eligibility
 * status and its begin and expiration dates. The eligId constructor loads a single answer, while
 * LoadByPatientId loads all of a patient's answers through the ByPatientId filter declared on the
 * class.
 */
namespace Rallato.PORep.Production
{
	using System;
	using Rallato.Common.Patient;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// One insurance eligibility answer for a patient: its status and the days it covers. A
	/// patient's answers are told apart by Order, the latest being the highest.
	/// </summary>
	[TableMapping("EligStatus_dat")]
	[DefineFilter("ByPatientId", "PatId = ?", "@PatId")]
	public class EligibilityStatusRecord : Persistent
	{
		private int m_eligId;
		private int m_patId;
		private int m_order;
		private EligibilityEnums.EligibilityStatus m_status;
		private DateTime m_beginDate;
		private DateTime m_expirationdate;

		public EligibilityStatusRecord()
		{
		}

		public EligibilityStatusRecord(int eligId)
		{
			Load(eligId);
		}

		[ColumnMapping("EligId"), AutoNumber]
		public int EligId
		{
			get { return m_eligId; }
			set { if (m_eligId != value) { KeyValueChanged = true; Dirty = true; m_eligId = value; } }
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { if (m_patId != value) { Dirty = true; m_patId = value; } }
		}

		/// <summary>
		/// Mapped to the EligOrder column. The ByPatientId filter does not sort, so finding the
		/// latest answer means comparing Order across the loaded records.
		/// </summary>
		[ColumnMapping("EligOrder")]
		public int Order
		{
			get { return m_order; }
			set { if (m_order != value) { Dirty = true; m_order = value; } }
		}

		[ColumnMapping("Status")]
		public EligibilityEnums.EligibilityStatus Status
		{
			get { return m_status; }
			set { if (m_status != value) { Dirty = true; m_status = value; } }
		}

		[ColumnMapping("BeginDate")]
		public DateTime BeginDate
		{
			get { return m_beginDate; }
			set { if (m_beginDate != value) { Dirty = true; m_beginDate = value; } }
		}

		[ColumnMapping("ExpirationDate")]
		public DateTime Expirationdate
		{
			get { return m_expirationdate; }
			set { if (m_expirationdate != value) { Dirty = true; m_expirationdate = value; } }
		}

		/// <summary>The eligibility answers of a patient.</summary>
		public static EntityCollection<EligibilityStatusRecord> LoadByPatientId(int patId)
		{
			// Takes no connection argument, unlike the loaders in the schedule and clinical note
			// records; it goes through EntityCollection's LoadByFilter.
			return EntityCollection<EligibilityStatusRecord>.LoadByFilter("ByPatientId", patId);
		}
	}
}
