/*
 * Maps only the PatId and AddressId columns of Pat_dat, the same table PatRecord reads. This lets
 * a patient's address link be loaded and changed without touching the insurance fields. The
 * patientId constructor loads that row.
 */
namespace Rallato.PORep.Misc
{
	using Rallato.Persist;

	/// <summary>
	/// The contact part of a patient's information: where the patient lives.
	/// </summary>
	[TableMapping("Pat_dat")]
	public class MorePatientInfoRecord : Persistent
	{
		private int m_patientId;
		private int m_addressId;

		public MorePatientInfoRecord()
		{
		}

		public MorePatientInfoRecord(int patientId)
		{
			Load(patientId);
		}

		[ColumnMapping("PatId"), KeyColumn]
		public int PatientId
		{
			get { return m_patientId; }
			set { if (m_patientId != value) { KeyValueChanged = true; Dirty = true; m_patientId = value; } }
		}

		[ColumnMapping("AddressId")]
		public int AddressId
		{
			get { return m_addressId; }
			set { if (m_addressId != value) { Dirty = true; m_addressId = value; } }
		}
	}
}
