namespace Rallato.Shared.Forms
{
	/// <summary>
	/// Used to filter adjustment types that will be shown
	/// </summary>
	public enum AdjustmentTypeSelection : uint
	{
		/// <summary>
		/// Select only Charge adjustment types
		/// </summary>
		Charge = 0,

		/// <summary>
		/// Select only Credit adjustment types
		/// </summary>
		Credit = 1,

		/// <summary>
		/// Select Charge and Credit adjustment types
		/// </summary>
		Both = 2
	}
}
