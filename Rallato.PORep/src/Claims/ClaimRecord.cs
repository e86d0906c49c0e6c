/*
 * Maps one row of Claim_dat to a persistent claim record and declares five named filters for the
 * static queries over it. Each property pairs a private field with a column, and several column
 * names differ from the property names, such as PatId for PatientId, OInsPartyId for InsPartyId
 * and ProvId for ProviderId. Setters store a value and set Dirty only when it differs from the
 * field; the ClaimId setter also raises KeyValueChanged. The static Select methods hand their
 * arguments to LoadByFilter in the order of the chosen filter's ? placeholders; the GUID and
 * guarantor queries take no connection, the insurance queries take one.
 */
namespace Rallato.PORep.Claims
{
	using System;
	using Rallato.Common.Claims;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// An insurance claim: patient, guarantor and carrier, the insured parties, status and dates, the
	/// totals billed, estimated, received and adjusted, and its diagnosis codes.
	/// </summary>
	[TableMapping("Claim_dat")]
	[DefineFilter("ByGuid", "ClaimGUID = ?", "@ClaimGUID")]
	[DefineFilter("ByGuarIdAndNotStatus", "GuarId = ? AND Status <> ?", "@GuarId", "@Status")]
	[DefineFilter("ByGuarIdAndStatusAndDate", "GuarId = ? AND Status = ? AND DateReceived >= ?", "@GuarId", "@Status", "@DateReceived")]
	[DefineFilter("ByInsIdAndNotStatus", "InsId = ? AND Status <> ?", "@InsId", "@Status")]
	[DefineFilter("ByInsIdAndStatusAndDate", "InsId = ? AND Status = ? AND DateReceived >= ?", "@InsId", "@Status", "@DateReceived")]
	public class ClaimRecord : Persistent
	{
		/// <summary>
		/// Key value; like the other int ids it is zero in a new record until set or loaded.
		/// </summary>
		private int m_claimId;
		private int m_patientId;
		private int m_guarId;
		private int m_insID;
		private int m_insPartyId;
		private int m_secInsID;
		private int m_secInsPartyId;
		private int m_secInsuredId;
		private int m_claimInfoId;
		private int m_primClaimId;
		private int m_prOtherInsId;
		private EClaimType m_type;
		private EClaimStatus m_status;
		private EClaimSentStatus m_sentStatus;
		private EClaimInsType m_insType;
		private EClaimInsCreatedFirst m_insCreatedFirst;
		/// <summary>
		/// Strings start as string.Empty, so a new record reads empty rather than null. A setter
		/// can still store null, and since null differs from string.Empty that assignment sets
		/// Dirty.
		/// </summary>
		private string m_claimGUID = string.Empty;
		private string m_idNum = string.Empty;
		private string m_providerId = string.Empty;
		private string m_payToProviderId = string.Empty;
		private string m_renderingProviderId = string.Empty;
		private short m_relationToSubscriber;
		/// <summary>
		/// All five dates hold DateTime.MinValue, the default of DateTime, until set or loaded.
		/// </summary>
		private DateTime m_dateOfClaim;
		private DateTime m_dateSent;
		private DateTime m_reSentDate;
		private DateTime m_dateReceived;
		private DateTime m_voidedDate;
		/// <summary>
		/// Totals start at zero; their setters compare with decimal equality, which ignores scale.
		/// </summary>
		private decimal m_totalBilled;
		private decimal m_totalReceived;
		private decimal m_totalEstimate;
		private decimal m_totalChgAdjusted;
		private decimal m_totalPayAdjusted;
		private bool m_partiallyPaid;
		private bool m_signatureOnFile_AssignmentOfBenefits;
		private bool m_signatureOnFile_ReleaseOfInformation;
		private string m_statusNote = string.Empty;
		private byte m_diagnoticCodesType;
		private string m_dentalDiagnosticCodes1 = string.Empty;
		private string m_dentalDiagnosticCodes2 = string.Empty;
		private string m_dentalDiagnosticCodes3 = string.Empty;
		private string m_dentalDiagnosticCodes4 = string.Empty;
		private string m_medicalDiagnosticCodes1 = string.Empty;
		private string m_medicalDiagnosticCodes2 = string.Empty;
		private string m_medicalDiagnosticCodes3 = string.Empty;
		private string m_medicalDiagnosticCodes4 = string.Empty;

		public ClaimRecord()
		{
		}

		public ClaimRecord(int claimId, IConnection connection)
		{
			// Loads the claim with this id through the given connection.
			Load<ClaimRecord>(claimId, connection);
		}

