using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void AppSettingWrittenToTheRegistryReadsBack()
		{
			RegFuncs.WriteAppSettings("Tests", "RoundTrip", "value-1");
			Assert.Equal("value-1", RegFuncs.GetAppSettingsString("Tests", "RoundTrip", "default"));
		}
	}
}
