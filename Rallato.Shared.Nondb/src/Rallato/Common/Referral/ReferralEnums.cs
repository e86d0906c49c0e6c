namespace Rallato.Common.Referral
{
	/// <summary>
	/// Which way a referral act, or a procedure's referral, goes: the patient referred by someone
	/// (to this practice) or referred to someone (by this practice). A claim's referral info is of
	/// the patient kind. The numbers are those stored with the referral act and the procedure.
	/// </summary>
	public enum EProviderReferralType : byte
	{
		UndefinedValue = 0,
		NONE = UndefinedValue,
		ReferredBy = 1,
		ByProvider = ReferredBy,
		From = ReferredBy,
		FromReferral = ReferredBy,
		Forward = ReferredBy,
		Personal = ReferredBy,
		ReferredTo = 2,
		ToProvider = ReferredTo,
		To = ReferredTo,
		ToReferral = ReferredTo,
		Backward = ReferredTo,
		Referral = ReferredTo,
		PrimaryCareDentist = ReferredTo,
		PatientClaim = 3,
		PATIENT = PatientClaim
	}

	/// <summary>
	/// The kind of a referral (Referral_dat.Type): a doctor or office the practice refers to, or a
	/// source that referred the patient (a patient or another); a referral act's RefByType also
	/// records whether a referral by was received or a referral to completed. Stored as a short.
	/// </summary>
	public enum EReferralType : short
	{
		Undefined = 0,
		ReferredTo = 1,
		REFERRED_TO = ReferredTo,
		ReferredBy_Patient = 2,
		ReferredBy_Other = 3,
		External = 4,
		RefByReceived = 5,
		RefToCompleted = 6
	}
}

namespace Rallato.Common.Referral
{
	/// <summary>
	/// The kind of identifier a claim's referring-provider number is (stored with the claim
	/// information, ClmInfo_dat.RefIdType).
	/// </summary>
	public enum EReferralIdNumberType : byte
	{
	}
}
