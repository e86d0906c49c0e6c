using System;
using System.IO;
using Rallato.PORep.Notation;
using Rallato.Shared.Nondb;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Jobs that reach the native stand-ins of stubs/native (the Windows INI calls, the product's
	/// notation store), through the project's own classes. They change WINDIR, the Windows folder
	/// the stand-ins read PELNERO.INI from, so they run apart from the other tests.
	/// </summary>
	[CollectionDefinition("Native stand-ins", DisableParallelization = true)]
	public class NativeStandInsCollection
	{
	}

	[Collection("Native stand-ins")]
	public class StubsTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "rallato-stubs-" + Guid.NewGuid().ToString("N"));
		private readonly string savedWindir = Environment.GetEnvironmentVariable("WINDIR");

		public StubsTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WINDIR", savedWindir);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void IniValueIsReadAndWrittenByRegFuncs()
		{
			string inf = Path.Combine(folder, "DTXDATA.INF");
			File.WriteAllText(inf, "[General]\r\nwebAddress = \"www.example.org\" \r\n\r\n[TxPlanner]\r\nPrinted=1\r\n");

			// Sections and keys match without regard to case; the value loses its blanks and quotes.
			Assert.Equal("www.example.org", RegFuncs.GetIniString("GENERAL", "WebAddress", "none", inf));
			Assert.Equal("none", RegFuncs.GetIniString("General", "email", "none", inf));

			Assert.NotEqual(0, RegFuncs.WriteIniString("General", "email", "office@example.org", inf));
			Assert.Equal("office@example.org", RegFuncs.GetIniString("General", "email", "none", inf));
			Assert.Equal("1", RegFuncs.GetIniString("TxPlanner", "Printed", "0", inf));
		}

		[Fact]
		public void ChartNotationIsSavedAndLoadedForItsPatient()
		{
			// The data folder comes from PELNERO.INI in the Windows folder, written as Windows does.
			Environment.SetEnvironmentVariable("WINDIR", folder);
			File.WriteAllText(Path.Combine(folder, "PELNERO.INI"), "[General]\r\nPATH=" + folder + "\\Data\\\r\n");
			byte[] strokes = { 1, 2, 3, 250, 0, 7 };

			ChartNotationRecord saved = new ChartNotationRecord();
			saved.PatientId = 12;
			saved.NotationStrokes = strokes;
			Assert.True(saved.Save());

			ChartNotationRecord loaded = new ChartNotationRecord(12);
			Assert.Equal(strokes, loaded.NotationStrokes);
			Assert.False(new ChartNotationRecord().Load(13));
		}
	}
}
