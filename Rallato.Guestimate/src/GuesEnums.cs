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
			/// <summary>Estimates without the plan maximums, deductibles still applied (pane B).</summary>
			NoDeductOnly = DontUseDentalPlanMaximums,
			/// <summary>The dental plan's benefits with its maximums (case insurance coverage).</summary>
			gtoOnlyDenBenefit = Default,
			/// <summary>All benefits, the plan maximums left out (case insurance coverage).</summary>
			gtoAllBenefit = DontUseDentalPlanMaximums,
			/// <summary>Benefits from the history alone (claims and today's work), no treatment plan.</summary>
			HistoryLess = DontCalculateTreatmentPlan,
		}
		#endregion commonCodes
	}
}
