/*
 * Maps only the PatId key and Email column of Pat_dat, the table SmallPatientRecord also maps, so
 * a patient's email can be read or changed alone; each setter sets Dirty only on a real change.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{
	[TableMapping("Pat_dat")]
	public class PatientEMailRecord : Persistent
	{
		private int m_patientId;
		private string m_eMailAddress;

		public PatientEMailRecord() {}

		[ColumnMapping("PatId"), AutoNumber]
		public int PatientId
		{
			get { return m_patientId; }
			set {if (m_patientId != value){ KeyValueChanged = true; Dirty = true; m_patientId = value;}}
		}

		[ColumnMapping("Email")]
		public string EMailAddress
		{
			get { return m_eMailAddress; }
			set {if (m_eMailAddress != value){ Dirty = true; m_eMailAddress = value;}}
		}
	}
}
