namespace Rallato.Guestimate
{
	/// <summary>
	/// enumerates the deductible types.
	/// </summary>
	public enum EDeductibleType
	{
		Standard,
		Preventive,
		Other,
		/// <summary>
		/// Separate from the others, marking that no deductible applies.
		/// </summary>
		None
	}


}
