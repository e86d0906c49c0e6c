/*
 * Drives the Chart program's window end to end. Each test opens ChartForm through WithChart, which
 * signs in a session as a fixed user, checks the Chart right, launches the form through the splash
 * launcher and later restores the logon setting. The tests then act only as a user would: Click
 * finds and clicks toolbar tools by key, SelectTooth sends simulated mouse-downs to pick teeth,
 * and PickCodes hands over procedure codes. Modal dialogs opened by those tools are answered from
 * Windows Forms timers or WhenShown handlers. Results are read back from the form's private fields
 * by reflection and from the database by loading the patient again, and tests that change shared
 * settings or files put them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Chart;
using Rallato.Common.Mouth;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// The Chart program's jobs, through ChartForm as ChartMain builds it (the session, the Chart
	/// right, the splash launch, the start-up patient), driven by its own tools under Xvfb against
	/// the seeded database.
	/// </summary>
	[Collection("Controls")]
	public partial class ChartTests
	{
		/// <summary>Runs the body with the chart as Main opens it for the patient (0: none).</summary>
		private static void WithChart(int patientId, Action<ChartForm> body)
		{
			// The logon user setting is read first so the finally block can write back whatever
			// was there, even an empty value, leaving later tests as they found it.
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			// OpenDummySession signs in as the user named by this setting, so the setting has to
			// be written before the session is constructed.
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, "ADM");
			try
			{
				using (OpenDummySession session = new OpenDummySession())
				{
					// If the session is not viable or lacks the Chart right, every later step
					// would fail for a reason that has nothing to do with the chart, so the test
					// stops here with that cause.
					Assert.True(session.IsViable && Password.CheckRights(Password.EPermission.Chart, 1));
					// The form comes from the splash launcher's Fast flavour with the patient
					// number as its argument. The cast holds because ChartForm is the type
					// requested.
					ChartForm chart = (ChartForm)Rallato.Splash.SplashForm.LaunchForm(Rallato.Splash.SplashForm.ESplashFormFlavor.Fast, typeof(ChartForm), patientId);
					try
					{
						// Zero means no patient, so SetStartupPatient runs only for a real number.
						// An unknown number such as 987654 still goes through it, and the form is
						// expected to end up with no patient.
						if (patientId != 0)
							chart.SetStartupPatient(patientId);
						chart.Show();
						// DoEvents lets the form finish its load and layout messages before the
						// body looks at its fields or controls.
						Application.DoEvents();
						body(chart);
					}
					finally
					{
						// Closing in finally keeps a failed assertion from leaving the form open
						// for the next test in the Controls collection.
						chart.Close();
					}
				}
			}
			finally
			{
				RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, before);
			}
		}

		/// <summary>
		/// Reads a private instance field of ChartForm by name. A wrong name makes GetField return
		/// null and the GetValue call throw, so a renamed field shows up as a failing test, and a
		/// wrong T shows up as an invalid cast.
		/// </summary>
		private static T Field<T>(ChartForm chart, string name)
		{
			return (T)typeof(ChartForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
		}

		/// <summary>
		/// Walks a tool strip's items depth first, yielding each item before the contents of its
		/// drop-down. The collection is copied to a list first because opening a menu fills it
		/// while the walk is going on.
		/// </summary>
		private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToList())
			{
				yield return item;
				// Only available drop-downs are opened; a hidden menu is skipped along with
				// everything under it.
				if (item is ToolStripDropDownItem menu && menu.Available)
				{
					menu.ShowDropDown();    // the toolbars manager fills a menu when it opens
					foreach (ToolStripItem child in Items(menu.DropDownItems))
						yield return child;
					menu.HideDropDown();
				}
			}
		}

		/// <summary>Clicks the chart's tool of the key as the user would.</summary>
		private static void Click(Control root, string key)
		{
			ToolStripItem item = null;
			// The loop keeps searching until a tool with the key is both found and enabled,
			// because tools can appear or be enabled only after later messages run. With 100 tries
			// at 50 ms, the assertion fails naming the key after about five seconds.
			for (int wait = 0; item == null || !item.Enabled; wait++)
			{
				Assert.True(wait < 100, "no enabled tool " + key);
				// The first pass searches at once; only retries sleep and pump messages.
				if (wait > 0)
				{
					System.Threading.Thread.Sleep(50);
					Application.DoEvents();
				}
				// Every tool strip in the control tree is searched, not only the form's own. An
				// item matches when its Tag is a toolbars-manager ToolBase with the given key, and
				// the first match wins.
				item = Descendants(root).OfType<ToolStrip>().SelectMany(s => Items(s.Items))
					.FirstOrDefault(i => i.Tag is ToolBase tool && tool.Key == key);
			}
			// PerformClick raises the item's click as a user's click would. DoEvents then lets the
			// handlers it queued run before the caller checks the result.
			item.PerformClick();
			Application.DoEvents();
		}

		/// <summary>Selects a tooth on the chart with the mouse (2D chart: 16 teeth a row, upper 1-16, lower 32-17).</summary>
		private static void SelectTooth(ChartForm chart, short tooth)
		{
			// The chart engine held in m_chartingControl is also the drawn control, so it is cast
			// to Control to get its size and to receive the mouse event.
			Control teeth = (Control)Field<IChartEngine>(chart, "m_chartingControl");
			// Upper teeth 1 to 16 run left to right and lower teeth run 32 to 17 along the same
			// columns, so tooth 3 and tooth 30 both fall in column 2.
			int column = tooth <= 16 ? tooth - 1 : 32 - tooth;
			// x is the centre of the column: the width is split into 32 halves and column c takes
			// half 2c+1. On a 640-pixel control, column 2 gives 5 × 640 / 32 = 100.
			int x = (2 * column + 1) * teeth.ClientSize.Width / 32;
			// The upper row is hit a fifth of the way down and the lower row four fifths down.
			int y = tooth <= 16 ? teeth.ClientSize.Height / 5 : teeth.ClientSize.Height * 4 / 5;
			// OnMouseDown is protected, so it is invoked by reflection to deliver the click
			// straight to the control without the real pointer.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(teeth, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
			Application.DoEvents();
			// The engine must report exactly this one tooth selected, so a hit on the wrong tooth
			// or a leftover selection fails here rather than later.
			Assert.Equal(new[] { tooth }, Field<IChartEngine>(chart, "m_chartingControl").SelectedToothPositions);
		}

		/// <summary>Drags the left mouse button across the middle of the control, as the user draws a line.</summary>
		internal static void DragAcross(Control view)
		{
			// Invokes one of Control's protected mouse handlers by name with the left button held,
			// always at half the control's height.
			Action<string, int> mouse = (name, x) => typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, view.Height / 2, 0) });
			// The mouse goes down at a quarter of the width, moves in 10-pixel steps to three
			// quarters, then comes up there. On a 400-pixel control that is down at 100, moves at
			// 100, 110 … 300, and up at 300.
			mouse("OnMouseDown", view.Width / 4);
			for (int x = view.Width / 4; x <= view.Width * 3 / 4; x += 10)
				mouse("OnMouseMove", x);
			mouse("OnMouseUp", view.Width * 3 / 4);
			Application.DoEvents();
		}

		/// <summary>How many pixels of the control as drawn, at its centre and just above and below, are ink black.</summary>
		internal static int InkedPixels(Control view)
		{
			// The control is rendered into an off-screen bitmap of its own size, so the count
			// reflects what the control draws rather than what is on the display.
			using (System.Drawing.Bitmap shown = new System.Drawing.Bitmap(view.Width, view.Height))
			{
				view.DrawToBitmap(shown, new System.Drawing.Rectangle(System.Drawing.Point.Empty, view.Size));
				// Ten rows are sampled in the centre column, from five above the middle to four
				// below, which is the path DragAcross draws through. The count is 0 when none of
				// them is exactly black, alpha included.
				return Enumerable.Range(view.Height / 2 - 5, 10).Count(y => shown.GetPixel(view.Width / 2, y).ToArgb() == System.Drawing.Color.Black.ToArgb());
			}
		}

		/// <summary>Hands codes to the chart as its procedure-button and code-list panes do (their ProcessProceduresEvent).</summary>
		private static void PickCodes(ChartForm chart, params string[] codes)
		{
			// ProcessProceduresEvent is private, so it is invoked by reflection with the
			// ProcButtons control as the sender and the code array as the picks.
			typeof(ChartForm).GetMethod("ProcessProceduresEvent", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(chart, new object[] { Field<Control>(chart, "ProcButtons"), codes });
		}

		/// <summary>
		/// Patient 1 must be loaded and named in the caption, and a number with no patient must
		/// leave the selected patient at id 0 rather than failing to open.
		/// </summary>
		[Fact]
		public void OpensThePatientGivenOnTheCommandLineAndNoPatientForABadNumber()
		{
			WithChart(1, chart =>
			{
				Assert.Equal(1, Field<Patient>(chart, "m_selectedPatient").PatientId);
				Assert.Contains("Smith", chart.Text);
			});
			WithChart(987654, chart => Assert.Equal(0, Field<Patient>(chart, "m_selectedPatient").PatientId));
		}

		[Fact]
		public void ClearsRefreshesThePatientAndSetsTheTreatingProvider()
		{
			WithChart(1, chart =>
			{
				// Refresh must reload the same patient; clearing then leaves an empty patient
				// whose id is 0.
				Click(chart, "RefreshMenuItem");
				Assert.Equal(1, Field<Patient>(chart, "m_selectedPatient").PatientId);
				Click(chart, "ClearPatMenuItem");
				Assert.Equal(0, Field<Patient>(chart, "m_selectedPatient").PatientId);

				// the providers of the combo are the practice's active providers; the chart posts under the one chosen
				ComboBoxTool providers = (ComboBoxTool)Field<UltraToolbarsManager>(chart, "ToolbarsManager").Tools["ProviderComboToolbarItem"];
				Assert.Contains("DR1", providers.ValueList.ValueListItems.Cast<Infragistics.Win.ValueListItem>().Select(i => i.DisplayText));
				// The index is cleared before the value is set, so the provider the chart ends up
				// with comes from setting DR1 and not from an earlier choice.
				providers.SelectedIndex = -1;
				providers.Value = "DR1";
				Assert.Equal("DR1", Field<Provider>(chart, "m_chartUseProvider").ProviderId);
			});
		}

		[Fact]
		public void PostsAProcedureOnTheSelectedToothToTheDatabaseAndTheProgressNotes()
		{
			WithChart(2, chart =>
			{
				// Each call loads patient 2's treatment-plan items afresh from the database and
				// counts D7140 on tooth 30, so the check is on stored data rather than on what the
				// form holds.
				Func<int> extractions = () => new Patient(2).Progress.Items.LoadByFilter(Rallato.POAssist.Progress.EProgressFilterMask.TreatmentPlan).OfType<ProcedureContainer>()
					.Count(p => p.ProcedureCode.ADACode == "D7140" && (short)p.RangeStart == 30);
				// Counting before and after, rather than expecting exactly one, lets the test run
				// again on a database where earlier runs already posted the same procedure.
				int before = extractions();
				SelectTooth(chart, 30);
				PickCodes(chart, "D7140");
				// The order matters: the tooth is selected and the code picked before the state
				// button posts them.
				Click(chart, "TreatmentPlanStateButton");

				Assert.Equal(before + 1, extractions());
				// The progress-notes grid's tab-separated text is what the user sees, so the new
				// code must appear there as well.
				string notes = Field<Rallato.Controls.ProgressNotes.ProgressNotes>(chart, "ProgressNotes").GetTabDelimitedTextVersion();
				Assert.Contains("D7140", notes);
			});
		}

		/// <summary>Answers the chart's dialogs as they open: the surface dialog with mesial, the surface paint editor with the mesiobuccal cusp.</summary>
		private static Timer AnswerDialogs()
		{
			// This is a Windows Forms timer, so Tick runs on the UI thread inside the modal loop
			// of whatever dialog is open. That lets it set the dialog's controls directly.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Only visible modal forms are considered. The list is copied because setting
				// DialogResult closes a dialog and changes OpenForms.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
				{
					// Dialogs are told apart by type name; any other modal form is left for the
					// caller to handle.
					if (dialog.GetType().Name == "SurfaceSelectForm")
						Descendants(dialog).OfType<Rallato.Controls.SurfaceSelectionControl>().Single().MesialCheckEditor.Checked = true;
					else if (dialog.GetType().Name == "EditSurfPaintForm")
						Descendants(dialog).OfType<Rallato.Controls.SurfacePaintSelection>().Single().SurfacePaintFlags = Rallato.PORep.Progress.SurfaceRestorationFlags.MesiobuccalCusp;
					else
						continue;
					// Setting DialogResult ends the dialog's ShowDialog with OK, so the chart
					// carries on with the choice just made.
					dialog.DialogResult = DialogResult.OK;
				}
			};
			// The caller owns the timer and must dispose it, which also stops it. Until then it
			// answers every matching dialog on each tick.
			timer.Start();
			return timer;
		}

		[Fact]
		public void PostsACompletedFillingWithTheSurfaceChosenInTheSurfaceDialog()
		{
			WithChart(2, chart =>
			{
				// Counts completed D2140 fillings on tooth 3 whose surface is M, the mesial
				// surface the timer ticks in the surface dialog. A filling posted with any other
				// surface would not count.
				Func<int> fillings = () => new Patient(2).Progress.Items.LoadByFilter(Rallato.POAssist.Progress.EProgressFilterMask.Completed).OfType<ProcedureContainer>()
					.Count(p => p.ProcedureCode.ADACode == "D2140" && (short)p.RangeStart == 3 && p.Surface == "M");
				int before = fillings();
				// The timer must be running before the state button is clicked, because the
				// surface dialog opens modally inside that click and Click would not return until
				// it closed.
				Timer timer = AnswerDialogs();
				SelectTooth(chart, 3);
				PickCodes(chart, "D2140");
				Click(chart, "CompletedStateButton");
				// Disposing stops the timer so it cannot answer dialogs in later steps.
				timer.Dispose();
				Assert.Equal(before + 1, fillings());
			});
		}

		[Fact]
		public void EditsTheSurfacePaintingOfARestoration()
		{
			WithChart(4, chart =>
			{
				Patient patient = Field<Patient>(chart, "m_selectedPatient");
				// The first tooth in the list with no surface restoration yet is used, so the
				// D2140 posted here is expected to be the only one on it, as Single below
				// requires. First throws if every listed tooth already has one.
				short tooth = new short[] { 2, 3, 4, 5, 12, 13, 14, 15, 18, 19, 20, 21, 28, 29, 30, 31 }
					.First(t => !Rallato.Chart.SelectForms.ESPProcSelect.DoesToothHaveSurfaceRestoration(patient, (Rallato.PORep.ERallatoToothNumber)t));
				// One timer answers both dialogs: the surface dialog during posting and the
				// surface paint editor that SurfacePaintMenuItem opens.
				using (Timer timer = AnswerDialogs())
				{
					SelectTooth(chart, tooth);
					PickCodes(chart, "D2140");
					Click(chart, "CompletedStateButton");
					// The tooth is selected again so the paint editor acts on the restoration just
					// posted.
					SelectTooth(chart, tooth);
					Click(chart, "SurfacePaintMenuItem");
				}
				// A fresh Patient reads the stored procedure, so the check is on what the editor
				// saved.
				ProcedureContainer filling = new Patient(4).Progress.Items.LoadByFilter(Rallato.POAssist.Progress.EProgressFilterMask.Completed).OfType<ProcedureContainer>()
					.Single(p => p.ProcedureCode.ADACode == "D2140" && (short)p.RangeStart == tooth);
				Assert.Equal(Rallato.PORep.Progress.SurfaceRestorationFlags.MesiobuccalCusp, filling.SurfaceRestorationCustomizationFlags);
			});
		}

		[Fact]
		public void TogglesTheDentitionOfTheSelectedTooth()
		{
			WithChart(3, chart =>
			{
				// The stored state of LL20 is read before and after selecting tooth 20 and
				// toggling. The test only requires that the state changed, whatever it was to
				// begin with.
				EDentitionState before = new Patient(3).Progress.Dentition.GetDentitionState(EToothPosition.LL20);
				SelectTooth(chart, 20);
				Click(chart, "PrimPermChangeSelectedMenuItem");
				Assert.NotEqual(before, new Patient(3).Progress.Dentition.GetDentitionState(EToothPosition.LL20));
			});
		}

		[Fact]
		public void ChangeAllToPrimaryAndToMixedLeaveThePlacesWithoutAPrimaryToothPermanent()
		{
			WithChart(3, chart =>
			{
				// Each call reloads the patient, so every assertion sees the stored dentition.
				Func<EToothPosition, EDentitionState> state = place => new Patient(3).Progress.Dentition.GetDentitionState(place);
				Click(chart, "PrimPermChangeAllPrimMenuItem");
				// After changing all to primary, UR2 must stay permanent while LL20 turns primary.
				Assert.Equal(new[] { EDentitionState.Permanent, EDentitionState.Primary }, new[] { state(EToothPosition.UR2), state(EToothPosition.LL20) });
				Click(chart, "ChangeAllMenuItem");
				Assert.Equal(new[] { EDentitionState.Permanent, EDentitionState.Permanent }, new[] { state(EToothPosition.UR2), state(EToothPosition.LL20) });
			});
		}

		[Fact]
		public void DrawsNotationsOnTheChartAndShowsThemAgainWhenViewed()
		{
			// Notations are stored in a file under the database path. Its bytes are kept so the
			// finally block can put the file back, or remove it if the test created it.
			string stored = RegFuncs.GetDatabasePath() + "Notations\\1.ntn";
			byte[] before = System.IO.File.Exists(stored) ? System.IO.File.ReadAllBytes(stored) : null;
			try
			{
				WithChart(1, chart =>
				{
					Control view = (Control)Field<IChartEngine>(chart, "m_chartingControl");
					Click(chart, "EditChartNotationsMenuItem");
					// While notation editing is on, tooth selection is off, so the drag is taken
					// as drawing.
					Assert.False(Field<IChartEngine>(chart, "m_chartingControl").SelectionEnabled);
					// Nothing is black across the middle before drawing, so the later non-zero
					// count comes from the stroke just drawn.
					Assert.Equal(0, InkedPixels(view));
					DragAcross(view);
					Assert.NotEqual(0, InkedPixels(view));
					Click(chart, "EditChartNotationsMenuItem");     // editing ends: the strokes are stored
					Assert.True(Field<IChartEngine>(chart, "m_chartingControl").SelectionEnabled);
					// Once editing ends, the notations are no longer shown; choosing View must
					// bring the stored strokes back.
					Assert.Equal(0, InkedPixels(view));
					Click(chart, "ViewChartNotationsMenuItem");
					Assert.NotEqual(0, InkedPixels(view));
				});
			}
			finally
			{
				// File.Delete does nothing when the file is absent, so the cleanup works whether
				// or not a file was written.
				if (before != null)
					System.IO.File.WriteAllBytes(stored, before);
				else
					System.IO.File.Delete(stored);
			}
		}

		[Fact]
		public void CopiesTheNotesTextAndTheChartPicture()
		{
			WithChart(1, chart =>
			{
				// The clipboard is seeded with a dash so that an old value matching the notes text
				// cannot make the check pass.
				Clipboard.SetText("-");
				Click(chart, "CopyMenuItem");
				Assert.Equal(Field<Rallato.Controls.ProgressNotes.ProgressNotes>(chart, "ProgressNotes").GetTabDelimitedTextVersion(), Clipboard.GetText());
				// Mono's clipboard holds no pictures: the picture the copy puts there is checked instead
				using (System.Drawing.Image picture = chart.GetChartImage())
					Assert.Equal(((Control)Field<IChartEngine>(chart, "m_chartingControl")).ClientSize, picture.Size);
			});
		}

		[Fact]
		public void FiltersTheNotesZoomsAndSwitchesTheEngine()
		{
			WithChart(1, chart =>
			{
				// The filter object is read once and checked again after the click, so the menu
				// must change this same instance.
				Rallato.POAssist.Progress.ProgressFilter filter = Field<Rallato.POAssist.Progress.ProgressFilter>(chart, "m_progressFilter");
				bool treatmentPlan = filter.ViewTreatementPlan;
				Click(chart, "TreatmentPlanMenuItem");
				Assert.NotEqual(treatmentPlan, filter.ViewTreatementPlan);

				// Each engine switch replaces the object in m_chartingControl, so the field is
				// read again after every click.
				Click(chart, "UpperArchZoomMenuItem");
				Assert.Equal(Rallato.POAssist.Progress.EChartViewFlavor.Upper, Field<IChartEngine>(chart, "m_chartingControl").ChartView);
				Click(chart, "ArchGraphicView");
				Assert.IsType<Rallato.Chart.Engine3D.Teeth3DControl>(Field<IChartEngine>(chart, "m_chartingControl"));
				Click(chart, "View2DTeethMenuItem");
				Assert.IsType<Rallato.Chart.Engine2D.Rallato2DTeethControl>(Field<IChartEngine>(chart, "m_chartingControl"));
			});
		}

		/// <summary>Sets the treatment-plan colour in the chart's colour setup dialog and accepts it.</summary>
		private static void SetTreatmentPlanColour(ChartForm chart, System.Drawing.Color colour)
		{
			// The timer is started before the click because the colour dialog is modal and opens
			// inside it. Tick stops the timer as soon as the dialog is found, so the colour is set
			// only once.
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "SetupChartDisplayForm" && f.Visible);
					if (dialog == null)
						return;
					timer.Stop();
					((Infragistics.Win.UltraWinEditors.UltraColorPicker)dialog.GetType().GetField("txColorPicker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Color = colour;
					// The colour goes into the private picker field by reflection, and OK is
					// clicked by its button's name, so the dialog saves the setting just as a
					// user's OK would.
					Descendants(dialog).OfType<Infragistics.Win.Misc.UltraButton>().Single(b => b.Name == "okButton").PerformClick();
				};
				timer.Start();
				Click(chart, "SetupChartColorsMenuItem");
			}
		}

		[Fact]
		public void SetsUpTheChartColours()
		{
			WithChart(1, chart =>
			{
				System.Drawing.Color before = Rallato.Shared.Settings.Chart.ChartAppearance.TreatmentPlanColor;
				// The new colour must differ from the current one for the check to mean anything:
				// orange is used, or purple when the current colour is already orange, compared by
				// ARGB.
				System.Drawing.Color chosen = before.ToArgb() == System.Drawing.Color.Orange.ToArgb() ? System.Drawing.Color.Purple : System.Drawing.Color.Orange;
				SetTreatmentPlanColour(chart, chosen);
				Assert.Equal(chosen.ToArgb(), Rallato.Shared.Settings.Chart.ChartAppearance.TreatmentPlanColor.ToArgb());
				// The old colour is set back through the same dialog, so the saved setting is left
				// as found.
				SetTreatmentPlanColour(chart, before);
			});
		}

		[Fact]
		public void ShowsTheMoreInformationDialogOfThePatient()
		{
			WithChart(1, chart =>
			{
				Form shown = null;
				using (Timer timer = new Timer { Interval = 50 })
				{
					timer.Tick += (s, e) =>
					{
						// shown keeps the form that was found, so the assertion holds only if the
						// dialog was really seen. It is closed at once so the click can return.
						shown = Application.OpenForms.OfType<Rallato.Shared.Forms.MoreInformationForm>().FirstOrDefault(f => f.Visible);
						if (shown == null)
							return;
						timer.Stop();
						shown.Close();
					};
					timer.Start();
					Click(chart, "SwitchToMoreInformation");
				}
				Assert.NotNull(shown);
			});
		}

		[Fact]
		public void ReopensTheClinicalNotesAndProgressNotesPanes()
		{
			WithChart(1, chart =>
			{
				// Both panes are closed first, so the menu items must be what reopens them.
				Infragistics.Win.UltraWinDock.UltraDockManager dock = Field<Infragistics.Win.UltraWinDock.UltraDockManager>(chart, "DockManager");
				foreach (string pane in new[] { "ProgressNotesPane", "ClinicalNotesPane" })
					dock.PaneFromKey(pane).Close();
				Click(chart, "ViewProgNotesWindowMenuItem");
				Click(chart, "ViewClinNotesWindowMenuItem");
				Assert.False(dock.PaneFromKey("ProgressNotesPane").Closed);
				Assert.False(dock.PaneFromKey("ClinicalNotesPane").Closed);
				// a pane that shares a tab group comes forward
				Assert.True(Field<Control>(chart, "clinicalNotesControl1").Visible);
				Click(chart, "ViewProcCodesWindowMenuItem");
				Assert.True(Field<Control>(chart, "ProcCodeList").Visible);
			});
		}

		[Fact]
		public void ShowsTheImagePaneWithItsModules()
		{
			// the image items show only where the image module is installed; the user's own setting comes before the machine's
			bool installed = RegFuncs.GetAppSettingsBool("Image", "Installed", false);
			// The image module is marked installed for this test. The old value is kept as a bool
			// and written back as 1 or 0.
			RegFuncs.WriteAppSettings("Image", "Installed", 1);
			try
			{
				WithChart(1, chart =>
				{
					Infragistics.Win.UltraWinDock.UltraDockManager dock = Field<Infragistics.Win.UltraWinDock.UltraDockManager>(chart, "DockManager");
					Click(chart, "ViewImageWindowMenuItem");
					Assert.False(dock.PaneFromKey("ImagePane").Closed);
					// The toggle tool's checked state must follow the pane being open.
					Assert.True(((StateButtonTool)Field<UltraToolbarsManager>(chart, "ToolbarsManager").Tools["ImageToggleImagePaneMenuItem"]).Checked);
					Click(chart, "ImageSwitchDigitalXrayMenuItem");
					// The module switch is checked against the image service's current module.
					Assert.Equal(Img.Image.RallatoImage.ModuleType.DigitalXray, Img.Image.RallatoImage.Service.ImageModule);
				});
			}
			finally
			{
				RegFuncs.WriteAppSettings("Image", "Installed", installed ? 1 : 0);
			}
		}

		[Fact]
		public void AssignsTheImageClickedInTheImagePaneToTheSelectedTooth()
		{
			// A blank 40 by 30 PNG named for tooth 3 is placed in patient 1's image folder.
			// Assigning it to tooth 14 is expected to rename it from T3 to T14.
			string folder = System.IO.Path.Combine(RegFuncs.GetPelneroExePath(), "Images", "1");
			System.IO.Directory.CreateDirectory(folder);
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(40, 30))
				image.Save(System.IO.Path.Combine(folder, "T3_bitewing.png"), System.Drawing.Imaging.ImageFormat.Png);
			try
			{
				WithChart(1, chart =>
				{
					Click(chart, "ViewImageWindowMenuItem");
					Control list = Ui.Field<Control>(Field<Img.Control.ImagePane>(chart, "ImagePane"), "ImagePanePanel");
					// A mouse-down at 30,30 on the pane's panel picks the image as a user's click
					// would. Then the tooth is selected and the assign item run.
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0) });
					SelectTooth(chart, 14);
					Click(chart, "ImageAssignTeethToImagesMenuItem");
					Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "T14_bitewing.png")));
				});
			}
			finally
			{
				// Every T*_bitewing.png is removed, both the file written here and the renamed
				// one, whatever tooth it now names.
				foreach (string file in System.IO.Directory.GetFiles(folder, "T*_bitewing.png"))
					System.IO.File.Delete(file);
			}
		}

		[Fact]
		public void SavesALayoutAndRestoresIt()
		{
			WithChart(1, chart =>
			{
				// A random six-character suffix makes the layout name new on each run. The saved
				// layout then becomes a tool whose key is that name, which Click uses below.
				string name = "Test " + Guid.NewGuid().ToString("N").Substring(0, 6);
				Infragistics.Win.UltraWinDock.UltraDockManager dock = Field<Infragistics.Win.UltraWinDock.UltraDockManager>(chart, "DockManager");
				// The notes pane is opened before saving, so the layout records it as open;
				// closing it and then choosing the layout must open it again.
				dock.PaneFromKey("ProgressNotesPane").Closed = false;
				using (Timer timer = new Timer { Interval = 50 })
				{
					timer.Tick += (s, e) =>
					{
						// The save dialog is found by its caption.
						Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save Current Layout" && f.Visible);
						if (dialog == null)
							return;
						timer.Stop();
						Descendants(dialog).OfType<TextBox>().Single().Text = name;
						dialog.DialogResult = DialogResult.OK;
					};
					timer.Start();
					Click(chart, "SaveCurrentLayoutMenuItem");
				}
				dock.PaneFromKey("ProgressNotesPane").Close();
				Click(chart, name);
				Assert.False(dock.PaneFromKey("ProgressNotesPane").Closed);
			});
		}

		[Fact]
		public void PrintsTheChartAndProgressNotesOnThePrinter()
		{
			WithChart(1, chart =>
			{
				// The handler is registered before the print click because the print dialog is
				// modal. Preview is turned off so the report goes to the printer, whose text
				// PrintedText returns.
				WhenShown<Rallato.RptArchitect.Chart.PrintPatientChart>(dialog =>
				{
					Descendants(dialog).OfType<Infragistics.Win.UltraWinEditors.UltraCheckEditor>().Single(c => c.Name == "checkBoxPrintPreview").Checked = false;
					Descendants(dialog).OfType<Infragistics.Win.Misc.UltraButton>().Single(b => b.Name == "buttonOK").PerformClick();
				});
				string printed = PrintedText(() => Click(chart, "PrintProgNotesWithChartMenuItem"));
				Assert.Contains("ChartNum: SMI001", printed);
				Assert.Contains("Description: Periodic oral evaluation", printed);
				// to the report's last line, on the page
				Assert.EndsWith("ShowAmount: True", printed);
			});
		}

		[Fact]
		public void PrintsEachProgressNoteWithTheStatusAndAmountTheGridShows()
		{
			WithChart(2, chart =>
			{
				SelectTooth(chart, 31);
				PickCodes(chart, "D7140");
				// Posting the extraction as existing adds a note with an empty amount, which the
				// print must show blank as well.
				Click(chart, "ExistingStateButton");    // an existing procedure: the grid shows no amount
				WhenShown<Rallato.RptArchitect.Chart.PrintPatientChart>(dialog =>
				{
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(dialog, "checkBoxPrintPreview").Checked = false;
					Ui.Field<Infragistics.Win.Misc.UltraButton>(dialog, "buttonOK").PerformClick();
				});
				string printed = PrintedText(() => Click(chart, "PrintProgNotesWithChartMenuItem"));
				// The grid's text is split into rows of cells; the first row is the header, where
				// the Status and Amount columns are found by name.
				string[][] grid = Field<Rallato.Controls.ProgressNotes.ProgressNotes>(chart, "ProgressNotes").GetTabDelimitedTextVersion()
					.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split('\t')).ToArray();
				int status = Array.IndexOf(grid[0], "Status"), amount = Array.IndexOf(grid[0], "Amount");
				// Both sides are sorted status|amount pairs, so the print must show the same
				// pairs, the same number of times, in any order. The regex takes each StatusString
				// line together with the Amount line after it.
				Assert.Equal(grid.Skip(1).Select(row => row[status] + "|" + row[amount]).OrderBy(s => s),
					System.Text.RegularExpressions.Regex.Matches(printed, @"StatusString: ?(.*)\n\s*Amount: ?(.*)").Cast<System.Text.RegularExpressions.Match>()
						.Select(m => m.Groups[1].Value + "|" + m.Groups[2].Value).OrderBy(s => s));
			});
		}

		[Fact]
		public void TheProgressNotesColumnChooserTicksTheChosenColumnsAndOKKeepsThem()
		{
			// the chooser opens twice: with every column chosen (Status is unticked), then as OK left it;
			// the previewed report shows the columns kept
			var ticked = new List<string>();
			// Each time the chooser opens, this records its ticked column names comma-joined,
			// optionally unticks item 6 (Status, the seventh name in the expected list), and
			// closes with OK.
			Action<Rallato.RptArchitect.Chart.SelectProgNotesOptionsDlg, bool> choose = (options, untickStatus) =>
			{
				var chooser = Descendants(options).OfType<Rallato.Controls.DUG.MetadataCustomerizerControl>().Single();
				ticked.Add(string.Join(",", Enumerable.Range(0, chooser.Count()).Where(chooser.ItemChecked).Select(chooser.ItemText)));
				if (untickStatus)
					Descendants(chooser).OfType<CheckedListBox>().Single().SetItemChecked(6, false);
				Ui.Field<Infragistics.Win.Misc.UltraButton>(options, "buttonOK").PerformClick();
			};
			System.Data.DataRow shown = null;
			WithChart(1, chart =>
			{
				WhenShown<Rallato.RptArchitect.Chart.PrintPatientChart>(dialog =>
				{
					Ui.Field<RadioButton>(dialog, "radioProgressNotes").Checked = true;
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(dialog, "checkBoxPrintPreview").Checked = true;
					// The first pass unticks Status and the second only records what the chooser
					// shows, so the second record proves OK kept the change.
					foreach (bool untickStatus in new[] { true, false })
					{
						WhenShown<Rallato.RptArchitect.Chart.SelectProgNotesOptionsDlg>(options => choose(options, untickStatus));
						Ui.Field<Infragistics.Win.Misc.UltraButton>(dialog, "buttonSelectDetails").PerformClick();
					}
					Ui.Field<Infragistics.Win.Misc.UltraButton>(dialog, "buttonOK").PerformClick();
				});
				WhenShown<Rallato.crPrint.PrintPreviewDlg>(preview =>
				{
					// The preview's data set carries a DisplayColumnData row with one flag per
					// column. It is read before the preview closes, which lets the print click
					// return.
					shown = ((System.Data.DataSet)preview.InternalReport.DataSource).Tables["DisplayColumnData"].Rows[0];
					preview.Close();
				});
				Click(chart, "PrintProgNotesWithChartMenuItem");
			});
			Assert.Equal(new[] { "Date,Tooth,Surface,Procedure Code,Provider,Description,Status,Amount", "Date,Tooth,Surface,Procedure Code,Provider,Description,Amount" }, ticked);
			// Description and Amount stay shown and Status does not, matching the chooser.
			Assert.Equal(new object[] { true, false, true }, new[] { "ShowDescription", "ShowStatusString", "ShowAmount" }.Select(c => shown[c]));
		}

		/// <summary>
		/// A date-range print whose From date the user cleared and confirmed with Enter (so the editor
		/// was never left): the report takes the last good date.
		/// </summary>
		[Fact]
		public void PrintsTheProgressNotesOfADateRangeWhoseFromDateWasCleared()
		{
			System.Data.DataRow shown = null;
			WithChart(1, chart =>
			{
				WhenShown<Rallato.RptArchitect.Chart.PrintPatientChart>(dialog =>
				{
					Ui.Field<RadioButton>(dialog, "radioProgressNotes").Checked = true;
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(dialog, "radioSetProgNotes").CheckedIndex = 0;
					// The option set moves from 0 to 1, so the date range is chosen through a
					// change of selection.
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(dialog, "radioSetProgNotes").CheckedIndex = 1;    // date range
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(dialog, "checkBoxPrintPreview").Checked = true;
					// The From editor is cleared in code and OK is clicked at once, without the
					// editor ever losing focus.
					Ui.Field<Infragistics.Win.UltraWinEditors.UltraDateTimeEditor>(dialog, "dateTimeFrom").Value = null;
					Ui.Field<Infragistics.Win.Misc.UltraButton>(dialog, "buttonOK").PerformClick();
				});
				WhenShown<Rallato.crPrint.PrintPreviewDlg>(preview =>
				{
					shown = ((System.Data.DataSet)preview.InternalReport.DataSource).Tables["ReportData"].Rows[0];
					preview.Close();
				});
				Click(chart, "PrintProgNotesWithChartMenuItem");
			});
			Assert.NotNull(shown);
			// The range must run from a year before today to today, each date formatted by the
			// report's own formatter.
			Assert.Equal(Rallato.ReportBase.Utilities.GetDateString(DateTime.Today.AddYears(-1)) + " - " + Rallato.ReportBase.Utilities.GetDateString(DateTime.Today), shown["DateRange"]);
		}

		[Fact]
		public void ChoosesTheChartPrinter()
		{
			// The saved printer is replaced by a name the dialog must then overwrite. Reading back
			// with "unset" as the default tells a missing value apart from the empty one the
			// default-printer choice stores.
			string before = RegFuncs.GetAppSettingsString("CHART", "Printer", "");
			RegFuncs.WriteAppSettings("CHART", "Printer", "Gone Printer,winspool");
			try
			{
				WithChart(1, chart =>
				{
					using (Timer timer = new Timer { Interval = 50 })
					{
						timer.Tick += (s, e) =>
						{
							Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "PrinterSetup" && f.Visible);
							if (dialog == null)
								return;
							timer.Stop();
							Descendants(dialog).OfType<ListBox>().Single().SelectedIndex = 0;    // <Default Printer>
							Descendants(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
						};
						timer.Start();
						Click(chart, "SetupPrinterMenuItem");
					}
					Assert.Equal("", RegFuncs.GetAppSettingsString("CHART", "Printer", "unset"));
				});
			}
			finally
			{
				RegFuncs.WriteAppSettings("CHART", "Printer", before);
			}
		}

		[Fact]
		public void LaunchesTheTreatmentPlannerForThePatient()
		{
			WithChart(1, chart =>
			{
				Click(chart, "TreatmentPlannerMenuItem");
				// The planner is expected with arguments naming patient 1 and this chart's window
				// handle. The process list is polled for up to about five seconds.
				string tag = "/ID1 /CHND" + chart.Handle;
				System.Diagnostics.Process planner = null;
				for (int wait = 0; planner == null && wait < 100; wait++)
				{
					System.Threading.Thread.Sleep(50);
					planner = System.Diagnostics.Process.GetProcesses().FirstOrDefault(p =>
					{
						// Each command line is read from /proc, where arguments are separated by
						// NUL characters, so those become spaces before matching. A process that
						// ends or cannot be read counts as no match.
						try { string line = System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Replace('\0', ' '); return line.Contains("TxPlanner.exe") && line.Contains(tag); }
						catch (Exception) { return false; }
					});
				}
				Assert.NotNull(planner);
				// The planner is killed so it does not outlive the test.
				planner.Kill();
			});
		}

		[Fact]
		public void ExitClosesTheChart()
		{
			WithChart(1, chart =>
			{
				// Exit must leave the chart no longer visible.
				Click(chart, "ExitMenuItem");
				Assert.False(chart.Visible);
			});
		}
	}
}
