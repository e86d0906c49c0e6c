namespace Rallato.Common.Insurance
{
	/// <summary>A plan answer that may be left unanswered; the numbers are those stored with the carrier.</summary>
	public enum BlankYesNo : byte
	{
		Blank = 0,
		Yes = 1,
		No = 2
	}

	/// <summary>The kind of an insurance plan; the number is stored with the carrier.</summary>
	public enum PlanType : byte
	{
		Blank = 0,
		Indemnity = 1,
		PPO = 2,
		HMO = 3
	}

	/// <summary>Whether crowns and bridges are paid on the preparation or the seat date.</summary>
	public enum PaidOn : byte
	{
		Blank = 0,
		PrepDate = 1,
		SeatDate = 2
	}

	/// <summary>How the carrier coordinates benefits with another plan.</summary>
	public enum CoordinationOfBenefits : byte
	{
		Blank = 0,
		Standard = 1,
		NonDuplication = 2,
		Carveout = 3
	}

	/// <summary>Whether a carrier is a dental (0) or a medical (1) carrier (InsFlag).</summary>
	public enum EInsCarrierFlag : short
	{
		Dental = 0,
		Medical = 1
	}
}
