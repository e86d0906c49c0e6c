/*
 * Holds the harness and the main tests for Presenter. WithPresenter repeats the startup steps: set
 * the logon user, open a dummy session, and parse /ID and /CASEID through the private
 * ProcessCommandLine. It then launches the form via the splash, hands the patient and case to the
 * panels and the outline, shows the form, and runs the test body. The helpers reach private
 * members by reflection and pump the message loop after each click, so handlers finish before the
 * asserts. The tests cover the command line, chart and case detail, patient education, snapshots,
 * annotation, launching the show, message-driven patient selection, and the chart with no patient.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Presenter;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// The Presenter's jobs, through PresenterMainForm as its Main builds it (the session and the
	/// ClinicalCaseStudyAndPatientEducation right of the gate, /ID and /CASEID of the command line),
	/// driven under Xvfb against the seeded database (John Smith, patient 1, with case 1 and the
	/// patient-education topics "Brushing and flossing" and "Crowns").
	/// </summary>
	[Collection("Controls")]
	public partial class PresenterTests
	{
		/// <summary>
		/// Runs the body with Presenter as Main opens it for the command line (the gate, the
		/// command line, the splash launch, the panels, the patient and case), then closes it. The
		/// case counts as printed, so the close asks no print question.
		/// </summary>
		private static void WithPresenter(string[] args, Action<PresenterMainForm> body)
		{
			// The earlier logon user is saved so the outer finally can restore it, and the ADM
			// value does not outlive the test.
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, "ADM");
			try
			{
				using (OpenDummySession session = new OpenDummySession())
				{
					// This precondition makes the test fail at once if the session is not viable
					// or lacks the Presenter right.
					Assert.True(session.IsViable && Password.CheckRights(Password.EPermission.ClinicalCaseStudyAndPatientEducation));
					MethodInfo commandLine = typeof(PresenterMainForm).GetMethod("ProcessCommandLine", BindingFlags.NonPublic | BindingFlags.Static);
					// ProcessCommandLine is private static. Called with true its result serves as
					// the patient id, with false as the case id; for "/ID1", "/CASEID1" both come
					// out as 1.
					int patientId = (int)commandLine.Invoke(null, new object[] { args, true });
					int caseId = (int)commandLine.Invoke(null, new object[] { args, false });
					PresenterMainForm form = (PresenterMainForm)Rallato.Splash.SplashForm.LaunchForm(Rallato.Splash.SplashForm.ESplashFormFlavor.Presenter, typeof(PresenterMainForm), patientId, caseId);
					CasePresentationControl presentation = Field<presentcontrol>(form, "presentcontrol1").CasePresentationControl;
					try
					{
						// A patient id of 0, as with empty args, skips the panel setup and patient
						// selection.
						if (patientId != 0)
							Call(form, "SetPatientIdAndCaseIdInAllPanels", patientId, caseId);
						form.InitializeOtherControls();
						if (patientId != 0)
						{
							form.Patient.Select(patientId);
							// The assignment inside the condition sets the form's case. The
							// outline's case is set only when a positive case id is found for the
							// patient.
							if (caseId > 0 && (form.CurrentCase = form.Patient.Progress.TreatmentCases.FindCaseById(caseId)) != null)
								presentation.CurrentCase = form.CurrentCase;
							presentation.AddItemsToCaseDetailSelectionBox();
							form.Text = form.GetTitleString();
						}
						form.Show();
						Application.DoEvents();
						body(form);
					}
					finally
					{
						// The null check covers runs with no patient or case.
						if (presentation.CaseOutlineControl.CurrentCase != null)
							presentation.CaseOutlineControl.PrintedCaseId = presentation.CaseOutlineControl.CurrentCase.CaseId;
						form.Close();
					}
				}
			}
			finally
			{
				RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, before);
			}
		}

		/// <summary>
		/// The method is looked up by name alone, public or not, so the name must identify a single
		/// instance method.
		/// </summary>
		private static object Call(object owner, string name, params object[] args)
		{
			return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
		}

		/// <summary>Clicks the tool of the key on the control's toolbars, as the user would.</summary>
		private static void Click(Control root, string key)
		{
			// The first tool whose Tag key matches is clicked, and messages are pumped; an unknown
			// key throws instead of silently doing nothing.
			foreach (ToolStrip strip in Descendants(root).OfType<ToolStrip>())
				foreach (ToolStripItem item in Items(strip.Items))
					if (item.Tag is Infragistics.Win.UltraWinToolbars.ToolBase tool && tool.Key == key)
					{
						item.PerformClick();
						Application.DoEvents();
						return;
					}
			throw new InvalidOperationException("no tool " + key);
		}

		private static CaseOutlineControl Outline(PresenterMainForm form)
		{
			return Field<presentcontrol>(form, "presentcontrol1").CasePresentationControl.CaseOutlineControl;
		}

		/// <summary>Clicks the outline group of the caption, as the user does.</summary>
		private static void ClickOutline(PresenterMainForm form, string caption)
		{
			CaseOutlineControl outline = Outline(form);
			// The outline's group-click handler is invoked directly with the group keyed by the
			// caption, instead of a simulated mouse click.
			outline.CaseOutLineGroupClick(outline.CaseOutlineExplorerBar, new Infragistics.Win.UltraWinExplorerBar.GroupEventArgs(outline.CaseOutlineExplorerBar.Groups[caption]));
			Application.DoEvents();
		}

		[Fact]
		public void OpensThePatientAndCaseOfTheCommandLine()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				Assert.Equal(1, form.Patient.PatientId);
				Assert.Equal(1, form.CurrentCase.CaseId);
				Assert.Contains("Smith", form.Text);
				CasePresentationControl presentation = Field<presentcontrol>(form, "presentcontrol1").CasePresentationControl;
				Assert.Equal(1, presentation.CaseOutlineControl.CurrentCase.CaseId);
			});
		}

		[Fact]
		public void PresentsTheChartAndTheCaseDetailOfTheOutline()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				ClickOutline(form, "Patient Chart (Charting View)");
				Rallato.Shared.IChartEngine chart = Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl");
				Assert.True(((Control)chart).Visible);

				ClickOutline(form, "Case Detail");
				Rallato.Controls.Tx.PanelBControl detail = Field<Rallato.Controls.Tx.PanelBControl>(form, "axWebBrowser1");
				Assert.True(detail.Visible);
				// LocationURL is a local file path here, which is why File.ReadAllText can read
				// the generated case detail page.
				Assert.Contains("_txcd", detail.LocationURL);
				Assert.Contains("Crown", File.ReadAllText(detail.LocationURL));
			});
		}

		[Fact]
		public void PlaysAPatientEducationTopic()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				patientedu topics = Field<patientedu>(form, "patientedu3");
				var bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(topics, "patEduExplore");
				var crowns = bar.Groups.SelectMany(g => g.Items).First(i => i.Text == "Crowns");
				// The explorer bar's double-click handler is invoked directly with the Crowns
				// item.
				Call(topics, "patEduExplore_ItemDoubleClick", bar, new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(crowns));
				Assert.True(Field<Panel>(form, "SnapShotDisplay").Visible);
				Assert.NotNull(Field<SnapshotPictureBox>(form, "SnapShotPicture").Picture);
			});
		}

		[Fact]
		public void TakesASnapshotOfTheCurrentView()
		{
			// The GUID keeps the export file apart from other runs; it is deleted once read.
			string export = Path.Combine(Path.GetTempPath(), "presenter-snapshot-" + Guid.NewGuid() + ".jpeg");
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				ClickOutline(form, "Patient Chart (Charting View)");
				Field<Button>(form, "snapshotButton").PerformClick();
				Snapshot shot = form.SnapshotList.Cast<Snapshot>().Single();
				// The snapshot captures the whole chart control, so their sizes match.
				Assert.Equal(((Control)Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl")).Size, shot.Picture.Size);

				// the tile clicked, then the tools of the Snapshots pane's menu and toolbar
				Call(shot, "OnClick", EventArgs.Empty);
				Snapshots snapshots = Field<Snapshots>(form, "SnapshotsPanel");
				var tools = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(snapshots, "SnapshotsToolbarsManager");
				// Each menu call invokes the toolbar manager's ToolClick handler with the tool of
				// the given key.
				Action<string> menu = key => Call(snapshots, "SnapshotsToolbarsManager_ToolClick", tools, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(tools.Tools[key], null));
				string displayed = null;
				WhenShown<ViewSnapshot>(view => { displayed = view.Text; view.Close(); });
				menu("Display");
				Assert.EndsWith(shot.Name, displayed);
				Clipboard.Clear();
				menu("Copy to Clipboard");
				Assert.True(Clipboard.ContainsImage());  // Mono's clipboard gives no image back to read
				// The save dialog is matched as a Form named DialogForm. The exact-type ComboBox
				// holding the snapshot name is its file-name box, which gets the export path.
				WhenShown<Form>(save =>
				{
					Descendants(save).Single(c => c.GetType() == typeof(ComboBox) && c.Text == shot.Name).Text = export;
					Descendants(save).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
				}, "DialogForm");
				menu("Export");
				// The exported file must be a readable image with the snapshot's size.
				using (Image exported = Image.FromFile(export))
					Assert.Equal(shot.Picture.Size, exported.Size);
				File.Delete(export);
				System.Data.DataSet printed = null;
				// The dataset is copied while the preview is still open, then the preview is
				// closed.
				WhenShown<Rallato.crPrint.PrintPreviewDlg>(preview => { printed = ((System.Data.DataSet)preview.InternalReport.DataSource).Copy(); preview.Close(); });
				menu("Print All");
				// Single expects one Snapshots row, and its Image1 bytes must not be empty.
				Assert.NotEmpty((byte[])printed.Tables["Snapshots"].Rows.Cast<System.Data.DataRow>().Single()["Image1"]);
				Click(snapshots, "Delete");
				Assert.Empty(form.SnapshotList);
			});
		}

		[Fact]
		public void AnnotatesTheChartView()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				ClickOutline(form, "Patient Chart (Charting View)");
				Field<Button>(form, "annotateButton").PerformClick();
				Control chart = (Control)Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl");
				Assert.Equal(0, ChartTests.InkedPixels(chart));
				ChartTests.DragAcross(chart);
				Assert.NotEqual(0, ChartTests.InkedPixels(chart));

				// a topic's picture: the mouse reaches the picture that fills the display
				patientedu topics = Field<patientedu>(form, "patientedu3");
				var bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(topics, "patEduExplore");
				Call(topics, "patEduExplore_ItemDoubleClick", bar, new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(bar.Groups.SelectMany(g => g.Items).First(i => i.Text == "Crowns")));
				// Annotation is turned on again after the topic replaced the chart.
				Field<Button>(form, "annotateButton").PerformClick();
				SnapshotPictureBox picture = Field<SnapshotPictureBox>(form, "SnapShotPicture");
				Assert.Equal(0, ChartTests.InkedPixels(picture));
				ChartTests.DragAcross(picture);
				Assert.NotEqual(0, ChartTests.InkedPixels(picture));
			});
		}

		[Fact]
		public void LaunchesTheShowOfTheCase()
		{
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				CaseOutlineControl outline = Outline(form);
				Click(outline, "Launch Show");
				Assert.Contains("Crowns", File.ReadAllText(outline.PatientEdTempFolder + "show.xml"));
				System.Threading.Thread.Sleep(2000);    // a show that cannot start in its folder has ended by now
				List<int> shows = new List<int>();
				// The /proc scan finds processes whose command line holds this show.exe path.
				// Entries that vanish or cannot be read mid-scan throw and are skipped.
				foreach (string dir in Directory.GetDirectories("/proc"))
				{
					try
					{
						if (int.TryParse(Path.GetFileName(dir), out int pid) && File.ReadAllText(dir + "/cmdline").Contains(outline.PatientEdTempFolder + "show.exe"))
							shows.Add(pid);
					}
					catch (IOException) { }
					catch (UnauthorizedAccessException) { }
				}
				try
				{
					// Assert.Single requires exactly one show process. readlink of /proc/<pid>/cwd
					// prints its working directory.
					System.Diagnostics.Process folder = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("readlink", "/proc/" + Assert.Single(shows) + "/cwd") { UseShellExecute = false, RedirectStandardOutput = true });
					// Backslashes are turned into slashes and the trailing slash is trimmed, so
					// the temp folder compares with readlink's output.
					Assert.Equal(Path.GetFullPath(outline.PatientEdTempFolder.Replace('\\', '/')).TrimEnd('/'), folder.StandardOutput.ReadToEnd().Trim());
				}
				finally
				{
					// Every process found is killed, even when an assert above failed.
					foreach (int pid in shows)
						System.Diagnostics.Process.GetProcessById(pid).Kill();
				}
			});
		}

		[Fact]
		public void ShowsTheImagesOfAPatientSelectedByMessage()
		{
			// a picture in the image folder of patient 2, whom another program's message selects
			string file = Path.Combine(RegFuncs.GetPelneroExePath(), "Images", "2", "T3_presenter.png");
			// A blank 40x30 PNG in patient 2's image folder, created before Presenter opens.
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (Bitmap picture = new Bitmap(40, 30))
				picture.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					Call(form, "WndProc", Message.Create(form.Handle, (int)Rallato.Shared.StartupInfo.SelectPatRegisteredMsgId, IntPtr.Zero, (IntPtr)2));
					Assert.Equal(2, form.Patient.PatientId);
					// The image service follows the patient the message selected and lists the new
					// file among its most recent images.
					Assert.Equal(2, Img.Image.RallatoImage.Service.Patient.PatientId);
					Assert.Contains(Img.Image.RallatoImage.Service.MostRecentImagesInfoList.Cast<Img.Image.RallatoImage.ImageInfo>(), i => i.Filepath == file);
				});
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ShowsTheChartViewWithoutAPatient()
		{
			// Empty args give patient id 0, so no patient is selected.
			WithPresenter(new string[0], form =>
			{
				// The chart handler is invoked directly with null event args.
				Call(form, "patientChart_ItemClickedEvent", Outline(form), null);
				Control chart = (Control)Field<Rallato.Shared.IChartEngine>(form, "m_chartingControl");
				Assert.Same(form, chart.Parent);
				Assert.Same(chart, Img.Image.RallatoImage.Service.Chart);
			});
		}
	}
}
