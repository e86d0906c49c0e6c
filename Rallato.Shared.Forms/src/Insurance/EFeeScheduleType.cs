namespace Rallato.Shared.Forms.Insurance
{
	/// <summary>The type of fee schedule.</summary>
	public enum eFeeScheduleType
	{
		/// <summary>The patient fee schedule type</summary>
		PatFeeSched,
		/// <summary>The provider fee schedule type</summary>
		ProvFeeSched,
		/// <summary>The insurance fee schedule type</summary>
		InsFeeSched
	}
}
