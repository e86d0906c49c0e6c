using System;
using Rallato.Shared.Nondb;

namespace Rallato.Common
{
	/// <summary>
	/// The business-rule region of the practice. One member carries each region; the other
	/// names callers use for it are aliases.
	/// </summary>
	public enum EBusinessRuleRegion
	{
		UNDEFINED = -1,
		US = 0,
		USA = US,
		EBR_USA = US,
		ERR_USA = US,
		Standard = US,
		Canada = 1,
		CA = Canada,
		CAN = Canada,
		Canadian = Canada,
		ERR_CAN = Canada,
		Australia = 2,
		AU = Australia,
		AUSTRALIA = Australia,
		ERR_AUS = Australia,
		UnitedKingdom = 3,
		UK = UnitedKingdom,
		Britain = UnitedKingdom,
		UK_EU = UnitedKingdom,
		Oklahoma = UnitedKingdom,
		NAZealand = 4,
		Germany = 5,
		Veterinary = 6,
		BNFL = 7,
		Dsim = 8,
		OTHER = 9
	}

	/// <summary>
	/// Reads the practice's business-rule region from the settings ([General] BusinessRegion,
	/// a number of EBusinessRuleRegion; US when it is not set). Read once per process.
	/// </summary>
	public static class BussinessRegionGetter
	{
		private static EBusinessRuleRegion? s_region;

		public static EBusinessRuleRegion BusinessRuleRegion
		{
			get
			{
				if (!s_region.HasValue)
				{
					string value = RegFuncs.GetAppSettingsString("General", "BusinessRegion", "0");
					int region;
					s_region = Int32.TryParse(value, out region) && Enum.IsDefined(typeof(EBusinessRuleRegion), region)
						? (EBusinessRuleRegion)region : EBusinessRuleRegion.US;
				}
				return s_region.Value;
			}
		}
	}
}
