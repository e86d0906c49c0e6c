/*
 * Checks the settings layer from the outside. Values written with RegFuncs are read back, and
 * lookups fall through to the caller's default. A form's state is captured into a settings file
 * and then applied to a new form. The error log takes Console output while it is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.SettingsEngine;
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

		/// <summary>
		/// registry/ seeds the machine settings; a value the registry lacks comes from PELNERO.INI
		/// (the kernel32 INI stand-in), and only then the caller's default.
		/// </summary>
		[Fact]
		public void SettingComesFromTheSeededRegistryThenFromPelneroIni()
		{
			// The expected value is written as 4u to match the unsigned result of
			// GetAppSettingsInt; a result of 9 would mean the seeded value was never found.
			Assert.Equal(4u, RegFuncs.GetAppSettingsInt("PRESENTER", "MaxCount", 9));
			Assert.True(RegFuncs.GetAppSettingsBool("Chart", "ShowSplash", false));
			Assert.True(RegFuncs.GetAppSettingsBool("PERIOSETUP", "Beep", false));
			Assert.Equal("none", RegFuncs.GetAppSettingsString("PERIOSETUP", "NoSuchSetting", "none"));
		}

		/// <summary>
		/// ApplySavedSettings reads back the same form, control and "Compare" key that
		/// GetSaveSettings writes, so the two must stay in step.
		/// </summary>
		private class SettingsForm : Form, ISettingEngineAware
		{
			public readonly CheckBox Option = new CheckBox { Name = "Option" };
			public string Compare = "";

			public SettingsForm()
			{
				Name = "SettingsForm";
				Controls.Add(Option);
				// Manual placement keeps the form where its Bounds say, so the test can compare
				// exact rectangles.
				StartPosition = FormStartPosition.Manual;
				Bounds = new Rectangle(0, 0, 300, 200);
			}

			public SettingsArray GetSaveSettings()
			{
				SettingsArray settings = new SettingsArray();
				settings.AddFormInfo(this, true, false);
				settings.AddControlState(Option);
				settings.AddItem("Compare", Compare, false);
				return settings;
			}

			public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
			{
				settings.ApplyFormInfo(this);
				settings.ApplyControlState(Option);
				Compare = settings.GetItem<string>("Compare");
			}
		}

		[Fact]
		public void SettingsFileIsSavedAndAppliedBackToTheForm()
		{
			// A unique file name keeps this run from reading a settings file left by another run.
			string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (SettingsForm form = new SettingsForm())
			{
				form.Bounds = new Rectangle(30, 40, 320, 240);
				form.Option.Checked = true;
				form.Compare = "Previous Exam";
				SettingsEngine.SettingsEngine.GenerateSettingFile(form, name, ESettingFileType.User, "");
			}
			// A second, untouched form proves the values come from the file and not from the first
			// form.
			using (SettingsForm form = new SettingsForm())
			{
				Assert.True(SettingsEngine.SettingsEngine.ApplySettingFile(form, name, ESettingFileType.User, ""));
				Assert.Equal(new Rectangle(30, 40, 320, 240), form.Bounds);
				Assert.True(form.Option.Checked);
				Assert.Equal("Previous Exam", form.Compare);
			}
			System.IO.File.Delete(SettingsEngine.SettingsEngine.GetSettingFileName(name, ESettingFileType.User, ""));
		}

		/// <summary>
		/// The error log takes the Console output while it is open and gives it back when disposed.
		/// </summary>
		[Fact]
		public void ConsoleOutputGoesOnAfterTheErrorLogIsClosed()
		{
			System.IO.TextWriter before = Console.Out;
			try
			{
				using (new GenericErrorLog("SettingsTests", true))
					Console.WriteLine("in the log");
				// This line is written after the log is disposed, so Console must already point
				// somewhere usable again.
				Console.WriteLine("after the log");
				Assert.Contains("in the log", System.IO.File.ReadAllText(RegFuncs.GetExportsPath() + "SettingsTests.log"));
			}
			finally
			{
				// Console.Out is reset whatever happens, so later tests still write to the
				// original output.
				Console.SetOut(before);
			}
		}
	}
}
