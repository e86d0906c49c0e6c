/*
 * Maps one patient row of Pat_dat and offers several ways to load patients: by id, optionally
 * through a given connection, by GUID, by guarantor, all at once, or by an ad hoc last-name range.
 * Each setter marks the record Dirty only when its value changes, and the PatientId key also
 * raises KeyValueChanged. The two 32-bit medical alert columns are also exposed as one 64-bit
 * MedicalAlertMask. UpdateMedicalAlertFlags writes just those columns and PatientAlert with direct
 * SQL, without reading or clearing Dirty. The static loaders each get their connection from a new
 * Manager.
 */
using System;
using Rallato.Common.Patient;
using Rallato.Persist;
using Rallato.Persist.Core;
using IConnection = Rallato.Persist.Common.IConnection;

namespace Rallato.PORep.FamilyFile
{
	/// <summary>
	/// A patient: name, family and providers, contact, insurance links and medical alert flags.
	/// </summary>
	[TableMapping("Pat_dat")]
	[AdHocFilter]
	[DefineFilter("LoadFamily", "GuarId = ?", "@GuarId")]
	[DefineFilter("LoadByGuid", "GuidId = ?", "@GuidId")]
	public class PatientRecord : Persistent
	{
		private int m_patientId;
		/// <summary>
		/// Text fields start as empty strings and DateTime fields at DateTime.MinValue, so a new,
		/// unloaded patient holds no null strings.
		/// </summary>
		private string m_lastName = string.Empty;
		private string m_firstName = string.Empty;
		private string m_middleName = string.Empty;
		private string m_preferredName = string.Empty;
		private string m_title = string.Empty;
		private string m_salutation = string.Empty;
		private string m_chartNum = string.Empty;
		private string m_sSN = string.Empty;
		private DateTime m_birthDate;
		private ESex m_sex;
		private EPatientStatus m_status;
		private EFamilyPosition m_famPos;
		/// <summary>
		/// GuarId is the column the LoadFamily filter matches, so the patients pointing at the same
		/// guarantor id make up one family for that lookup.
		/// </summary>
		private int m_guarantorId;
		private int m_familyId;
		private bool m_isGuarantor;
		private bool m_isHeadOfHouse;
		private bool m_isInsSubcriber;
		private string m_primProviderId = string.Empty;
		private string m_secProviderId = string.Empty;
		private short m_feeSchedule;
		private int m_addressId;
		private int m_employerId;
		private int m_claimInfoId;
		private string m_email = string.Empty;
		private string m_workPhone = string.Empty;
		private string m_workExt = string.Empty;
		private string m_otherPhone = string.Empty;
		private string m_fax = string.Empty;
		private string m_pager = string.Empty;
		private string m_bestTime = string.Empty;
		private string m_driversLicense = string.Empty;
		private string m_canadaRxId = string.Empty;
		private EPrescriptionType m_canadaRxIdType;
		private string m_id2 = string.Empty;
		/// <summary>
		/// GuidId is kept as text and matched exactly by the LoadByGuid filter.
		/// </summary>
		private string m_guidId = string.Empty;
		/// <summary>
		/// The insurance columns use shortened names such as PrInsuredId and ScInsuredId.
		/// Hand-written SQL must use these column names, not the property names.
		/// </summary>
		private int m_primInsuredId;
		private ERelationToPatient m_primInsRelation;
		private short m_primInsCDADepCode;
		private decimal m_primBenefits;
		private int m_secInsuredId;
		private ERelationToPatient m_secInsRelation;
		private short m_secInsCDADepCode;
		private decimal m_secBenefits;
		private int m_primMedInsuredId;
		private ERelationToPatient m_primMedInsRelation;
		private int m_secMedInsuredId;
		private ERelationToPatient m_secMedInsRelation;
		/// <summary>
		/// These are the low and high halves of the 64-bit MedicalAlertMask.
		/// </summary>
		private int m_medAlertMask1;
		private int m_medAlertMask2;
		/// <summary>
		/// PatientAlert is written together with the two masks by UpdateMedicalAlertFlags.
		/// </summary>
		private EPatientAlert m_patientAlert;
		private EPrivacyFlag m_privacyFlags;
		private DateTime m_firstVisit;
		private DateTime m_lastVisit;
		private DateTime m_lastMissedAppt;
		private DateTime m_consentDate;
		private string m_guarantorNote = string.Empty;
		private string m_billingStatementNote = string.Empty;

		public PatientRecord()
		{
		}

