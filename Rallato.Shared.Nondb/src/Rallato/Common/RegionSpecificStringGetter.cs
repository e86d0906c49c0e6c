namespace Rallato.Common
{
	/// <summary>
	/// Texts and formats that differ by the practice's business region.
	/// </summary>
	public static class RegionSpecificStringGetter
	{
		/// <summary>The short date format: month first in the US, day first elsewhere.</summary>
		public static string GetDateFormat()
		{
			return BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.US ? "MM/dd/yyyy" : "dd/MM/yyyy";
		}

		/// <summary>The name of the procedure code set: CDT in the US, procedure codes elsewhere.</summary>
		public static string GetCDTLabel()
		{
			return BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.US ? "CDT" : "Procedure Codes";
		}

		/// <summary>The code set with its publisher: ADA CDT in the US, procedure codes elsewhere.</summary>
		public static string GetADACDTLabel()
		{
			return BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.US ? "ADA CDT" : "Procedure Codes";
		}
	}
}
