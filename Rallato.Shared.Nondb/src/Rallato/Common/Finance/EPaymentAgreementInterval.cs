namespace Rallato.Common.Finance
{
	/// <summary>
	/// How often a payment agreement falls due; the number is the byte stored with the agreement
	/// (PmtAgree_dat.Interval), in the order the interval list offers them.
	/// </summary>
	public enum EPaymentAgreementInterval : byte
	{
		Monthly = 0,
		SemiMonthly = 1,
		BiWeekly = 2,
		Weekly = 3
	}
}