		public PatientRecord(int patientId)
		{
			Load(patientId);
		}

		/// <summary>
		/// This is the same load by PatId as the constructor above, but it runs on the connection
		/// the caller passes.
		/// </summary>
		public PatientRecord(int patientId, IConnection connection)
		{
			Load<PatientRecord>(patientId, connection);
		}

		[ColumnMapping("PatId"), AutoNumber]
		public int PatientId
		{
			get { return m_patientId; }
			// PatId is auto-numbered, and this is the only setter in the class that raises
			// KeyValueChanged.
			set { if (m_patientId != value) { KeyValueChanged = true; Dirty = true; m_patientId = value; } }
		}

		/// <summary>
		/// LastName, FirstName and MiddleName are the only three columns that carry an
		/// EAdhocRangeColumn tag alongside the class's AdHocFilter attribute.
		/// </summary>
		[ColumnMapping("LastName", EAdhocRangeColumn.eAdhocLastname)]
		public string LastName
		{
			get { return m_lastName; }
			set { if (m_lastName != value) { Dirty = true; m_lastName = value; } }
		}

		[ColumnMapping("FirstName", EAdhocRangeColumn.eAdhocFirstname)]
		public string FirstName
		{
			get { return m_firstName; }
			set { if (m_firstName != value) { Dirty = true; m_firstName = value; } }
		}

		/// <summary>
		/// The column is MI while the property is MiddleName, so SQL written by hand needs the
		/// column name.
		/// </summary>
		[ColumnMapping("MI", EAdhocRangeColumn.eAdhocMiddlename)]
		public string MiddleName
		{
			get { return m_middleName; }
			set { if (m_middleName != value) { Dirty = true; m_middleName = value; } }
		}

		[ColumnMapping("PrefName")]
		public string PreferredName
		{
			get { return m_preferredName; }
			set { if (m_preferredName != value) { Dirty = true; m_preferredName = value; } }
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get { return m_title; }
			set { if (m_title != value) { Dirty = true; m_title = value; } }
		}

		[ColumnMapping("Salutation")]
		public string Salutation
		{
			get { return m_salutation; }
			set { if (m_salutation != value) { Dirty = true; m_salutation = value; } }
		}

		[ColumnMapping("ChartNum")]
		public string ChartNum
		{
			get { return m_chartNum; }
			set { if (m_chartNum != value) { Dirty = true; m_chartNum = value; } }
		}

		[ColumnMapping("SSN")]
		public string SSN
		{
			get { return m_sSN; }
			set { if (m_sSN != value) { Dirty = true; m_sSN = value; } }
		}

		[ColumnMapping("BirthDate")]
		public DateTime BirthDate
		{
			get { return m_birthDate; }
			set { if (m_birthDate != value) { Dirty = true; m_birthDate = value; } }
		}

		[ColumnMapping("Sex")]
		public ESex Sex
		{
			get { return m_sex; }
			set { if (m_sex != value) { Dirty = true; m_sex = value; } }
		}

		[ColumnMapping("Status")]
		public EPatientStatus Status
		{
			get { return m_status; }
			set { if (m_status != value) { Dirty = true; m_status = value; } }
		}

		[ColumnMapping("FamPos")]
		public EFamilyPosition FamPos
		{
			get { return m_famPos; }
			set { if (m_famPos != value) { Dirty = true; m_famPos = value; } }
		}

		[ColumnMapping("GuarId")]
		public int GuarantorId
		{
			get { return m_guarantorId; }
			set { if (m_guarantorId != value) { Dirty = true; m_guarantorId = value; } }
		}

		[ColumnMapping("FamilyId")]
		public int FamilyId
		{
			get { return m_familyId; }
			set { if (m_familyId != value) { Dirty = true; m_familyId = value; } }
		}

		[ColumnMapping("IsGuarantor")]
		public bool IsGuarantor
		{
			get { return m_isGuarantor; }
			set { if (m_isGuarantor != value) { Dirty = true; m_isGuarantor = value; } }
		}

		[ColumnMapping("IsHeadOfHouse")]
		public bool IsHeadOfHouse
		{
			get { return m_isHeadOfHouse; }
			set { if (m_isHeadOfHouse != value) { Dirty = true; m_isHeadOfHouse = value; } }
		}

		/// <summary>
		/// The column is IsInsSubscriber, though the property is spelled IsInsSubcriber. Queries
		/// use the column name.
		/// </summary>
		[ColumnMapping("IsInsSubscriber")]
		public bool IsInsSubcriber
		{
			get { return m_isInsSubcriber; }
			set { if (m_isInsSubcriber != value) { Dirty = true; m_isInsSubcriber = value; } }
		}

