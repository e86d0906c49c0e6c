namespace Rallato.Common.Documents
{
	/// <summary>
	/// The kind of entity a Document Center document is attached to (DCAttach_dat.EAttachType);
	/// the numbers are the stored ones (employers are 3).
	/// </summary>
	public enum EAttachmentEntityType : short
	{
		None = 0,
		Patient = 1,
		ePatientAccount = Patient,
		Provider = 2,
		ProviderOrStaffMember = Provider,
		eEmployee = Provider,
		Employer = 3,
		WorkPlace = Employer,
		DentalCarrier = 4,
		DentalInsuranceCarrier = DentalCarrier,
		ClaimEstimate = DentalCarrier,
		MedicalCarrier = 5,
		MedicalInsuranceCarrier = MedicalCarrier,
		MedicalClaim = MedicalCarrier,
		ReferrerEntity = 6,
		ReferringEntity = ReferrerEntity,
		ReferredFrom = ReferrerEntity,
		ReferralBy = ReferrerEntity,
		ReferredEntity = 7,
		ReferredToEntity = ReferredEntity,
		ReferredTo = ReferredEntity,
		ReferralTo = ReferredEntity,
		Unfiled = 8,
		SpecialUnfiled = Unfiled,
		DocumentCategory = 9
	}

	/// <summary>
	/// The format of a Document Center document (DCDoc_dat.DocumentFormat) and of its pages.
	/// </summary>
	public enum EDocumentFormat : short
	{
		None = 0,
		Unknown = None,
		Image = 1,
		doc_Image = Image,
		Electronic = 2,
		_837Electronic = Electronic,
		ClaimForm = 3,
		PDF = 4,
		TraysheetReport = 5,
		TextReport = 6,
		HTML = 7,
		RTF = 8,
		XML = 9,
		PlainText = 10,
		CSV = 11,
		Excel = 12,
		doc_OleObject = 13,
		doc_OleText = 14,
		doc_OleFigures = 15,
		doc_OleOrtho = 16,
		doc_XMLTx = 17,
		doc_ExchangeFormTx = 18,
		doc_ExchangeFormDetails = 19,
		doc_iTeroReport = 20,
		doc_eConsentForm = 21,
		DCXMLv1 = 22,
		DrxImage = 23
	}

	/// <summary>
	/// Names the entity a document is attached to: its kind and its id. Two keys are equal when
	/// both parts are.
	/// </summary>
	public struct DocumentAttachmentKey
	{
		public EAttachmentEntityType Type { get; set; }

		public int ForiegnKey { get; set; }

		/// <summary>The kind in the high 32 bits and the id in the low ones, one number per entity.</summary>
		public long LongKey
		{
			get { return ((long)Type << 32) | (uint)ForiegnKey; }
		}
	}

	/// <summary>
	/// The kind of electronic transmission an attachment belongs to (EAttach_dat.AttachedSource).
	/// </summary>
	public enum ElectronicAttachmentTarget : short
	{
		Claim = 0,
		DDX = 1,
		LabCase = 2,
	}
}

namespace Rallato.Common.Documents
{
	/// <summary>
	/// How a page image is turned; Portrait is written as no orientation in claim manifests.
	/// </summary>
	public enum EImageOrientation : short
	{
		Unspecified = 0,
		Normal = 1,
		Portrait = 2,
	}

	/// <summary>
	/// One image attached to an electronic transmission (claim, DDX, lab case): the transmission
	/// (TargetId) and the item it comes from, named by its source (a GUID) and the key the source
	/// gives it (the Perio attachments use "date,patient").
	/// </summary>
	public interface IAttachmentData
	{
		int Id { get; }
		int TargetId { get; }
		string AttachmentKey { get; }
		string AttachmentSource { get; }
		string Description { get; }
	}
}
