namespace Rallato.Shared.Forms.Insurance
{
	/// <summary>
	/// This type delcares claim form with respective version.
	/// </summary>
	public enum eClaimFormType
	{
		/// <summary>Default claim form</summary>
		ClaimFormDefault = 0,
		/// <summary>Claim form 2007 for ADA inss</summary>
		ClaimForm2007,
		/// <summary>Claim form 2012 for ADA inss</summary>
		ClaimForm2012,
		/// <summary>Claim form for HCFA inss</summary>
		ClaimFormHCFA212,
		/// <summary>form for UB-04 inss</summary>
		ClaimFormUB04,
		/// <summary>Claim form for UB-04 Managed Care inss.</summary>
		ClaimFormUB04MC
	}
}
