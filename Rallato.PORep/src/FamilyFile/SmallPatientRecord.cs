/*
 * Maps a reduced set of Pat_dat columns (name parts, provider ids, guarantor link and status) onto
 * a persistent record. Each setter changes its field and sets Dirty only when the new value
 * differs, and only the PatId setter also sets KeyValueChanged. Rows come in through the base Load
 * by id, on a caller's connection when one is given, or all at once through LoadAll, and Name_LFM
 * builds a display name from the loaded name fields.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.FamilyFile
{
	/// <summary>
	/// Very lightweight class for loading groups of patients. Can save, but not recommended
	/// because too many fields are missing. Use the PatientRecord to save criticial data,
	/// but use this class for loading.
	/// </summary>
	[TableMapping("Pat_dat")]
	public class SmallPatientRecord : Persistent
	{
		private int m_patientId;
		private string m_lastName;
		private string m_firstName;
		private string m_mI;
		private string m_prefName;
		private string m_providerId1;
		private string m_providerId2;
		private bool m_isGuarantor;
		private short m_status;
		private int m_guarantorId;

		public SmallPatientRecord() {}

		public SmallPatientRecord(int patientId)
		{
			Load(patientId);
		}

		/// <summary>
		/// Loads through the generic base Load and hands it the caller's connection; the
		/// one-argument constructor calls Load with the id alone.
		/// </summary>
		public SmallPatientRecord(int patientId, Rallato.Persist.Common.IConnection con)
		{
			Load<SmallPatientRecord>(patientId, con);
		}

		[ColumnMapping("PatId"), AutoNumber]
		public int PatientId
		{
			get { return m_patientId; }
			set {if (m_patientId != value){ KeyValueChanged = true; Dirty = true; m_patientId = value;}}
		}

		[ColumnMapping("LastName")]
		public string LastName
		{
			get { return m_lastName; }
			set {if (m_lastName != value){ Dirty = true; m_lastName = value;}}
		}
	
		[ColumnMapping("FirstName")]
		public string FirstName
		{
			get { return m_firstName; }
			set {if (m_firstName != value){ Dirty = true; m_firstName = value;}}
		}

		[ColumnMapping("MI")]
		public string MiddleName
		{
			get { return m_mI; }
			set {if (m_mI != value){ Dirty = true; m_mI = value;}}
		}

		[ColumnMapping("PrefName")]
		public string PrefName
		{
			get { return m_prefName; }
			set {if (m_prefName != value){ Dirty = true; m_prefName = value;}}
		}

		[ColumnMapping("ProvId1")]
		public string PrimaryProviderId
		{
			get { return m_providerId1; }
			set {if (m_providerId1 != value){ Dirty = true; m_providerId1 = value;}}
		}

		[ColumnMapping("ProvId2")]
		public string SecondaryProviderId
		{
			get { return m_providerId2; }
			set {if (m_providerId2 != value){ Dirty = true; m_providerId2 = value;}}
		}

		[ColumnMapping("IsGuarantor")]
		public bool IsGuarantor
		{
			get { return m_isGuarantor; }
			set {if (m_isGuarantor != value){ Dirty = true; m_isGuarantor = value;}}
		}

		[ColumnMapping("Status")]
		public short Status
		{
			get { return m_status; }
			set {if (m_status != value){ Dirty = true; m_status = value;}}
		}

		[ColumnMapping("GuarId")]
		public int GuarantorId
		{
			get { return m_guarantorId; }
			set {if (m_guarantorId != value){ Dirty = true; m_guarantorId = value;}}
		}

		/// <summary>
		/// Each call builds a new Manager and a new connection and reads every Pat_dat row as
		/// SmallPatientRecord entities, with no filter.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Rallato.Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PORep.FamilyFile.SmallPatientRecord));
		}

		public string Name_LFM
		{
			get
			{
				// Gives last name, comma, first name, then a space and the middle name if there is
				// one: Smith, Ann and B give "Smith, Ann B", and with no middle name "Smith, Ann".
				// string.Format writes a null last or first name as empty text, so a missing first
				// name gives "Smith, ".
				string retval = string.Format("{0}, {1}", LastName, FirstName);
				// A null or empty middle name is left out of the formatted result.
				if(!string.IsNullOrEmpty(MiddleName))
					retval += " " + MiddleName;
				return retval;
			}
		}
	}
}