		/// <summary>
		/// ProvId1 and ProvId2 hold provider ids as strings, not ints.
		/// </summary>
		[ColumnMapping("ProvId1")]
		public string PrimProviderId
		{
			get { return m_primProviderId; }
			set { if (m_primProviderId != value) { Dirty = true; m_primProviderId = value; } }
		}

		[ColumnMapping("ProvId2")]
		public string SecProviderId
		{
			get { return m_secProviderId; }
			set { if (m_secProviderId != value) { Dirty = true; m_secProviderId = value; } }
		}

		[ColumnMapping("FeeSchedule")]
		public short FeeSchedule
		{
			get { return m_feeSchedule; }
			set { if (m_feeSchedule != value) { Dirty = true; m_feeSchedule = value; } }
		}

		[ColumnMapping("AddressId")]
		public int AddressId
		{
			get { return m_addressId; }
			set { if (m_addressId != value) { Dirty = true; m_addressId = value; } }
		}

		[ColumnMapping("EmployerId")]
		public int EmployerId
		{
			get { return m_employerId; }
			set { if (m_employerId != value) { Dirty = true; m_employerId = value; } }
		}

		[ColumnMapping("ClaimInfoId")]
		public int ClaimInfoId
		{
			get { return m_claimInfoId; }
			set { if (m_claimInfoId != value) { Dirty = true; m_claimInfoId = value; } }
		}

		[ColumnMapping("Email")]
		public string Email
		{
			get { return m_email; }
			set { if (m_email != value) { Dirty = true; m_email = value; } }
		}

		[ColumnMapping("WorkPhone")]
		public string WorkPhone
		{
			get { return m_workPhone; }
			set { if (m_workPhone != value) { Dirty = true; m_workPhone = value; } }
		}

		[ColumnMapping("WorkExt")]
		public string WorkExt
		{
			get { return m_workExt; }
			set { if (m_workExt != value) { Dirty = true; m_workExt = value; } }
		}

		[ColumnMapping("OtherPhone")]
		public string OtherPhone
		{
			get { return m_otherPhone; }
			set { if (m_otherPhone != value) { Dirty = true; m_otherPhone = value; } }
		}

		[ColumnMapping("Fax")]
		public string Fax
		{
			get { return m_fax; }
			set { if (m_fax != value) { Dirty = true; m_fax = value; } }
		}

		[ColumnMapping("Pager")]
		public string Pager
		{
			get { return m_pager; }
			set { if (m_pager != value) { Dirty = true; m_pager = value; } }
		}

		[ColumnMapping("BestTime")]
		public string BestTime
		{
			get { return m_bestTime; }
			set { if (m_bestTime != value) { Dirty = true; m_bestTime = value; } }
		}

		[ColumnMapping("DriversLicense")]
		public string DriversLicense
		{
			get { return m_driversLicense; }
			set { if (m_driversLicense != value) { Dirty = true; m_driversLicense = value; } }
		}

		[ColumnMapping("CanadaRxId")]
		public string CanadaRxId
		{
			get { return m_canadaRxId; }
			set { if (m_canadaRxId != value) { Dirty = true; m_canadaRxId = value; } }
		}

		[ColumnMapping("CanadaRxIdType")]
		public EPrescriptionType CanadaRxIdType
		{
			get { return m_canadaRxIdType; }
			set { if (m_canadaRxIdType != value) { Dirty = true; m_canadaRxIdType = value; } }
		}

		[ColumnMapping("Id2")]
		public string Id2
		{
			get { return m_id2; }
			set { if (m_id2 != value) { Dirty = true; m_id2 = value; } }
		}

		[ColumnMapping("GuidId")]
		public string GuidId
		{
			get { return m_guidId; }
			set { if (m_guidId != value) { Dirty = true; m_guidId = value; } }
		}

		[ColumnMapping("PrInsuredId")]
		public int PrimInsuredId
		{
			get { return m_primInsuredId; }
			set { if (m_primInsuredId != value) { Dirty = true; m_primInsuredId = value; } }
		}

		[ColumnMapping("PrInsRelation")]
		public ERelationToPatient PrimInsRelation
		{
			get { return m_primInsRelation; }
			set { if (m_primInsRelation != value) { Dirty = true; m_primInsRelation = value; } }
		}

