/*
 * Supplies shared decimal sentinels that stand in for unlimited benefit and deductible amounts.
 */
using System;

namespace Rallato.Guestimate
{
	internal class Constants
	{
		private Constants()
		{
		}

		/// <summary>
		/// The high 32-bit word set to int.MinValue gives the large positive value 2^95.
		/// </summary>
		internal static Decimal UnlimitedBenefits{ get { return new Decimal(0, 0, int.MinValue, false, 0); } }
		internal static Decimal UnlimitedDeductible{ get { return new Decimal(0, 0, int.MinValue, false, 0); } }
	}
}