		[ColumnMapping("ClaimId"), AutoNumber]
		public int ClaimId
		{
			get { return m_claimId; }
			// Only the key setter raises KeyValueChanged; reassigning the current id raises
			// nothing.
			set { if (m_claimId != value) { KeyValueChanged = true; Dirty = true; m_claimId = value; } }
		}

		/// <summary>
		/// Property and column names differ here: filter text, which names columns, must say PatId,
		/// while code uses PatientId.
		/// </summary>
		[ColumnMapping("PatId")]
		public int PatientId
		{
			get { return m_patientId; }
			set { if (m_patientId != value) { Dirty = true; m_patientId = value; } }
		}

		[ColumnMapping("GuarId")]
		public int GuarId
		{
			get { return m_guarId; }
			set { if (m_guarId != value) { Dirty = true; m_guarId = value; } }
		}

		[ColumnMapping("InsId")]
		public int InsID
		{
			get { return m_insID; }
			set { if (m_insID != value) { Dirty = true; m_insID = value; } }
		}

		/// <summary>
		/// The column is OInsPartyId, not InsPartyId.
		/// </summary>
		[ColumnMapping("OInsPartyId")]
		public int InsPartyId
		{
			get { return m_insPartyId; }
			set { if (m_insPartyId != value) { Dirty = true; m_insPartyId = value; } }
		}

		[ColumnMapping("SecInsId")]
		public int SecInsID
		{
			get { return m_secInsID; }
			set { if (m_secInsID != value) { Dirty = true; m_secInsID = value; } }
		}

		[ColumnMapping("SecInsPartyId")]
		public int SecInsPartyId
		{
			get { return m_secInsPartyId; }
			set { if (m_secInsPartyId != value) { Dirty = true; m_secInsPartyId = value; } }
		}

		[ColumnMapping("SecInsuredId")]
		public int SecInsuredId
		{
			get { return m_secInsuredId; }
			set { if (m_secInsuredId != value) { Dirty = true; m_secInsuredId = value; } }
		}

		[ColumnMapping("ClaimInfId")]
		public int ClaimInfoId
		{
			get { return m_claimInfoId; }
			set { if (m_claimInfoId != value) { Dirty = true; m_claimInfoId = value; } }
		}

		[ColumnMapping("PrimClaimId")]
		public int PrimClaimId
		{
			get { return m_primClaimId; }
			set { if (m_primClaimId != value) { Dirty = true; m_primClaimId = value; } }
		}

		[ColumnMapping("PrOtherInsId")]
		public int PrOtherInsId
		{
			get { return m_prOtherInsId; }
			set { if (m_prOtherInsId != value) { Dirty = true; m_prOtherInsId = value; } }
		}

		[ColumnMapping("Type")]
		public EClaimType Type
		{
			get { return m_type; }
			set { if (m_type != value) { Dirty = true; m_type = value; } }
		}

		[ColumnMapping("Status")]
		public EClaimStatus Status
		{
			get { return m_status; }
			// Status is the column the NotStatus and StatusAndDate filters compare against.
			set { if (m_status != value) { Dirty = true; m_status = value; } }
		}

		[ColumnMapping("SentStatus")]
		public EClaimSentStatus SentStatus
		{
			get { return m_sentStatus; }
			set { if (m_sentStatus != value) { Dirty = true; m_sentStatus = value; } }
		}

		[ColumnMapping("InsType")]
		public EClaimInsType InsType
		{
			get { return m_insType; }
			set { if (m_insType != value) { Dirty = true; m_insType = value; } }
		}

		[ColumnMapping("InsCreatedFirst")]
		public EClaimInsCreatedFirst InsCreatedFirst
		{
			get { return m_insCreatedFirst; }
			set { if (m_insCreatedFirst != value) { Dirty = true; m_insCreatedFirst = value; } }
		}

		[ColumnMapping("ClaimGUID")]
		public string ClaimGUID
		{
			get { return m_claimGUID; }
			set { if (m_claimGUID != value) { Dirty = true; m_claimGUID = value; } }
		}

		[ColumnMapping("IdNum")]
		public string IdNum
		{
			get { return m_idNum; }
			set { if (m_idNum != value) { Dirty = true; m_idNum = value; } }
		}

