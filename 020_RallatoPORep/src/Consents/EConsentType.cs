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
		TreatmentCaseConsent   = 1
	};

}
