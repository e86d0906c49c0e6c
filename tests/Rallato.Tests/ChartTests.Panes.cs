/*
 * Drives a ChartForm through its menu items and dialogs, then checks the outcome in stored
 * records, saved settings, the pane's controls and painted pixels. Modal dialogs are answered by
 * callbacks or a timer set up before the click that opens them, because the click does not return
 * until the dialog closes. Tests that change shared state (the user's procedure-button file, app
 * settings, posted procedures, clinical notes) put it back in finally blocks, so a failed
 * assertion does not leave that state for later tests. Paint checks compare two off-screen
 * renderings of the charting control instead of reading the screen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Rallato.Chart;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>The chart's panes, layouts and setup dialogs, and the painting of what is posted.</summary>
	public partial class ChartTests
	{
		/// <summary>The chart as the next paint draws it.</summary>
		private static Bitmap ChartPicture(ChartForm chart)
		{
			// The engine is cast to Control only to read its client size, so the bitmap's pixel
			// coordinates match the control's own layout; the caller owns and disposes the
			// returned bitmap.
			Control teeth = (Control)Field<IChartEngine>(chart, "m_chartingControl");
			Bitmap picture = new Bitmap(teeth.ClientSize.Width, teeth.ClientSize.Height);
			((IChartEngine)teeth).PaintToBitmap(picture);
			return picture;
		}

		[Fact]
		public void PaintsAPostedSurfaceRestorationOnItsToothWithoutRefresh()
		{
			// The same tooth drives both the posting and the cleanup filter, so the finally block
			// deletes every treatment-plan D2391 on tooth 1 of patient 4, including any left by an
			// earlier run.
			const short tooth = 1;
			WithChart(4, chart =>
			{
				try
				{
					using (Bitmap before = ChartPicture(chart))
					{
						// the surface dialog answered with Incisal/Occlusal
						using (Timer timer = new Timer { Interval = 50 })
						{
							// The tick runs on the UI thread while the modal surface dialog pumps
							// messages, so it can reach the dialog; ToList snapshots OpenForms
							// first because setting DialogResult closes the form and changes that
							// collection during enumeration.
							timer.Tick += (s, e) =>
							{
								foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f.GetType().Name == "SurfaceSelectForm").ToList())
								{
									Descendants(dialog).OfType<Rallato.Controls.SurfaceSelectionControl>().Single().IncisalCheckEditor.Checked = true;
									dialog.DialogResult = DialogResult.OK;
								}
							};
							// Started before the clicks, since the surface dialog opens inside one
							// of them and would otherwise block with no one to answer it.
							timer.Start();
							SelectTooth(chart, tooth);
							PickCodes(chart, "D2391");
							Click(chart, "TreatmentPlanStateButton");
						}
						// tooth 1 is a posterior tooth: its occlusal surface is stored as O, with the occlusal flag
						ProcedureContainer stored = new Patient(4).Progress.Items.LoadByFilter(Rallato.POAssist.Progress.EProgressFilterMask.TreatmentPlan).OfType<ProcedureContainer>()
							.Single(p => p.ProcedureCode.ADACode == "D2391" && (short)p.RangeStart == tooth);
						Assert.Equal("O", stored.Surface);
						Assert.True(stored.Occlusal);
						// the upper half of the tooth's column (2D chart: 16 teeth a row, tooth 1 first)
						using (Bitmap after = ChartPicture(chart))
							Assert.Contains(Enumerable.Range(0, after.Width / 16).SelectMany(x => Enumerable.Range(0, after.Height / 2).Select(y => new Point(x, y))),
								p => before.GetPixel(p.X, p.Y) != after.GetPixel(p.X, p.Y));
					}
				}
				finally
				{
					// A fresh Patient is loaded so the cleanup sees rows posted during the test
					// even when an assertion above failed part way.
					Patient patient = new Patient(4);
					foreach (ProcedureContainer posted in patient.Progress.Items.LoadByFilter(Rallato.POAssist.Progress.EProgressFilterMask.TreatmentPlan).OfType<ProcedureContainer>()
						.Where(p => p.ProcedureCode.ADACode == "D2391" && (short)p.RangeStart == tooth).ToList())
						posted.DbDelete(patient);
				}
			});
		}

		[Fact]
		public void OpensTheProcedureButtonSetupOnTheInstalledDataFolder()
		{
			WithChart(1, chart =>
			{
				bool shown = false;
				// Registered before the menu click, because the setup dialog is modal and Click
				// returns only after it closes; the flag proves the dialog opened at all.
				WhenShown<Rallato.Controls.ProcButtons.ProcButtonsSetup>(setup =>
				{
					shown = true;
					setup.Close();
				});
				Click(chart, "SetupProcBtnsMenuItem");
				Assert.True(shown);
			});
		}

		/// <summary>Runs the body and then puts back the saved procedure-button set it may change.</summary>
		private static void KeepingTheProcedureButtons(Action body)
		{
			// The user-scoped ProcButtons settings file; a null snapshot means there was no file,
			// and the restore then deletes whatever file the body created.
			string file = Rallato.SettingsEngine.SettingsEngine.GetSettingFileName("ProcButtons", Rallato.SettingsEngine.ESettingFileType.User, "");
			byte[] before = System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
			try
			{
				body();
			}
			finally
			{
				if (before != null)
					System.IO.File.WriteAllBytes(file, before);
				else
					System.IO.File.Delete(file);
				// Clearing the current theme drops the in-memory button set so the next chart
				// builds its buttons from the restored file rather than from what the body left.
				Rallato.Controls.ButtonSetManager.TheInstance.CurrentTheme = null;
			}
		}

		[Fact]
		public void ImportsTheClassicButtonsWhenASettingNamesNoFont()
		{
			// a classic setting of five fields: kind, code, image, (unused), tooltip
			string before = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsString("Chart", "IconButton1", "");
			// The value is restored at the end, as an empty string when none was set before,
			// because that is the default the read above returns.
			Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("Chart", "IconButton1", "1,D0120,3,0,<PCDesc>");
			try
			{
				KeepingTheProcedureButtons(() => WithChart(1, chart =>
				{
					// Exceptions inside the dialog callback are caught and asserted after the
					// click returns, so the dialog is still closed and the failure is reported
					// with its cause.
					Exception thrown = null;
					string[] listed = null;
					WhenShown<Rallato.Controls.ProcButtons.ProcButtonsSetup>(setup =>
					{
						try
						{
							Ui.Field<Button>(setup, "_use11SettingsBtn").PerformClick();
							listed = Ui.Field<ListBox>(setup, "_buttonList").Items.Cast<Rallato.Controls.ProcButtons.NewProcButtonInfo>().Select(b => b.Code).ToArray();
						}
						catch (Exception e)
						{
							thrown = e;
						}
						setup.Close();
					});
					Click(chart, "SetupProcBtnsMenuItem");
					Assert.Null(thrown);
					// the classic button is the set now, in the dialog and on the pane
					Assert.Equal(new[] { "D0120" }, listed);
					Assert.Equal(new[] { "D0120" }, PaneButtons(chart));
				}));
			}
			finally
			{
				Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("Chart", "IconButton1", before);
			}
		}

		[Fact]
		public void OffersNoDeleteMoveOrEditWhenTheProcedureButtonsAreEmpty()
		{
			KeepingTheProcedureButtons(() => WithChart(1, chart =>
			{
				// Waits for the pane to finish loading before its toolbar is emptied, so the setup
				// dialog sees an empty button set.
				PaneButtons(chart);
				Field<Rallato.Controls.ProcButtons.ProcButtons>(chart, "ProcButtons").ToolbarManager.Toolbars[0].Tools.Clear();
				bool[] enabled = null;
				Exception thrown = null;
				WhenShown<Rallato.Controls.ProcButtons.ProcButtonsSetup>(setup =>
				{
					// The enabled states are read as the dialog first shows, before anything in it
					// is clicked.
					enabled = new[] { "DeleteButton", "MoveUpButton", "MoveDownButton" }.Select(b => Ui.Field<Control>(setup, b).Enabled).ToArray();
					try
					{
						// editing (as a double-click on the list does) has no button to edit
						Ui.Field<Button>(setup, "ModifySelectionButton").PerformClick();
					}
					catch (Exception e)
					{
						thrown = e;
					}
					setup.Close();
				});
				Click(chart, "SetupProcBtnsMenuItem");
				Assert.Equal(new[] { false, false, false }, enabled);
				Assert.Null(thrown);
			}));
		}

		/// <summary>The codes of the procedure-button pane, in its order, once the procedures have loaded.</summary>
		private static string[] PaneButtons(ChartForm chart)
		{
			ToolStrip strip = Descendants(Field<Rallato.Controls.ProcButtons.ProcButtons>(chart, "ProcButtons")).OfType<ToolStrip>().Single();
			// Up to 100 waits of 50 ms, about five seconds; DoEvents pumps the UI thread so the
			// strip can fill, and an array that is still empty is returned as is.
			for (int wait = 0; strip.Items.Count == 0 && wait < 100; wait++)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
			return strip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void KeepsTheProcedureButtonsSetupForTheNextStart()
		{
			string file = Rallato.SettingsEngine.SettingsEngine.GetSettingFileName("ProcButtons", Rallato.SettingsEngine.ESettingFileType.User, "");
			byte[] before = System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
			string[] moved = null;
			try
			{
				WithChart(3, chart =>
				{
					string[] shown = PaneButtons(chart);
					WhenShown<Rallato.Controls.ProcButtons.ProcButtonsSetup>(setup =>
					{
						// Moving the first entry down swaps the first two, which the check below
						// reads back from the pane after the dialog closes.
						Ui.Field<ListBox>(setup, "_buttonList").SelectedIndex = 0;
						Ui.Field<Button>(setup, "MoveDownButton").PerformClick();
						Ui.Field<Button>(setup, "CloseButton").PerformClick();
					});
					Click(chart, "SetupProcBtnsMenuItem");
					moved = PaneButtons(chart);
					Assert.Equal(new[] { shown[1], shown[0] }, moved.Take(2));
				});
				// a new start has no current button set until the saved one is applied
				Rallato.Controls.ButtonSetManager.TheInstance.CurrentTheme = null;
				// This second chart plays the part of a new start, so matching the moved order
				// shows it came from the saved file.
				WithChart(3, chart => Assert.Equal(moved, PaneButtons(chart)));
			}
			finally
			{
				if (before != null)
					System.IO.File.WriteAllBytes(file, before);
				else
					System.IO.File.Delete(file);
				Rallato.Controls.ButtonSetManager.TheInstance.CurrentTheme = null;
			}
		}

		[Fact]
		public void ShowsEveryProcedureButtonWhereItCanBeClicked()
		{
			WithChart(3, chart =>
			{
				Control pane = Field<Rallato.Controls.ProcButtons.ProcButtons>(chart, "ProcButtons");
				// Every button of the current theme must appear on the pane: the pane's item count
				// equals the theme's PBList count.
				Assert.Equal(((Rallato.Controls.ButtonSetTheme)Rallato.Controls.ButtonSetManager.TheInstance.CurrentTheme).PBList.Count, PaneButtons(chart).Length);
				ToolStrip strip = Descendants(pane).OfType<ToolStrip>().Single();
				foreach (ToolStripItem button in strip.Items)
				{
					// Button bounds are in the strip's coordinates, so they are mapped through
					// screen coordinates into the pane's; a hit test at the button's centre must
					// return the same item, which rules out another item covering it.
					Rectangle shown = pane.RectangleToClient(strip.RectangleToScreen(button.Bounds));
					Assert.True(button.Visible && pane.ClientRectangle.Contains(shown), button.Text + " at " + shown);
					Assert.Same(button, strip.GetItemAt(button.Bounds.X + button.Width / 2, button.Bounds.Y + button.Height / 2));
				}
			});
		}

		/// <summary>What a layout shows: the open panes and the size of the chart.</summary>
		private static string Arrangement(ChartForm chart)
		{
			UltraDockManager dock = Field<UltraDockManager>(chart, "DockManager");
			// Sorted keys of the open panes plus the chart control's size; with no pane open the
			// string starts with a space, which the full-screen check relies on.
			return string.Join(",", dock.ControlPanes.Where(p => !p.Closed).Select(p => p.Key).OrderBy(k => k))
				+ " " + ((Control)Field<IChartEngine>(chart, "m_chartingControl")).Size;
		}

		[Fact]
		public void EachSystemLayoutGivesItsOwnArrangement()
		{
			WithChart(1, chart =>
			{
				string[] arrangements = new[] { "ViewWorkChartViewMenuItem", "ViewFullScrChartViewMenuItem", "ViewProgNotesViewMenuItem", "ViewPresenterLayoutMenuItem" }
					.Select(key => { Click(chart, key); return Arrangement(chart); }).ToArray();
				// The four layouts must all differ, and choosing the first one again must give
				// back exactly its first arrangement.
				Assert.Equal(4, arrangements.Distinct().Count());
				// the full screen chart is the chart alone
				Assert.StartsWith(" ", arrangements[1]);
				Click(chart, "ViewWorkChartViewMenuItem");
				Assert.Equal(arrangements[0], Arrangement(chart));
			});
		}

		[Fact]
		public void ClosingTheChartLeavesNoImagePaneOnTheImageService()
		{
			// Image support is switched on for the test so the image window can open, and is
			// written back as 1 or 0 afterwards.
			bool installed = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsBool("Image", "Installed", false);
			Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("Image", "Installed", 1);
			try
			{
				WithChart(1, chart => Click(chart, "ViewImageWindowMenuItem"));
				// Reads the private event field on the image service by reflection; a null field
				// means no subscribers and is treated as an empty list.
				Delegate handlers = (Delegate)typeof(Img.Image.RallatoImage).GetField("ViewBySelectedTeethChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.GetValue(Img.Image.RallatoImage.Service);
				Assert.DoesNotContain(handlers == null ? new Delegate[0] : handlers.GetInvocationList(), h => h.Target is Img.Control.ImagePane && ((Control)h.Target).IsDisposed);
			}
			finally
			{
				Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("Image", "Installed", installed ? 1 : 0);
			}
		}

		[Fact]
		public void TypesAClinicalNoteInTheEditorOfTheDefaultLayout()
		{
			WithChart(1, chart =>
			{
				Rallato.Controls.ClinicalNotes.ClinicalNotesControl notes = Field<Rallato.Controls.ClinicalNotes.ClinicalNotesControl>(chart, "clinicalNotesControl1");
				Click(chart, "ViewClinNotesWindowMenuItem");
				Control editor = Ui.Field<Control>(notes, "_richEditor");
				Assert.True(editor.Visible && editor.Width >= 100, "editor " + editor.Size);

				Click(notes, "NewClinicalNote");
				ClinicalNoteContainer note = notes.SelectedNote;
				try
				{
					// Ticks make the text unique, so the stored note that matches is the one saved
					// by this run.
					string text = "Panes " + DateTime.Now.Ticks;
					notes.GetRtbControl().Text = text;
					Click(notes, "SaveNote");
					Assert.Equal(text, new Rallato.PORep.Progress.ClinicalNoteRecord(note.Key).Text.Trim());
				}
				finally
				{
					// The note is deleted by its key even when the save or the comparison failed.
					new Rallato.PORep.Progress.ClinicalNoteRecord(note.Key).Delete(null);
				}
			});
		}
	}
}