		[ColumnMapping("PrInsCDADepCode")]
		public short PrimInsCDADepCode
		{
			get { return m_primInsCDADepCode; }
			set { if (m_primInsCDADepCode != value) { Dirty = true; m_primInsCDADepCode = value; } }
		}

		[ColumnMapping("PrBenefits")]
		public decimal PrimBenefits
		{
			get { return m_primBenefits; }
			set { if (m_primBenefits != value) { Dirty = true; m_primBenefits = value; } }
		}

		[ColumnMapping("ScInsuredId")]
		public int SecInsuredId
		{
			get { return m_secInsuredId; }
			set { if (m_secInsuredId != value) { Dirty = true; m_secInsuredId = value; } }
		}

		[ColumnMapping("ScInsRelation")]
		public ERelationToPatient SecInsRelation
		{
			get { return m_secInsRelation; }
			set { if (m_secInsRelation != value) { Dirty = true; m_secInsRelation = value; } }
		}

		[ColumnMapping("ScInsCDADepCode")]
		public short SecInsCDADepCode
		{
			get { return m_secInsCDADepCode; }
			set { if (m_secInsCDADepCode != value) { Dirty = true; m_secInsCDADepCode = value; } }
		}

		[ColumnMapping("ScBenefits")]
		public decimal SecBenefits
		{
			get { return m_secBenefits; }
			set { if (m_secBenefits != value) { Dirty = true; m_secBenefits = value; } }
		}

		[ColumnMapping("PrMedInsuredId")]
		public int PrimMedInsuredId
		{
			get { return m_primMedInsuredId; }
			set { if (m_primMedInsuredId != value) { Dirty = true; m_primMedInsuredId = value; } }
		}

		[ColumnMapping("PrMedInsRelation")]
		public ERelationToPatient PrimMedInsRelation
		{
			get { return m_primMedInsRelation; }
			set { if (m_primMedInsRelation != value) { Dirty = true; m_primMedInsRelation = value; } }
		}

		[ColumnMapping("ScMedInsuredId")]
		public int SecMedInsuredId
		{
			get { return m_secMedInsuredId; }
			set { if (m_secMedInsuredId != value) { Dirty = true; m_secMedInsuredId = value; } }
		}

		[ColumnMapping("ScMedInsRelation")]
		public ERelationToPatient SecMedInsRelation
		{
			get { return m_secMedInsRelation; }
			set { if (m_secMedInsRelation != value) { Dirty = true; m_secMedInsRelation = value; } }
		}

		[ColumnMapping("MedAlertMask1")]
		public int MedAlertMask1
		{
			get { return m_medAlertMask1; }
			set { if (m_medAlertMask1 != value) { Dirty = true; m_medAlertMask1 = value; } }
		}

		[ColumnMapping("MedAlertMask2")]
		public int MedAlertMask2
		{
			get { return m_medAlertMask2; }
			set { if (m_medAlertMask2 != value) { Dirty = true; m_medAlertMask2 = value; } }
		}

		[ColumnMapping("PatientAlert")]
		public EPatientAlert PatientAlert
		{
			get { return m_patientAlert; }
			set { if (m_patientAlert != value) { Dirty = true; m_patientAlert = value; } }
		}

		[ColumnMapping("PrivacyFlags")]
		public EPrivacyFlag PrivacyFlags
		{
			get { return m_privacyFlags; }
			set { if (m_privacyFlags != value) { Dirty = true; m_privacyFlags = value; } }
		}

		[ColumnMapping("FirstVisit")]
		public DateTime FirstVisit
		{
			get { return m_firstVisit; }
			set { if (m_firstVisit != value) { Dirty = true; m_firstVisit = value; } }
		}

		[ColumnMapping("LastVisit")]
		public DateTime LastVisit
		{
			get { return m_lastVisit; }
			set { if (m_lastVisit != value) { Dirty = true; m_lastVisit = value; } }
		}

		[ColumnMapping("LastMissedAppt")]
		public DateTime LastMissedAppt
		{
			get { return m_lastMissedAppt; }
			set { if (m_lastMissedAppt != value) { Dirty = true; m_lastMissedAppt = value; } }
		}

		[ColumnMapping("ConsentDate")]
		public DateTime ConsentDate
		{
			get { return m_consentDate; }
			set { if (m_consentDate != value) { Dirty = true; m_consentDate = value; } }
		}