		[ColumnMapping("ProvId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { Dirty = true; m_providerId = value; } }
		}

		[ColumnMapping("PayToProvId")]
		public string PayToProviderId
		{
			get { return m_payToProviderId; }
			set { if (m_payToProviderId != value) { Dirty = true; m_payToProviderId = value; } }
		}

		[ColumnMapping("RenderingProvId")]
		public string RenderingProviderId
		{
			get { return m_renderingProviderId; }
			set { if (m_renderingProviderId != value) { Dirty = true; m_renderingProviderId = value; } }
		}

		[ColumnMapping("RelationToSubscriber")]
		public short RelationToSubscriber
		{
			get { return m_relationToSubscriber; }
			set { if (m_relationToSubscriber != value) { Dirty = true; m_relationToSubscriber = value; } }
		}

		[ColumnMapping("DateOfClaim")]
		public DateTime DateOfClaim
		{
			get { return m_dateOfClaim; }
			// DateTime != compares ticks only, not Kind, so assigning the same instant with a
			// different Kind counts as no change and leaves Dirty as it was.
			set { if (m_dateOfClaim != value) { Dirty = true; m_dateOfClaim = value; } }
		}

		[ColumnMapping("DateSent")]
		public DateTime DateSent
		{
			get { return m_dateSent; }
			set { if (m_dateSent != value) { Dirty = true; m_dateSent = value; } }
		}

		[ColumnMapping("ReSentDate")]
		public DateTime ReSentDate
		{
			get { return m_reSentDate; }
			set { if (m_reSentDate != value) { Dirty = true; m_reSentDate = value; } }
		}

		[ColumnMapping("DateReceived")]
		public DateTime DateReceived
		{
			get { return m_dateReceived; }
			// DateReceived is the column both StatusAndDate filters compare with >=, so their
			// fromDate bound is inclusive.
			set { if (m_dateReceived != value) { Dirty = true; m_dateReceived = value; } }
		}

		[ColumnMapping("VoidedDate")]
		public DateTime VoidedDate
		{
			get { return m_voidedDate; }
			set { if (m_voidedDate != value) { Dirty = true; m_voidedDate = value; } }
		}

		[ColumnMapping("TotalBilled")]
		public decimal TotalBilled
		{
			get { return m_totalBilled; }
			// Because decimal equality ignores scale, setting 10.00 while 10.0 is held counts as
			// no change: Dirty is not set and the old scale is kept.
			set { if (m_totalBilled != value) { Dirty = true; m_totalBilled = value; } }
		}

		[ColumnMapping("TotalReceived")]
		public decimal TotalReceived
		{
			get { return m_totalReceived; }
			set { if (m_totalReceived != value) { Dirty = true; m_totalReceived = value; } }
		}

		[ColumnMapping("TotalEstimate")]
		public decimal TotalEstimate
		{
			get { return m_totalEstimate; }
			set { if (m_totalEstimate != value) { Dirty = true; m_totalEstimate = value; } }
		}

		[ColumnMapping("TotalChgAdjusted")]
		public decimal TotalChgAdjusted
		{
			get { return m_totalChgAdjusted; }
			set { if (m_totalChgAdjusted != value) { Dirty = true; m_totalChgAdjusted = value; } }
		}

		[ColumnMapping("TotalPayAdjusted")]
		public decimal TotalPayAdjusted
		{
			get { return m_totalPayAdjusted; }
			set { if (m_totalPayAdjusted != value) { Dirty = true; m_totalPayAdjusted = value; } }
		}

		[ColumnMapping("PartiallyPaid")]
		public bool PartiallyPaid
		{
			get { return m_partiallyPaid; }
			set { if (m_partiallyPaid != value) { Dirty = true; m_partiallyPaid = value; } }
		}

		[ColumnMapping("SigOnFileAssignBenefits")]
		public bool SignatureOnFile_AssignmentOfBenefits
		{
			get { return m_signatureOnFile_AssignmentOfBenefits; }
			set { if (m_signatureOnFile_AssignmentOfBenefits != value) { Dirty = true; m_signatureOnFile_AssignmentOfBenefits = value; } }
		}

		[ColumnMapping("SigOnFileReleaseInfo")]
		public bool SignatureOnFile_ReleaseOfInformation
		{
			get { return m_signatureOnFile_ReleaseOfInformation; }
			set { if (m_signatureOnFile_ReleaseOfInformation != value) { Dirty = true; m_signatureOnFile_ReleaseOfInformation = value; } }
		}

		[ColumnMapping("StatusNote")]
		public string StatusNote
		{
			get { return m_statusNote; }
			set { if (m_statusNote != value) { Dirty = true; m_statusNote = value; } }
		}

		[ColumnMapping("DiagCodesType")]
		public byte DiagnoticCodesType
		{
			get { return m_diagnoticCodesType; }
			set { if (m_diagnoticCodesType != value) { Dirty = true; m_diagnoticCodesType = value; } }
		}

		[ColumnMapping("DenDiagCodes1")]
		public string DentalDiagnosticCodes1
		{
			get { return m_dentalDiagnosticCodes1; }
			set { if (m_dentalDiagnosticCodes1 != value) { Dirty = true; m_dentalDiagnosticCodes1 = value; } }
		}

		[ColumnMapping("DenDiagCodes2")]
		public string DentalDiagnosticCodes2
		{
			get { return m_dentalDiagnosticCodes2; }
			set { if (m_dentalDiagnosticCodes2 != value) { Dirty = true; m_dentalDiagnosticCodes2 = value; } }
		}

		[ColumnMapping("DenDiagCodes3")]
		public string DentalDiagnosticCodes3
		{
			get { return m_dentalDiagnosticCodes3; }
			set { if (m_dentalDiagnosticCodes3 != value) { Dirty = true; m_dentalDiagnosticCodes3 = value; } }
		}

		[ColumnMapping("DenDiagCodes4")]
		public string DentalDiagnosticCodes4
		{
			get { return m_dentalDiagnosticCodes4; }
			set { if (m_dentalDiagnosticCodes4 != value) { Dirty = true; m_dentalDiagnosticCodes4 = value; } }
		}

		[ColumnMapping("MedDiagCodes1")]
		public string MedicalDiagnosticCodes1
		{
			get { return m_medicalDiagnosticCodes1; }
			set { if (m_medicalDiagnosticCodes1 != value) { Dirty = true; m_medicalDiagnosticCodes1 = value; } }
		}

		[ColumnMapping("MedDiagCodes2")]
		public string MedicalDiagnosticCodes2
		{
			get { return m_medicalDiagnosticCodes2; }
			set { if (m_medicalDiagnosticCodes2 != value) { Dirty = true; m_medicalDiagnosticCodes2 = value; } }
		}

		[ColumnMapping("MedDiagCodes3")]
		public string MedicalDiagnosticCodes3
		{
			get { return m_medicalDiagnosticCodes3; }
			set { if (m_medicalDiagnosticCodes3 != value) { Dirty = true; m_medicalDiagnosticCodes3 = value; } }
		}

		[ColumnMapping("MedDiagCodes4")]
		public string MedicalDiagnosticCodes4
		{
			get { return m_medicalDiagnosticCodes4; }
			set { if (m_medicalDiagnosticCodes4 != value) { Dirty = true; m_medicalDiagnosticCodes4 = value; } }
		}

		/// <summary>
		/// The claim whose ClaimGUID is claimGUID, or null.
		/// </summary>
		public static ClaimRecord SelectClaimByClaimGUID(string claimGUID)
		{
			// The predicate accepts every claim, so Find serves only to take one element of the
			// ByGuid result; if several claims share the GUID, which one comes back depends on the
			// order of the loaded collection.
			return EntityCollection<ClaimRecord>.LoadByFilter("ByGuid", claimGUID).Find(c => true);
		}

		/// <summary>
		/// The claims of a guarantor that are not in the given status.
		/// </summary>
		public static EntityCollection<ClaimRecord> SelectByGuarIdAndNotStatus(int guarId, EClaimStatus status)
		{
			// Status <> ? keeps every claim of the guarantor in any other status; passing one
			// status excludes only claims in exactly that status.
			return EntityCollection<ClaimRecord>.LoadByFilter("ByGuarIdAndNotStatus", guarId, status);
		}

		/// <summary>
		/// The claims of a guarantor in the given status received on or after fromDate.
		/// </summary>
		public static EntityCollection<ClaimRecord> SelectByGuarIdAndStatusAndDate(int guarId, EClaimStatus status, DateTime fromDate)
		{
			// DateReceived >= ? compares full values: a fromDate at midnight takes in that whole
			// day, while a fromDate with a time of day drops claims received earlier that same day
			// if stored values carry a time.
			return EntityCollection<ClaimRecord>.LoadByFilter("ByGuarIdAndStatusAndDate", guarId, status, fromDate);
		}

		public static EntityCollection<ClaimRecord> SelectByInsIdAndNotStatus(IConnection con, int insId, EClaimStatus status)
		{
			// Same as SelectByGuarIdAndNotStatus, but keyed on the InsId column and run through
			// the given connection.
			return EntityCollection<ClaimRecord>.LoadByFilter(con, "ByInsIdAndNotStatus", insId, status);
		}

		public static EntityCollection<ClaimRecord> SelectByInsIdAndStatusAndDate(IConnection con, int insId, EClaimStatus status, DateTime fromDate)
		{
			// Arguments follow the filter's placeholders, insId, then status, then fromDate;
			// passing them in another order would bind values to the wrong columns.
			return EntityCollection<ClaimRecord>.LoadByFilter(con, "ByInsIdAndStatusAndDate", insId, status, fromDate);
		}
	}
}
