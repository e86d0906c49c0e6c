namespace Rallato.PORep.Consents
{
	/// <summary>
	/// Consent Types
	/// </summary>
	public enum EConsentType : int
	{
		/// <summary>
		/// Zero means no type has been set.
		/// </summary>
		Undefined			   = 0,
		TreatmentCaseConsent   = 1,
		// A consent signed away from the office (the credit-card consent).
		Remote				   = 2,
		// The names the business objects use.
		None				   = Undefined,
		TxCaseConsent		   = TreatmentCaseConsent,
		// The name the case report uses for the consents signed for a case.
		SignedConsent		   = TreatmentCaseConsent
	};

}
