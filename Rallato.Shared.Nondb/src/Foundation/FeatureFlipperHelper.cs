using System;
using Rallato.Shared.Nondb;

namespace FeatuerFlipperHelper
{
	/// <summary>
	/// Feature flags, read from the settings: [FeatureFlags] &lt;name&gt; (1/0 or True/False),
	/// off when not set.
	/// </summary>
	public static class FeatureFlipperHelper
	{
		public const string SECTION = "FeatureFlags";

		public static bool IsFeatureEnabled(string featureName)
		{
			return RegFuncs.GetAppSettingsBool(SECTION, featureName, false);
		}
	}
}

namespace FeatureFlipper.Controllers
{
	/// <summary>
	/// The feature flags the business objects ask about as database features; they are read from
	/// the same [FeatureFlags] settings as FeatureFlipperHelper.
	/// </summary>
	public class FeatureFlipperController
	{
		public static FeatureFlipperController Make()
		{
			return new FeatureFlipperController();
		}

		public bool IsDatabaseFeatureEnabled(string featureName)
		{
			return FeatuerFlipperHelper.FeatureFlipperHelper.IsFeatureEnabled(featureName);
		}
	}
}
