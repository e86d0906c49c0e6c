namespace Rallato.Common.Claims
{
	/// <summary>A claim, or a pre-treatment estimate (Claim_dat.Type).</summary>
	public enum EClaimType : short
	{
		Claim = 0
	}

	/// <summary>Where a claim stands (Claim_dat.Status).</summary>
	public enum EClaimStatus : short
	{
		Undefined = 0,
		Paid = 1
	}

	/// <summary>Whether and how a claim was sent (Claim_dat.SentStatus).</summary>
	public enum EClaimSentStatus : short
	{
		Undefined = 0
	}

	/// <summary>
	/// The coverage a claim is for (Claim_dat.InsType): primary or secondary dental, primary or
	/// secondary medical. A procedure is billed to dental unless it is marked for medical, and
	/// DentalAll marks it for every dental claim.
	/// </summary>
	public enum EClaimInsType : short
	{
		Dental = 0,
		DentalPri = Dental,
		Primary = Dental,
		Denta2 = 1,
		DentalSec = Denta2,
		Medical = 2,
		MedPri = Medical,
		Medical2 = 3,
		MedSec = Medical2,
		DentalAll = 4
	}

	/// <summary>
	/// Of a dental and a medical claim made for the same procedures, which was created first
	/// (the procedures stay with that one).
	/// </summary>
	public enum EClaimInsCreatedFirst : short
	{
		Dental = 0,
		Medical = 1
	}
}

namespace Rallato.Common.Claims
{
	/// <summary>A procedure as a claim line carries it.</summary>
	public interface IClaimProcedure
	{
	}

	/// <summary>The laboratory code a procedure sends on a CDA claim; the number is stored with the procedure.</summary>
	public enum ECDALabCode : short
	{
		None = 0
	}

	/// <summary>The reason code a procedure sends on a CDA claim; the number is stored with the procedure.</summary>
	public enum ECDAReason : short
	{
		None = 0
	}
}

namespace Rallato.Common.Claims
{
	/// <summary>
	/// The attachment a claim needs that a document category's documents stand for.
	/// </summary>
	public enum EAttachmentRequirement : short
	{
		None = 0,
		LaboratorySlip = 1,
	}
}
