/*
 * Tests the start-up gate and the Customizer's layouts against the seeded database. Each gate test
 * sets the logged-on user in the app settings, opens a session or launches a module, and puts the
 * earlier user back in a finally block, so a failed assertion still leaves the setting as it was.
 * The layout test saves one form's toolbar visibility and bounds as a startup layout, then applies
 * that layout to a second, freshly built form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Common;
using Rallato.Customizer;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Splash;
using Xunit;
using Permission = Rallato.Common.Security.EPermission;

namespace Rallato.Tests
{
	/// <summary>
	/// The start-up gate (session, rights) against the seeded database, and the layouts of the
	/// Customizer. The logged-in user is set for the current user ([General] LogonUser), as the
	/// seeded machine settings name ADM.
	/// </summary>
	public class FoundationTests
	{
		/// <summary>Logs userId on for the current user; returns who was logged on before.</summary>
		private static string LogOn(string userId)
		{
			// The earlier value is read before writing; if no user was set, restoring it writes an
			// empty string.
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, userId);
			return before;
		}

		[Fact]
		public void RightsComeFromTheLoggedInUsersRowsInTheDatabase()
		{
			string before = LogOn("DR1");
			try
			{
				using (OpenDummySession session = new OpenDummySession())
				{
					Assert.True(session.IsViable);
					Assert.Equal("DR1", Password.GetLoggedUserId());
					Assert.True(Password.CheckRights(Password.EPermission.Chart, 1));
					Assert.False(Password.CheckRights(Permission.SignClinicalNotes));
				}
			}
			finally
			{
				LogOn(before);
			}
		}

		public class ModuleProbe
		{
			/// <summary>
			/// A static counter keeps its value between tests in the same process, so the test sets
			/// it to 0 before use.
			/// </summary>
			public static int Built;
			public ModuleProbe() { Built++; }
		}

		[Fact]
		public void ModuleIsNotBuiltWithoutAViableSession()
		{
			ModuleProbe.Built = 0;
			string before = LogOn("NOBODY");
			try
			{
				// With NOBODY logged on the launch returns null, and Built staying 0 shows the
				// probe's constructor never ran.
				Assert.Null(Startup.LaunchObjectConstruction(EPelneroModule.Perio, Permission.eSecurPerioChart, typeof(ModuleProbe), new string[0], false));
				Assert.Equal(0, ModuleProbe.Built);

				LogOn("DR1");
				// The same call with DR1 logged on builds the probe type.
				Assert.IsType<ModuleProbe>(Startup.LaunchObjectConstruction(EPelneroModule.Perio, Permission.eSecurPerioChart, typeof(ModuleProbe), new string[0], false));
			}
			finally
			{
				LogOn(before);
			}
		}

		/// <summary>A main form the way the programs build theirs for the Customizer.</summary>
		private class LayoutForm : Form, ICustomizable, ILayoutMananger
		{
			/// <summary>
			/// The test reaches the two toolbars by index: 0 is "Chart Main Menu", 1 is "Charting".
			/// </summary>
			public readonly UltraToolbarsManager Toolbars = new UltraToolbarsManager();
			public string[] MenuLayouts;

			public LayoutForm()
			{
				Toolbars.DockWithinContainer = this;
				Toolbars.Toolbars.Add(new UltraToolbar("Chart Main Menu"));
				Toolbars.Toolbars.Add(new UltraToolbar("Charting"));
				StartPosition = FormStartPosition.Manual;
				Bounds = new Rectangle(10, 10, 500, 400);
			}

			public bool SkipSave(CustomizationInfo info) { return false; }

			public object GetSaveSetting(CustomizationInfo info)
			{
				CustomizerCollection col = new CustomizerCollection();
				// These keys must match the ones ApplyResourceSetting reads back.
				col.AddUltraToolbarManager("TBM1.0", Toolbars);
				col.AddFormPosAndSize("SPS", this);
				col.AddItem("AVN", true);
				return col;
			}

			public void ApplyResourceSetting(CustomizationInfo info, object saved)
			{
				CustomizerCollection col = (CustomizerCollection)saved;
				col.ApplyUltraToolbarManager("TBM1.0", Toolbars, true);
				// Position and size are applied only for customization types other than Local.
				if (info.Type != ECustomizationType.Local)
					col.ApplyFormPosAndSize("SPS", this);
			}

			public void RefreshMenuItems(string[] layoutNames) { MenuLayouts = layoutNames; }
		}

		[Fact]
		public void StartupLayoutIsSavedAndRestored()
		{
			// A random six-character user name keeps this run's saved layout apart from other
			// users' layouts.
			string user = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
			using (LayoutForm form = new LayoutForm())
			{
				LayoutManager manager = new LayoutManager(form, user, "Chart", new[] { "Work Chart" });
				// Hiding toolbar 1 and moving the form before saving makes the restored values
				// differ from the ones the constructor sets.
				form.Toolbars.Toolbars[1].Visible = false;
				form.Bounds = new Rectangle(40, 50, 600, 450);
				manager.SaveAsStartupLayout();
			}
			using (LayoutForm form = new LayoutForm())
			{
				LayoutManager manager = new LayoutManager(form, user, "Chart", new[] { "Work Chart" });
				manager.ApplyStarupLayout();
				Assert.False(form.Toolbars.Toolbars[1].Visible);
				Assert.True(form.Toolbars.Toolbars[0].Visible);
				Assert.Equal(new Rectangle(40, 50, 600, 450), form.Bounds);
				// Assert.Empty fails on null, so the manager must have passed RefreshMenuItems an
				// empty list.
				Assert.Empty(form.MenuLayouts);

				// the system default (the form as built; no file ships for it) puts the toolbar back
				manager.ApplyDefaultLayout("Restore");
				Assert.True(form.Toolbars.Toolbars[1].Visible);
			}
		}
	}
}