		[ColumnMapping("GuarantorNote")]
		public string GuarantorNote
		{
			get { return m_guarantorNote; }
			set { if (m_guarantorNote != value) { Dirty = true; m_guarantorNote = value; } }
		}

		[ColumnMapping("BillingStatementNote")]
		public string BillingStatementNote
		{
			get { return m_billingStatementNote; }
			set { if (m_billingStatementNote != value) { Dirty = true; m_billingStatementNote = value; } }
		}

		/// <summary>
		/// Both medical alert masks as one: bit n - 1 set for the medical alert definition n
		/// (MedAlertMask1 holds alerts 1 to 32, MedAlertMask2 33 to 64).
		/// </summary>
		public long MedicalAlertMask
		{
			// The (uint) cast stops sign extension. With MedAlertMask1 = -1, so alerts 1 to 32 are
			// all set, a plain int would widen to 64 one-bits and wipe out the high half; as a
			// uint it widens to 0xFFFFFFFF. With MedAlertMask2 = 1, the result is 0x1FFFFFFFF.
			get { return ((long)MedAlertMask2 << 32) | (uint)MedAlertMask1; }
			set
			{
				// Masking keeps the low 32 bits, and the int cast wraps them in the default
				// unchecked context, so 0xFFFFFFFF becomes -1. Alert 33 alone, value 1L << 32,
				// gives MedAlertMask1 = 0 and MedAlertMask2 = 1. Going through the two properties
				// means Dirty is set only for a half that actually changes.
				MedAlertMask1 = (int)(value & 0xFFFFFFFF);
				MedAlertMask2 = (int)(value >> 32);
			}
		}

		/// <summary>
		/// Writes only the medical alert masks and the patient alert.
		/// </summary>
		public bool UpdateMedicalAlertFlags(Connection conn)
		{
			// The ? placeholders are positional, so the four parameters must stay in the order of
			// the SQL. The row is chosen by the in-memory PatientId, so that must already be the
			// saved key.
			try
			{
				(conn ?? Manager.GetNewConnection()).ExecuteSQLNonQuery("UPDATE Pat_dat SET MedAlertMask1 = ?, MedAlertMask2 = ?, PatientAlert = ? WHERE PatId = ?",
					new Rallato.Persist.Common.SPParamTuple("MedAlertMask1", MedAlertMask1),
					new Rallato.Persist.Common.SPParamTuple("MedAlertMask2", MedAlertMask2),
					new Rallato.Persist.Common.SPParamTuple("PatientAlert", PatientAlert),
					new Rallato.Persist.Common.SPParamTuple("PatId", PatientId));
				// True means only that no exception was thrown. The count of changed rows is not
				// checked, so a PatientId that matches no row still returns true.
				return true;
			}
			catch (Exception e)
			{
				// Failures are written to the console and turned into false, so the exception
				// never reaches the caller.
				Console.WriteLine("[E] PatientRecord.UpdateMedicalAlertFlags: " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// The patient whose GuidId is guid, or null.
		/// </summary>
		public static PatientRecord GetByPatientGUID(string guid)
		{
			EntityCollection found = new Manager().CreateConnection().GetEntities(typeof(PatientRecord), "LoadByGuid", guid);
			// When several patients share the GUID, the first row returned is taken. When none
			// match, the result is null.
			return found.Count > 0 ? (PatientRecord)found[0] : null;
		}

		/// <summary>
		/// The members of the family of the guarantor guarantorId, the guarantor among them.
		/// </summary>
		public static EntityCollection LoadFamily(int guarantorId)
		{
			// The filter matches GuarId only, so the guarantor's own row is included only when its
			// GuarId holds its own PatId.
			return new Manager().CreateConnection().GetEntities(typeof(PatientRecord), "LoadFamily", guarantorId);
		}

		public static EntityCollection LoadAll()
		{
			// With no filter, every row of Pat_dat is loaded into one collection.
			return new Manager().CreateConnection().GetEntities(typeof(PatientRecord));
		}

		/// <summary>
		/// The patients whose last names lie in the range (both ends taken as prefixes).
		/// </summary>
		public static EntityCollection LoadByLFMNameRange(string rangeStart, string rangeEnd)
		{
			// The name-range condition is built by AdhocFilterGenerator for this type and run
			// through GetEntitiesAdHoc rather than through a declared filter.
			return new Manager().CreateConnection().GetEntitiesAdHoc(typeof(PatientRecord), AdhocFilterGenerator.GenerateAdhocFilter_Name_LFM(typeof(PatientRecord), rangeStart, rangeEnd));
		}
	}
}
