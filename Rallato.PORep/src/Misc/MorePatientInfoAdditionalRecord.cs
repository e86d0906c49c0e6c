/*
 * Maps a row of MorePatInfoAdd_dat that holds a patient's second e-mail address, keyed by patient
 * id. The patientId constructor loads that row; when Load reports none, it sets only the key, so
 * the record is still tied to that patient even though nothing was read.
 */
namespace Rallato.PORep.Misc
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// Further patient information kept beside the patient record (a second e-mail address).
	/// </summary>
	[TableMapping("MorePatInfoAdd_dat")]
	public class MorePatientInfoAdditionalRecord : Persistent
	{
		private int m_patientId;
		private string m_eMail2 = string.Empty;

		public MorePatientInfoAdditionalRecord()
		{
		}

		public MorePatientInfoAdditionalRecord(int patientId)
		{
			if (!Load(patientId))
				m_patientId = patientId;
		}

		[ColumnMapping("PatId"), KeyColumn]
		public int PatientId
		{
			get { return m_patientId; }
			set { if (m_patientId != value) { KeyValueChanged = true; Dirty = true; m_patientId = value; } }
		}

		[ColumnMapping("EMail2")]
		public string EMail2
		{
			get { return m_eMail2; }
			set { if (m_eMail2 != value) { Dirty = true; m_eMail2 = value; } }
		}
	}
}
