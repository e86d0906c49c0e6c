using Rallato.PORep.Misc.Guestimate;

namespace Rallato.Guestimate
{
	/// <summary>
	/// This is a combination of the common codes and the Guestimate code
	/// </summary>
	public sealed class GuesEnums
	{
		#region CommonCodes

		public enum GuestimateOptions
		{
			Default = 0, //default
			/// <summary>
			/// Makes plan maximums be treated as unlimited.
			/// </summary>
			DontUseDentalPlanMaximums = 1,
			DontCalculateTreatmentPlan = 2,
		}
		#endregion commonCodes
	}
}
