namespace Rallato.Common.Patient
{
	/// <summary>Insurance eligibility of a patient.</summary>
	public static class EligibilityEnums
	{
		/// <summary>The status an eligibility answer records.</summary>
		public enum EligibilityStatus : short
		{
			Undefined = 0,
			Active = 1
		}

		/// <summary>
		/// Whether a patient is eligible on a day: the latest answer is active and not yet expired,
		/// expired, or not active. Zero stands for no answer.
		/// </summary>
		public enum EligibilityCurrentStatus
		{
			Active = 1,
			Inactive = 2,
			Expired = 3
		}
	}
}
