using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Database;
using Rallato.Perio.Main;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	public partial class PerioTests
	{
		/// <summary>
		/// Runs the body with Perio as Main opens it for the patient: the session and the perio
		/// chart right of the start-up gate, then MainDialog's constructor. The constructor reads
		/// /id from the process's command line, which here is the test host's, so the patient
		/// number is set on the object before its constructor runs.
		/// </summary>
		private static void WithPerio(int patientId, Action<MainDialog> body)
		{
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, "ADM");
			try
			{
				using (OpenDummySession session = new OpenDummySession())
				{
					Assert.True(session.IsViable && Password.CheckRights(Rallato.Common.Security.EPermission.eSecurPerioChart));
					MainDialog md = (MainDialog)FormatterServices.GetUninitializedObject(typeof(MainDialog));
					typeof(MainDialog).GetField("_initialPatientNumber", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(md, patientId);
					typeof(MainDialog).GetConstructor(Type.EmptyTypes).Invoke(md, null);
					try
					{
						// as LaunchMainWindow brings the view to the front before its message loop shows it
						md.View.BringToFront();
						md.View.Activate();
						typeof(MainDialog).GetMethod("SetForegroundWindow", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { md.View.Handle });
						md.View.Show();
						Application.DoEvents();
						body(md);
					}
					finally
					{
						md.Business.Patient.CurrentExam.Dirty = false;
						md.View.Close();
					}
				}
			}
			finally
			{
				RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, before);
			}
		}

		/// <summary>
		/// Selects the Exam Information group and scrolls its pane to the control of the panel (null:
		/// of the pane itself) with the pane's scroll bar, which must be in the part of the bar the
		/// user sees, as must the control then.
		/// </summary>
		private static T ExamInfoControl<T>(MainDialog md, string panel, string name) where T : Control
		{
			md.View.SelectExamInformationPane();
			Application.DoEvents();
			ScrollableControl pane = Field<ScrollableControl>(md.View, "examInfoPane1");
			Control group = pane.Parent, bar = group.Parent;
			Rectangle shown = Rectangle.Intersect(bar.RectangleToScreen(bar.ClientRectangle), group.RectangleToScreen(group.ClientRectangle));
			Assert.True(pane.VerticalScroll.Visible && shown.Right >= group.RectangleToScreen(pane.Bounds).Right, "the Exam Information pane's scroll bar cannot be seen");
			T control = panel == null ? (T)pane.Controls.Find(name, true).Single() : Field<T>(Field<Control>(pane, panel), name);
			int top = pane.PointToClient(control.PointToScreen(Point.Empty)).Y - pane.AutoScrollPosition.Y;
			pane.AutoScrollPosition = new Point(0, top);
			Application.DoEvents();
			Assert.True(shown.Contains(control.RectangleToScreen(control.ClientRectangle)), name + " cannot be seen in the Exam Information group");
			return control;
		}

		/// <summary>
		/// Exam Information: a 2017 classification chosen in its panels (form and stage of
		/// periodontitis, another condition with its supporting information) is saved with the
		/// exam and shown again when the patient's exam is reopened.
		/// </summary>
		[Fact]
		public void ChoosesThe2017ClassificationInExamInformationAndReadsItBack()
		{
			try
			{
				WithPerio(3, md =>
				{
					ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxFormOfPerio").SelectedItem = EPeriodontitis.Periodontitis;
					ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxStage").SelectedItem = EPerioStage.Stage3;
					ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxOtherConditions").SelectedItem = EPerioOtherConditions.TraumaticOcclusalForces;
					ComboBox supporting = ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxSupportingInfo");
					Assert.True(supporting.Enabled);
					supporting.SelectedItem = EOcclusalForces.Secondary;
					ClickTool(md.View, "SaveExam");
				});
				WithPerio(3, md =>
				{
					Assert.Equal(EPeriodontitis.Periodontitis, ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxFormOfPerio").SelectedItem);
					Assert.Equal(EPerioStage.Stage3, ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxStage").SelectedItem);
					Assert.Equal(EPerioOtherConditions.TraumaticOcclusalForces, ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxOtherConditions").SelectedItem);
					Assert.Equal(EOcclusalForces.Secondary, ExamInfoControl<ComboBox>(md, "periodontitisPanel1", "comboBoxSupportingInfo").SelectedItem);
				});
			}
			finally
			{
				WithPerio(3, md => md.Business.Patient.Exams.DeleteExam(DateTime.Today));
			}
		}

		/// <summary>
		/// Save Exam on today's new exam, which carries an earlier exam's depths: the warning asks
		/// which entries to save, and All Entries saves today's depth with the earlier exam's.
		/// </summary>
		[Fact]
		public void SavesANewExamWithThePreviousExamsEntries()
		{
			DateTime earlier = DateTime.Today.AddDays(-30);
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			IPatient patient = LoadPatient(db, 3, out result);
			try
			{
				patient.Exams.SelectExam(earlier, patient.DefaultDentalProviderID);
				patient.Exams.CurrentExam[3].GetSite(ToothSide.Lingual, Laterality.Center).PocketDepth = 5;
				Assert.True(db.WriteExamToDatabase(patient.Exams.CurrentExam));
				WithPerio(3, md =>
				{
					md.Business.Patient.CurrentExam[3].GetSite(ToothSide.Facial, Laterality.Center).PocketDepth = 2;
					md.Business.Patient.CurrentExam.Dirty = true;
					// the boxes a failed save shows are closed, so that the test fails instead of waiting
					WhenShown<Rallato.Controls.RallatoMessageBox>(box => { box.Close(); WhenShown<Rallato.Controls.RallatoMessageBox>(next => next.Close()); });
					WhenShown<Rallato.Perio.Commands.SaveWithPrevDataWarning>(warning => ((Button)warning.Controls["AllEntriesBtn"]).PerformClick());
					ClickTool(md.View, "SaveExam");
				});
				patient = LoadPatient(new DatabaseFacade(), 3, out result);
				patient.Exams.SelectExam(DateTime.Today, patient.DefaultDentalProviderID);
				Assert.True(patient.Exams.CurrentExam.HasExamBeenSaved);
				Assert.Equal(2, patient.Exams.CurrentExam[3].GetSite(ToothSide.Facial, Laterality.Center).PocketDepth);
				Assert.Equal(5, patient.Exams.CurrentExam[3].GetSite(ToothSide.Lingual, Laterality.Center).PocketDepth);
			}
			finally
			{
				patient.Exams.DeleteExam(DateTime.Today);
				patient.Exams.DeleteExam(earlier);
			}
		}

		/// <summary>
		/// Exam Information with the practice's data file (tools/DTXDATA.INF, which
		/// start-services copies into the data folder): the Color note offers its listed values and
		/// the patient status list its statuses; a colour and a status chosen there are saved with
		/// the exam and shown again when the patient's exam is reopened.
		/// </summary>
		[Fact]
		public void ChoosesANoteValueAndAPatientStatusFromThePracticeLists()
		{
			try
			{
				WithPerio(3, md =>
				{
					PropertyGrid notes = ExamInfoControl<PropertyGrid>(md, null, "propertyGrid1");
					PropertyDescriptor color = TypeDescriptor.GetProperties(notes.SelectedObject)["Color"];
					Assert.Equal(new[] { "Coral Pink", "Pink", "Red", "Bluish-Red", "Pale" }, color.Converter.GetStandardValues().Cast<string>());
					// as the grid's drop-down sets the chosen value and raises PropertyValueChanged
					color.SetValue(notes.SelectedObject, "Bluish-Red");
					typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(notes, new object[] { new PropertyValueChangedEventArgs(notes.SelectedGridItem, "Coral Pink") });
					CheckedListBox status = ExamInfoControl<CheckedListBox>(md, null, "PatientStatusListBox");
					Assert.Equal("Smoker,Diabetic,Pregnant,Medically Compromised,Anticoagulant Therapy", string.Join(",", status.Items.Cast<string>()));
					status.SetItemChecked(status.Items.IndexOf("Diabetic"), true);
					ClickTool(md.View, "SaveExam");
				});
				WithPerio(3, md =>
				{
					PropertyGrid notes = ExamInfoControl<PropertyGrid>(md, null, "propertyGrid1");
					Assert.Equal("Bluish-Red", TypeDescriptor.GetProperties(notes.SelectedObject)["Color"].GetValue(notes.SelectedObject));
					Assert.Equal(new[] { "Diabetic" }, ExamInfoControl<CheckedListBox>(md, null, "PatientStatusListBox").CheckedItems.Cast<string>());
				});
			}
			finally
			{
				WithPerio(3, md => md.Business.Patient.Exams.DeleteExam(DateTime.Today));
			}
		}

		/// <summary>
		/// Voice entry: Perio started as Main joins it builds MainVoice with the speech engine the
		/// loader finds; the window brought to the front registers its commands, and the words the
		/// engine hears reach them: a pocket depth spoken is entered at the entry cursor's site and
		/// "Next Tooth" moves the cursor on. Should patient 1 have a stored exam with bleeding, the
		/// question whether to clear it, asked as the window shows, is answered No.
		/// </summary>
		[Fact]
		public void VoiceCommandsEnterAValueAndMoveTheEntry()
		{
			using (Timer answer = new Timer { Interval = 50 })
			{
				answer.Tick += (s, e) =>
				{
					foreach (Form question in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						Descendants(question).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No")?.PerformClick();
				};
				answer.Start();
				WithPerio(1, md =>
				{
					Assert.NotNull(Field<MainVoice>(md, "_voice"));
					// the window system activates the window Main brought to the front (Mono raises no
					// Activated under Xvfb without a window manager)
					typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(md.View, new object[] { EventArgs.Empty });
					object engine = Field<object>(VoiceDynLoad.vp, "_vp");
					Func<string, bool> hear = words => (bool)engine.GetType().GetMethod("Hear").Invoke(engine, new object[] { words });

					CursorPosition at = md.Navigator.CurrentPosition;
					Assert.Equal(Measure.PocketDepth, at.Measurement);
					Assert.True(hear("Start Data Entry"));
					Assert.True(hear("6"));
					Assert.Equal(6, md.Business.Patient.Exams.CurrentExam[at.ToothPosition].GetSite(at.Side, at.Laterality).PocketDepth);
					Assert.True(hear("Next Tooth"));
					Assert.NotEqual(at.ToothPosition, md.Navigator.CurrentPosition.ToothPosition);
				});
			}
		}

		/// <summary>
		/// The data grid: a pocket depth below the red-flag limit clicked and typed into the upper
		/// and lower facial and lingual rows shows in each, and the depth a blank site shows from
		/// the patient's older exam is drawn in another colour than a current one.
		/// </summary>
		[Fact]
		public void ValuesBelowTheLimitShowInEveryRowOfTheGrid()
		{
			DateTime older = DateTime.Today.AddYears(-1);
			SelectInitialPatientReturn result;
			Rallato.Perio.Database.DatabaseFacade db = new Rallato.Perio.Database.DatabaseFacade();
			IPatient patient = LoadPatient(db, 3, out result);
			patient.Exams.SelectExam(older, patient.DefaultDentalProviderID);
			patient.Exams.CurrentExam[1].GetSite(ToothSide.Facial, Laterality.Center).PocketDepth = 3;
			patient.Exams.CurrentExam[1].GetSite(ToothSide.Lingual, Laterality.Center).PocketDepth = 3;
			Assert.True(db.WriteExamToDatabase(patient.Exams.CurrentExam));
			try
			{
				WithPerio(3, md =>
				{
					Rallato.Perio.DataGrid.PerioGrid grid = md.View.Grid;
					Func<byte, ToothSide, Laterality, Rectangle> bounds = (tooth, side, site) => grid.GetCell(new CursorPosition(tooth, side, site, Measure.PocketDepth)).Bounds;
					var rows = new[] { Tuple.Create((byte)1, ToothSide.Facial), Tuple.Create((byte)1, ToothSide.Lingual), Tuple.Create((byte)32, ToothSide.Lingual), Tuple.Create((byte)32, ToothSide.Facial) };
					foreach (var row in rows)
					{
						Rectangle cell = bounds(row.Item1, row.Item2, Laterality.Distal);
						typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
						Message key = new Message();
						grid.ExtProcessCmdKey(ref key, Keys.D3);
						Application.DoEvents();
					}
					using (Bitmap drawn = new Bitmap(grid.Width, grid.Height))
					{
						grid.DrawToBitmap(drawn, new Rectangle(0, 0, grid.Width, grid.Height));
						// the pixel within a cell's borders farthest from its background (its commonest
						// colour): the colour of its text
						Func<Rectangle, Color> ink = cell =>
						{
							cell.Inflate(-2, -2);
							Color[] pixels = Enumerable.Range(cell.X, cell.Width).SelectMany(x => Enumerable.Range(cell.Y, cell.Height).Select(y => drawn.GetPixel(x, y))).ToArray();
							Color back = pixels.GroupBy(c => c).OrderByDescending(g => g.Count()).First().Key;
							Func<Color, int> off = c => Math.Abs(c.R - back.R) + Math.Abs(c.G - back.G) + Math.Abs(c.B - back.B);
							return pixels.OrderByDescending(off).Where(c => off(c) > 100).DefaultIfEmpty(Color.Empty).First();
						};
						foreach (var row in rows)
						{
							Assert.Equal(3, md.Business.Patient.CurrentExam[row.Item1].GetSite(row.Item2, Laterality.Distal).PocketDepth);
							Assert.False(ink(bounds(row.Item1, row.Item2, Laterality.Distal)).IsEmpty, "the 3 cannot be seen in the " + row.Item2 + " row of tooth " + row.Item1);
						}
						Color old = ink(bounds(1, ToothSide.Facial, Laterality.Center));
						Assert.False(old.IsEmpty);
						Assert.NotEqual(ink(bounds(1, ToothSide.Facial, Laterality.Distal)), old);
						Assert.False(ink(bounds(1, ToothSide.Lingual, Laterality.Center)).IsEmpty, "the older exam's 3 cannot be seen in the lingual row");
					}
				});
			}
			finally
			{
				patient.Exams.DeleteExam(older);
			}
		}

		/// <summary>
		/// View › Graphic Chart with no saved chart layout: the window opens with the chart's area
		/// filling it and its Show Options, Print and Close buttons inside it, side by side.
		/// </summary>
		[Fact]
		public void TheGraphicChartOpensLaidOutForItsWindow()
		{
			string layout = Rallato.SettingsEngine.SettingsEngine.GetSettingFileName("PerioGC", Rallato.SettingsEngine.ESettingFileType.OwnSettingsFile, "");
			byte[] kept = System.IO.File.Exists(layout) ? System.IO.File.ReadAllBytes(layout) : null;
			System.IO.File.Delete(layout);
			try
			{
				WithPerio(3, md =>
				{
					ClickTool(md.View, "GraphicChart");
					Form chart = Application.OpenForms.OfType<Rallato.Perio.GraphicalPerio.GraphicalChartView>().Single();
					try
					{
						Rectangle window = chart.RectangleToScreen(chart.ClientRectangle);
						Rectangle[] shown = new[] { "ClientPnl", "ShowHideBtn", "PrintBtn", "CloseBtn" }
							.Select(name => Field<Control>(chart, name)).Select(c => c.RectangleToScreen(c.ClientRectangle)).ToArray();
						// the chart's area within the strips of its frame, the buttons apart
						Assert.True(window.Contains(shown[0]) && shown[0].Width >= window.Width - 38, "the chart does not fill the graphic chart's window");
						Assert.True(shown.Skip(1).All(window.Contains), "a button is not inside the graphic chart's window");
						Assert.False(shown[1].IntersectsWith(shown[2]) || shown[2].IntersectsWith(shown[3]), "the buttons overlap");
					}
					finally
					{
						chart.Close();
					}
				});
			}
			finally
			{
				System.IO.File.Delete(layout);
				if (kept != null)
					System.IO.File.WriteAllBytes(layout, kept);
			}
		}

		private class ModalDialog : Form { }

		/// <summary>
		/// The close-modules message the other programs send: Perio stays open while a dialog of it
		/// is up, and closes when none is.
		/// </summary>
		[Fact]
		public void ClosesOnTheCloseModulesMessageWhenNoDialogIsUp()
		{
			WithPerio(3, md =>
			{
				Action closeModules = () =>
				{
					Message msg = Message.Create(md.View.Handle, (int)Rallato.Shared.StartupInfo.RallatoCloseModulesRegisteredMsgId, IntPtr.Zero, IntPtr.Zero);
					typeof(MainView).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(md.View, new object[] { msg });
				};
				bool openUnderDialog = false;
				using (ModalDialog dialog = new ModalDialog())
				{
					WhenShown<ModalDialog>(d => { closeModules(); openUnderDialog = md.View.Visible && !md.View.IsDisposed; d.Close(); });
					dialog.ShowDialog(md.View);
				}
				Assert.True(openUnderDialog);
				closeModules();
				Assert.True(md.View.IsDisposed || !md.View.Visible);
			});
		}

		/// <summary>Raises the click of the tool of the key from Perio's toolbars manager.</summary>
		private static void ClickTool(Control owner, string key)
		{
			UltraToolbarsManager manager = Field<UltraToolbarsManager>(owner, "ToolbarManager");
			Assert.True(manager.Tools[key].SharedProps.Enabled);
			typeof(UltraToolbarsManager).GetMethod("RaiseToolClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(manager, new object[] { manager.Tools[key], null });
			Application.DoEvents();
		}
	}
}
