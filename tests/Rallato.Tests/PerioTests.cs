using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Database;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// The perio program (006/007/008/011).
	/// </summary>
	public partial class PerioTests
	{
		/// <summary>
		/// The patient and exam list as MainBusiness.CreateInitialPatient joins them to the database.
		/// </summary>
		private static IPatient LoadPatient(DatabaseFacade db, int patientId, out SelectInitialPatientReturn result, Rallato.Perio.Facades.GridData grid = null)
		{
			PerioPatient patient = new PerioPatient();
			IExams exams = new Exams();
			exams.InjectDatabase(db);
			patient.InjectExams(exams);
			if (grid != null)
				grid.InjectCurrentExamProvider(exams);
			result = db.SelectInitialPatient(patientId, patient);
			return patient;
		}

		/// <summary>
		/// The patient of /id is loaded with today's exam for the default provider; an id no
		/// patient has is refused.
		/// </summary>
		[Fact]
		public void OpenPatientByIdAndRefuseUnknownId()
		{
			SelectInitialPatientReturn result;
			IPatient patient = LoadPatient(new DatabaseFacade(), 1, out result);
			Assert.Equal(SelectInitialPatientReturn.Success, result);
			Assert.Equal(1, patient.PatientId);
			Assert.Equal(DateTime.Today, patient.Exams.CurrentExam.DateOfExam);
			Assert.NotNull(patient.DefaultDentalProviderID.Id);

			LoadPatient(new DatabaseFacade(), 987654, out result);
			Assert.Equal(SelectInitialPatientReturn.PatientNotFound, result);
		}

		/// <summary>
		/// An exam is saved, read back the same, moved to another date and deleted.
		/// </summary>
		[Fact]
		public void SaveReadBackChangeDateAndDeleteExam()
		{
			DateTime date = new DateTime(1980, 1, 1).AddDays(new Random().Next(5000));
			DateTime newDate = date.AddDays(-1);
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			IPatient patient = LoadPatient(db, 2, out result);
			patient.Exams.SelectExam(date, patient.DefaultDentalProviderID);
			IPerioExam exam = patient.Exams.CurrentExam;
			exam[3].GetSite(ToothSide.Facial, Laterality.Distal).PocketDepth = 5;
			exam[3].GetSite(ToothSide.Facial, Laterality.Distal).Bleeding = true;
			exam[14].GetSite(ToothSide.Lingual, Laterality.Center).GingivalMargin = -2;
			exam[30].Mobility = 2;
			Assert.True(db.WriteExamToDatabase(exam));

			db = new DatabaseFacade();
			patient = LoadPatient(db, 2, out result);
			Assert.True(patient.Exams.HasExamOn(date));
			IPerioExam read = patient.Exams[date];
			Assert.Equal(5, read[3].GetSite(ToothSide.Facial, Laterality.Distal).PocketDepth);
			Assert.True(read[3].GetSite(ToothSide.Facial, Laterality.Distal).Bleeding);
			Assert.Equal(-2, read[14].GetSite(ToothSide.Lingual, Laterality.Center).GingivalMargin);
			Assert.Equal(2, read[30].Mobility);

			patient.Exams.ChangeExamDate(date, newDate);
			patient = LoadPatient(new DatabaseFacade(), 2, out result);
			Assert.False(patient.Exams.HasExamOn(date));
			Assert.Equal(5, patient.Exams[newDate][3].GetSite(ToothSide.Facial, Laterality.Distal).PocketDepth);

			patient.Exams.DeleteExam(newDate);
			patient = LoadPatient(new DatabaseFacade(), 2, out result);
			Assert.False(patient.Exams.HasExamOn(newDate));
		}

		/// <summary>
		/// The notes of a stored exam are blanked and saved, then typed again and saved: the new text is kept,
		/// and deleting the exam deletes them.
		/// </summary>
		[Fact]
		public void KeepsTheNotesTypedAfterAStoredExamsNotesWereBlanked()
		{
			DateTime date = new DateTime(1980, 1, 1).AddDays(new Random().Next(5000));
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			IPatient patient = LoadPatient(db, 2, out result);
			patient.Exams.SelectExam(date, patient.DefaultDentalProviderID);
			patient.Exams.CurrentExam.MiscellaneousNotes = "Bleeding on probing";
			Assert.True(db.WriteExamToDatabase(patient.Exams.CurrentExam));

			db = new DatabaseFacade();
			IPerioExam stored = LoadPatient(db, 2, out result).Exams[date];
			stored.MiscellaneousNotes = "";
			Assert.True(db.WriteExamToDatabase(stored));
			stored.MiscellaneousNotes = "Recheck in three months";
			Assert.True(db.WriteExamToDatabase(stored));

			patient = LoadPatient(new DatabaseFacade(), 2, out result);
			Assert.Equal("Recheck in three months", patient.Exams[date].MiscellaneousNotes);
			patient.Exams.DeleteExam(date);
			Assert.Equal(0, new Rallato.PORep.Progress.PerioRecord.NotesPerioRecord(2, date).NoteId);   // the notes go with the exam
		}

		/// <summary>
		/// The exam summary averages and reports the deepest pocket of a sextant.
		/// </summary>
		[Fact]
		public void ExamSummaryOfASextant()
		{
			SelectInitialPatientReturn result;
			IPatient patient = LoadPatient(new DatabaseFacade(), 1, out result);
			IPerioExam exam = patient.Exams.CurrentExam;
			exam[3].GetSite(ToothSide.Facial, Laterality.Distal).PocketDepth = 4;
			exam[3].GetSite(ToothSide.Lingual, Laterality.Center).PocketDepth = 7;
			Rallato.Perio.Facades.PerioExamSummary summary = new Rallato.Perio.Facades.PerioExamSummary(patient.Exams);
			Assert.Equal(6, summary.AverageValue(exam[3].Sextant, false));
			Assert.Equal(7, summary.LowValue(exam[3].Sextant));
		}

		/// <summary>
		/// Switching patient reloads the perio patient with the other patient's exams.
		/// </summary>
		[Fact]
		public void SwitchPatient()
		{
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			IPatient patient = LoadPatient(db, 1, out result);
			Assert.True(db.SelectPatient(4, patient));
			Assert.Equal(4, patient.PatientId);
			Assert.Equal(4, ((Rallato.POAssist.Patient)db.ChartPatient).PatientId);
			Assert.Equal(DateTime.Today, patient.Exams.CurrentExam.DateOfExam);
		}

		/// <summary>
		/// Pocket depth, bleeding and mobility entered into today's exam through the grid
		/// data (as the pad, the keyboard and the grid enter them), undone and redone.
		/// </summary>
		[Fact]
		public void EnterMeasurementsUndoAndRedo()
		{
			SelectInitialPatientReturn result;
			Rallato.Perio.Facades.GridData grid = new Rallato.Perio.Facades.GridData();
			IPatient patient = LoadPatient(new DatabaseFacade(), 1, out result, grid);
			CursorPosition pd = new CursorPosition(3, ToothSide.Facial, Laterality.Distal, Measure.PocketDepth, false, 0, 0);

			grid.SetValue(pd, Measure.PocketDepth, 3, Laterality.Distal, ToothSide.Facial, 6);
			grid.SetBooleanValue(pd, Measure.Bleeding, 3, Laterality.Distal, ToothSide.Facial, true);
			grid.SetMobility(pd, 2);
			Assert.Equal(6, grid.GetValue(Measure.PocketDepth, 3, Laterality.Distal, ToothSide.Facial, false));
			Assert.True(grid.GetBooleanValue(Measure.Bleeding, 3, Laterality.Distal, ToothSide.Facial, false));
			Assert.Equal(2, patient.Exams.CurrentExam[3].Mobility);

			grid.Undo();
			grid.Undo();
			Assert.False(grid.GetBooleanValue(Measure.Bleeding, 3, Laterality.Distal, ToothSide.Facial, false));
			Assert.Equal(6, grid.GetValue(Measure.PocketDepth, 3, Laterality.Distal, ToothSide.Facial, false));
			grid.Undo();
			Assert.True(grid.IsValueBlank(Measure.PocketDepth, 3, Laterality.Distal, ToothSide.Facial, false));
			grid.Redo();
			Assert.Equal(6, grid.GetValue(Measure.PocketDepth, 3, Laterality.Distal, ToothSide.Facial, false));
		}

		/// <summary>
		/// Blanking a whole tooth leaves mobility blank, not 0; bleeding set through the
		/// DentalLaterality overload is undone and redone as bleeding, pocket depth untouched.
		/// </summary>
		[Fact]
		public void BlankAToothAndUndoBleedingSetPerDentalSite()
		{
			SelectInitialPatientReturn result;
			Rallato.Perio.Facades.GridData grid = new Rallato.Perio.Facades.GridData();
			IPatient patient = LoadPatient(new DatabaseFacade(), 1, out result, grid);
			CursorPosition pd = new CursorPosition(3, ToothSide.Facial, Laterality.Distal, Measure.PocketDepth, false, 0, 0);

			grid.SetMobility(pd, 2);
			grid.BlankTooth(3, pd);
			Assert.True(grid.IsValueBlank(Measure.Mobility, 3, Laterality.Distal, ToothSide.Facial, false));

			grid.SetValue(pd, Measure.PocketDepth, 5, Laterality.Distal, ToothSide.Facial, 4);
			grid.SetBooleanValue(pd, Measure.Bleeding, 5, DentalLaterality.Distal, ToothSide.Facial, true);
			ISite site = patient.Exams.CurrentExam[5].GetSite(ToothSide.Facial, DentalLaterality.Distal);
			Assert.True(site.Bleeding);
			grid.Undo();
			Assert.False(site.Bleeding);
			Assert.Equal(4, site.PocketDepth);
			grid.Redo();
			Assert.True(site.Bleeding);
		}

		/// <summary>
		/// Measurements entered through the data-entry pane of the main window as MainDialog builds it for /id1:
		/// entering a value box moves the entry cursor to its site once and a typed value is stored
		/// for that site; a grade chosen in the site's FG box is stored for it.
		/// </summary>
		[Fact]
		public void EnterAValueAndAFurcationGradeInTheDataEntryPane()
		{
			// The test host's command line holds no /id: the patient number is the one /id1 gives.
			Rallato.Perio.Main.MainDialog main = (Rallato.Perio.Main.MainDialog)System.Runtime.Serialization.FormatterServices
				.GetUninitializedObject(typeof(Rallato.Perio.Main.MainDialog));
			typeof(Rallato.Perio.Main.MainDialog).GetField("_initialPatientNumber", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, 1);
			typeof(Rallato.Perio.Main.MainDialog).GetConstructor(Type.EmptyTypes).Invoke(main, null);
			Rallato.Perio.DataEntryPane.DataPaneView pane = main.View.dataPaneView1;
			// Each entry is counted before the pane's own handler runs: entered without end, the stack
			// would overflow and end the test run.
			int entered = 0;
			EventHandler paneEnter = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), pane, "AnyTextBox_Enter");
			foreach (TextBox box in Ui.Descendants(pane).OfType<TextBox>())
			{
				box.Enter -= paneEnter;
				box.Enter += delegate
				{
					if (++entered > 50)
						throw new InvalidOperationException("A value box is entered again and again");
				};
				box.Enter += paneEnter;
			}
			try
			{
				main.View.Show();
				Application.DoEvents();
				// the script's first tooth (1): its buccal furcation is the centre site
				byte tooth = main.Navigator.CurrentPosition.ToothPosition;
				ISite site = main.Business.Patient.CurrentExam[tooth].GetSite(ToothSide.Facial, Laterality.Center);
				entered = 0;
				pane.textBoxCenterGM.Focus();
				Application.DoEvents();
				Assert.Equal(1, entered);
				Assert.Equal(Laterality.Center, main.Navigator.CurrentPosition.Laterality);
				Assert.Equal(Measure.GingivalMargin, main.Navigator.CurrentPosition.Measurement);
				typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(pane.textBoxCenterGM, new object[] { new KeyEventArgs(Keys.D4) });
				Application.DoEvents();
				Assert.Equal(4, site.GingivalMargin);

				pane.furcationGradeCenterCombo.SelectedIndex = 3;
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(pane.furcationGradeCenterCombo, new object[] { EventArgs.Empty });
				Application.DoEvents();
				Assert.Equal(3, site.FurcationGrade);
			}
			finally
			{
				// disposed rather than closed: closing asks whether to save today's exam
				main.View.Dispose();
			}
		}

		/// <summary>
		/// The default probing script starts on the first tooth's pocket depth and each
		/// entry advances along it; moving back returns to the start. The arrow keys move the
		/// cursor a grid column at a time, onto the site of that column.
		/// </summary>
		[Fact]
		public void FollowTheDefaultProbingScript()
		{
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			LoadPatient(db, 1, out result);
			Rallato.Perio.Trails.Trail trail = new Rallato.Perio.Trails.Trail();
			trail.InjectPreferencesProvider(new Rallato.Perio.Preferences.PathScriptPreferences());
			trail.InjectSkip(new Skip(db.GetToothCodeStates(DateTime.Today)));
			trail.ChooseScript(Rallato.Perio.Trails.StandardScript.DefaultScriptName);

			CursorPosition first = trail.ComputeFirstPosition();
			Assert.Equal(Measure.PocketDepth, first.Measurement);
			Assert.Equal(1, first.ToothPosition);
			Assert.Equal(ToothSide.Facial, first.Side);
			CursorPosition second = trail.Next(first);
			Assert.Equal(1, second.ToothPosition);
			Assert.NotEqual(first.Laterality, second.Laterality);
			Assert.Equal(1, trail.IndexOf(second) - trail.IndexOf(first));
			Assert.Equal(trail.IndexOf(first), trail.IndexOf(trail.Prev(second)));
			CursorPosition at = new CursorPosition(first.ToothPosition, first.Side, first.Laterality, first.Measurement, false, first.Row, first.Column);
			foreach (Func<CursorPosition, CursorPosition> move in new Func<CursorPosition, CursorPosition>[] { trail.Right, trail.Right, trail.Right, trail.Left })
			{
				at = move(at);
				Assert.Equal(ColumnDescriptor.ComputeColumnNumber(at.Laterality, at.ToothPosition), at.Column);
			}
			Assert.Equal(1, at.ToothPosition);
		}

		/// <summary>
		/// The print options chosen in the options dialog are kept for the next print.
		/// </summary>
		[Fact]
		public void PrintOptionsAreKept()
		{
			string email = "perio" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
			Rallato.Perio.Facades.PrintOptionsData options = new Rallato.Perio.Facades.PrintOptionsData(new Rallato.Perio.Preferences.PreferencesFacade());
			string oldEmail = options.Email;
			bool hideSsn = !options.HideSSN;
			try
			{
				options.Email = email;
				options.HideSSN = hideSsn;
				options.SaveOptionsAndPrint();

				Rallato.Perio.Facades.PrintOptionsData read = new Rallato.Perio.Facades.PrintOptionsData(new Rallato.Perio.Preferences.PreferencesFacade());
				Assert.Equal(email, read.Email);
				Assert.Equal(hideSsn, read.HideSSN);
			}
			finally
			{
				options.Email = oldEmail;
				options.HideSSN = !hideSsn;
				options.SaveOptionsAndPrint();
			}
		}

		/// <summary>
		/// The patient as the main business hands it to the comparison, chart and print facades.
		/// </summary>
		private class PatientProvider : IPatientProvider
		{
			public IPatient Patient { get; set; }
			public event PatientChangedEventHandler CurrentPatientChanged { add { } remove { } }
		}

		/// <summary>
		/// Saves two exams of patient 1 through the program's save path (lingual depths on tooth 3,
		/// the later one 2 mm deeper; facial depths distal, centre, mesial 3 4 5, later 5 4 2),
		/// runs check on the reloaded patient, then deletes both exams.
		/// </summary>
		private static void WithTwoSavedExams(Action<IPatient, DateTime, DateTime> check)
		{
			DateTime older = new DateTime(1960, 1, 1).AddDays(new Random().Next(7000));
			DateTime newer = older.AddDays(90);
			SelectInitialPatientReturn result;
			DatabaseFacade db = new DatabaseFacade();
			IPatient patient = LoadPatient(db, 1, out result);
			foreach (DateTime date in new[] { older, newer })
			{
				patient.Exams.SelectExam(date, patient.DefaultDentalProviderID);
				IPerioExam exam = patient.Exams.CurrentExam;
				byte depth = (byte)(date == older ? 3 : 5);
				foreach (Laterality site in new[] { Laterality.Distal, Laterality.Center, Laterality.Mesial })
					exam[3].GetSite(ToothSide.Lingual, site).PocketDepth = depth;
				exam[3].GetSite(ToothSide.Facial, Laterality.Center).GingivalMargin = -1;
				exam[3].GetSite(ToothSide.Facial, Laterality.Distal).PocketDepth = date == older ? 3 : 5;
				exam[3].GetSite(ToothSide.Facial, Laterality.Central).PocketDepth = 4;
				exam[3].GetSite(ToothSide.Facial, Laterality.Mesial).PocketDepth = date == older ? 5 : 2;
				Assert.True(db.WriteExamToDatabase(exam));
			}
			patient = LoadPatient(new DatabaseFacade(), 1, out result);
			try
			{
				patient.Exams.SelectExam(newer, patient.DefaultDentalProviderID);
				check(patient, older, newer);
			}
			finally
			{
				patient.Exams.DeleteExam(older);
				patient.Exams.DeleteExam(newer);
			}
		}

		/// <summary>The comparison of the two exams, newest first, as the comparison dialog is given it.</summary>
		private static Rallato.Perio.Facades.ExamComparisonData Comparison(PatientProvider provider, Rallato.Perio.Preferences.PreferencesFacade preferences, DateTime older, DateTime newer)
		{
			// The comparison dialog's sort order (an internal class of the program).
			ICompareExamsSortOrderData sort = (ICompareExamsSortOrderData)Activator.CreateInstance(
				typeof(Rallato.Perio.Facades.ExamComparisonData).Assembly.GetType("Rallato.Perio.Facades.SortOrderData"), true);
			sort.SortOrder = CompareExamsSortOrderEnum.NewestFirst;
			return new Rallato.Perio.Facades.ExamComparisonData(provider, preferences.ECDisplayOption, new ArrayList { older, newer }, preferences.ToothNumberingSystem, sort);
		}

		/// <summary>
		/// The exam comparison lists the chosen exams newest first and computes the change of
		/// a site between them; the graphic chart draws pocket-depth bars from the exam's (lingual)
		/// depths, a distal depth of tooth 3 left of a mesial one (as the grid and the data-entry
		/// pane place them), and none for an exam without depths.
		/// </summary>
		[Fact]
		public void CompareTwoExamsAndDrawTheGraphicChart()
		{
			WithTwoSavedExams((patient, older, newer) =>
			{
				PatientProvider provider = new PatientProvider { Patient = patient };
				Rallato.Perio.Preferences.PreferencesFacade preferences = new Rallato.Perio.Preferences.PreferencesFacade();
				Rallato.Perio.Facades.ExamComparisonData comparison = Comparison(provider, preferences, older, newer);
				Assert.Equal(new[] { newer.ToShortDateString(), older.ToShortDateString() }, comparison.ExamDates.Cast<string>());
				Assert.Equal(2, comparison.GetComparison(older, newer, Measure.PocketDepth, 3, MouthQuadrant.UpperRight, ToothSide.Lingual, Laterality.Mesial, true));
				Assert.Equal(-2, comparison.GetComparison(older, newer, Measure.PocketDepth, 3, MouthQuadrant.UpperRight, ToothSide.Lingual, Laterality.Mesial, false));
				Assert.True(comparison.SiteIsBlank(older, Measure.PocketDepth, 4, MouthQuadrant.UpperRight, ToothSide.Facial, Laterality.Center));

				Rallato.Perio.Facades.GraphicalPerioData chart = new Rallato.Perio.Facades.GraphicalPerioData(preferences.VisualPreferencesProvider,
					provider, preferences.GCDisplayOption, preferences.ToothNumberingSystem);
				Color depthColor = preferences.VisualPreferencesProvider.VisualPreferences.GraphicalChartPrefs.GC_PDColor;
				// the columns of the chart's pocket-depth pixels
				Func<System.Collections.Generic.List<int>> depthPixels = () =>
				{
					using (Rallato.Perio.PrintExam.PrintExamView view = new Rallato.Perio.PrintExam.PrintExamView())
					{
						view.InjectImages(new Rallato.Perio.PerioClasses.PerioToothImages(preferences.VisualPreferencesProvider.VisualPreferences.ToothStyle));
						preferences.GCDisplayOption.SetDisplayOption(DisplayOptions.PD, true);
						using (Bitmap drawn = view.CreateGraphicFromBitmap(false, chart, preferences.GCDisplayOption))
						{
							System.Collections.Generic.List<int> columns = new System.Collections.Generic.List<int>();
							for (int x = 0; x < drawn.Width; x += 2)
								for (int y = 0; y < drawn.Height; y += 2)
									if (drawn.GetPixel(x, y).ToArgb() == depthColor.ToArgb())
										columns.Add(x);
							return columns;
						}
					}
				};
				Assert.Equal(5, chart.GetPocketDepth(3, SiteLocationDentistPOV.LingualCenter));
				Assert.NotEmpty(depthPixels());
				patient.Exams.SelectExam(DateTime.Today, patient.DefaultDentalProviderID);
				for (int tooth = 1; tooth <= 32; tooth++)
					foreach (ToothSide side in new[] { ToothSide.Facial, ToothSide.Lingual })
						foreach (Laterality site in new[] { Laterality.Distal, Laterality.Center, Laterality.Mesial })
							patient.Exams.CurrentExam[tooth].GetSite(side, site).PocketDepthBlank = true;
				Assert.Empty(depthPixels());
				ISite distal = patient.Exams.CurrentExam[3].GetSite(ToothSide.Facial, Laterality.Distal);
				ISite mesial = patient.Exams.CurrentExam[3].GetSite(ToothSide.Facial, Laterality.Mesial);
				distal.PocketDepth = 5;
				double distalColumn = depthPixels().Average();
				distal.PocketDepthBlank = true;
				mesial.PocketDepth = 5;
				Assert.True(distalColumn < depthPixels().Average());
			});
		}

		/// <summary>
		/// With no view listening to the exam list, each selected exam still has the exam before it
		/// as its previous one, and a new exam after the two carries the later one's depths forward.
		/// </summary>
		[Fact]
		public void ANewExamCarriesThePreviousExamForward()
		{
			WithTwoSavedExams((patient, older, newer) =>
			{
				Assert.Equal(older, patient.Exams.PreviousExam.DateOfExam);
				patient.Exams.SelectExam(newer.AddDays(30), patient.DefaultDentalProviderID);
				Assert.Equal(newer, patient.Exams.PreviousExam.DateOfExam);
				Assert.True(patient.Exams.DoesCurrentExamContainDataFromPreviousExam);
				Assert.Equal(5, patient.Exams.CurrentPlusPreviousExam[3].GetSite(ToothSide.Lingual, Laterality.Center).PocketDepth);
			});
		}

		/// <summary>
		/// The exam comparison in its window, as the main window opens it: under the D C M header of tooth
		/// 3 each exam's facial depths stand in the third of their site, and the Change row puts
		/// the arrow of each site's change (deeper distal, same centre, shallower mesial) in that
		/// third.
		/// </summary>
		[Fact]
		public void CompareTwoExamsSiteBySiteInTheGrid()
		{
			WithTwoSavedExams((patient, older, newer) =>
			{
				Rallato.Perio.Preferences.PreferencesFacade preferences = new Rallato.Perio.Preferences.PreferencesFacade();
				Rallato.Perio.Facades.ExamComparisonData data = Comparison(new PatientProvider { Patient = patient }, preferences, older, newer);
				data.InjectVisualPreferencesProvider(preferences.VisualPreferencesProvider);
				Rallato.Perio.ExamComparison.ExamComparisonDialog dialog = new Rallato.Perio.ExamComparison.ExamComparisonDialog(data, null,
					new Rallato.Perio.Facades.PrintFacade(), new Rallato.Perio.PerioClasses.PerioToothImages(preferences.VisualPreferencesProvider.VisualPreferences.ToothStyle),
					new Rallato.Perio.Facades.EntrySettingsData(new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences()));
				Form view = (Form)dialog.View;
				// the colours of the shipped arrows: strong and light red, strong and light green
				Color[] colors = { Color.FromArgb(210, 0, 0), Color.FromArgb(250, 150, 150), Color.FromArgb(0, 150, 0), Color.FromArgb(140, 220, 140) };
				try
				{
					dialog.ShowDialog();
					Application.DoEvents();
					Rallato.Perio.ExamComparison.ComparisonGrid grid = Ui.Field<Rallato.Perio.ExamComparison.ComparisonGrid>(view, "comparisonGrid1");
					Assert.Equal(Measure.ProbingDepth, grid.measure);
					// The grid's layout: 21 columns (tooth 3 in column 7) and 25 rows (newest exam's
					// facial row 2, the Change row 3, the older exam's facial row 4), each tooth
					// cell split in thirds.
					float width = (grid.Width - 20) / 21f, height = (grid.Height - 17) / 25f;
					Func<int, int, Rectangle> third = (row, k) => Rectangle.FromLTRB(
						(int)Math.Ceiling(10 + 7 * width + k * width / 3 + 1), (int)Math.Ceiling(5 + row * height + 1),
						(int)(10 + 7 * width + (k + 1) * width / 3), (int)(5 + (row + 1) * height - 1));
					Func<Bitmap> draw = () =>
					{
						Bitmap drawn = new Bitmap(grid.Width, grid.Height);
						grid.DrawToBitmap(drawn, new Rectangle(0, 0, grid.Width, grid.Height));
						return drawn;
					};
					Func<Bitmap, Bitmap, Rectangle, bool> same = (a, b, r) =>
					{
						for (int x = r.Left; x < r.Right; x++)
							for (int y = r.Top; y < r.Bottom; y++)
								if (a.GetPixel(x, y) != b.GetPixel(x, y))
									return false;
						return true;
					};
					// The value a third shows is the one whose drawing, with every site of that exam
					// holding it, leaves the third the same.
					Func<DateTime, int, int[], int[]> shown = (date, row, values) =>
					{
						ISite[] sites = new[] { Laterality.Distal, Laterality.Central, Laterality.Mesial }
							.Select(l => patient.Exams[date][3].GetSite(ToothSide.Facial, l)).ToArray();
						int[] kept = sites.Select(s => s.PocketDepth).ToArray();
						using (Bitmap actual = draw())
						{
							int[] found = new int[3];
							foreach (int v in values)
							{
								foreach (ISite s in sites)
									s.PocketDepth = v;
								using (Bitmap drawn = draw())
									for (int k = 0; k < 3; k++)
										if (same(actual, drawn, third(row, k)))
											found[k] = v;
							}
							for (int k = 0; k < 3; k++)
								sites[k].PocketDepth = kept[k];
							return found;
						}
					};
					Assert.Equal(new[] { 5, 4, 2 }, shown(newer, 2, new[] { 2, 4, 5 }));
					Assert.Equal(new[] { 3, 4, 5 }, shown(older, 4, new[] { 3, 4, 5 }));
					using (Bitmap drawn = draw())
					{
						Func<int, Color[]> arrowsIn = k =>
						{
							Rectangle r = third(3, k);
							return colors.Where(c => Enumerable.Range(r.Left, r.Width).Any(x => Enumerable.Range(r.Top, r.Height)
								.Any(y => drawn.GetPixel(x, y).ToArgb() == c.ToArgb()))).ToArray();
						};
						// newest first, so the change is newer minus older: +2, 0, -3
						Assert.Equal(new[] { colors[1] }, arrowsIn(0));
						Assert.Empty(arrowsIn(1));
						Assert.Equal(new[] { colors[2] }, arrowsIn(2));
					}
				}
				finally
				{
					// disposed rather than closed: closing keeps the window's settings for the user
					view.Dispose();
				}
			});
		}

		/// <summary>
		/// The charts and letters checked in the print dialog reach the report engine: the
		/// exam report prints each chart on the printer, and the letters data holds the checked letter.
		/// </summary>
		[Fact]
		public void PrintTheExamAndALetter()
		{
			WithTwoSavedExams((patient, older, newer) =>
			{
				PatientProvider provider = new PatientProvider { Patient = patient };
				Rallato.Perio.Preferences.PreferencesFacade preferences = new Rallato.Perio.Preferences.PreferencesFacade();
				Rallato.Perio.Facades.PrintFacade printData = new Rallato.Perio.Facades.PrintFacade();
				printData.DentalProvider = new DentalProvider();
				new DatabaseFacade().LoadDentalProvider(patient.CurrentExam.DentalProviderId.Id, printData.DentalProvider);
				printData.GraphicalPerioData = new Rallato.Perio.Facades.GraphicalPerioData(preferences.VisualPreferencesProvider,
					provider, preferences.GCDisplayOption, preferences.ToothNumberingSystem);
				printData.Patient = patient;
				printData.Preferences = preferences;
				printData.PrintOptionData = new Rallato.Perio.Facades.PrintOptionsData(preferences);
				printData.PrintOptionData.PrintPreview = false;
				printData.NumberingSystem = preferences.ToothNumberingSystem;
				Rallato.Perio.PrintExam.PrintExamDialog print = new Rallato.Perio.PrintExam.PrintExamDialog(null,
					new Rallato.Perio.Facades.PrintExamData(null), null, printData, null,
					new Rallato.Perio.PerioClasses.PerioToothImages(preferences.VisualPreferencesProvider.VisualPreferences.ToothStyle));
				// The print dialog keeps the checked items in its settings file; they are put back after.
				string settingsFile = Rallato.SettingsEngine.SettingsEngine.GetSettingFileName("PerioPrintExam", Rallato.SettingsEngine.ESettingFileType.FileInTempAndCurrentUser, "");
				string[] files = { settingsFile, System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(settingsFile)) };
				byte[][] kept = files.Select(f => System.IO.File.Exists(f) ? System.IO.File.ReadAllBytes(f) : null).ToArray();
				string printed;
				try
				{
					print.view.Show();
					Application.DoEvents();
					print.view.ChartsCLB.SetItemChecked(print.view.ChartsCLB.Items.IndexOf("Data Chart"), true);
					print.view.ChartsCLB.SetItemChecked(print.view.ChartsCLB.Items.IndexOf("Graphic Chart"), true);
					print.view.LettersCLB.SetItemChecked(print.view.LettersCLB.Items.IndexOf("Patient File"), true);
					printed = Ui.PrintedText(() => print.view.PrintButton_Click(null, EventArgs.Empty));
				}
				finally
				{
					print.view.Close();
					for (int i = 0; i < files.Length; i++)
					{
						if (kept[i] == null)
							System.IO.File.Delete(files[i]);
						else
							System.IO.File.WriteAllBytes(files[i], kept[i]);
					}
				}
				// the two charts of the newer exam (depth 5 on tooth 3 lingual) on the printer
				Assert.Contains("Data Chart", printed);
				Assert.Contains("Perio Graphic Chart", printed);
				Assert.Contains("Exam " + newer.ToShortDateString(), printed);
				Assert.Contains("3: 5 5 5", printed);
				Assert.True(print.PerioLettersData.IsReportSelected("Patient File"));
				Assert.False(print.PerioLettersData.IsReportSelected("Patient Initial"));
				Assert.Equal(newer, print.PerioLettersData.ExamDate);
			});
		}

		/// <summary>
		/// The skip conditions chosen in the entry settings are kept for the next
		/// session, and a script copied there is listed until it is purged.
		/// </summary>
		[Fact]
		public void EntrySettingsKeepSkipConditionsAndScripts()
		{
			Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences skipPreferences = new Rallato.Perio.Preferences.SkipTeethWithSelectedConditionsPreferences();
			Rallato.Perio.Facades.EntrySettingsData settings = new Rallato.Perio.Facades.EntrySettingsData(skipPreferences);
			bool implant = settings.Implant;
			ScriptName copy = new ScriptName("Perio test " + Guid.NewGuid().ToString("N").Substring(0, 8));
			try
			{
				settings.Implant = !implant;
				settings.Save();
				Assert.Equal(!implant, new Rallato.Perio.Facades.EntrySettingsData(skipPreferences).Implant);

				settings.ScriptData = new Rallato.Perio.Facades.ScriptSetupData(Rallato.Perio.Trails.PathManager.GetPathManager(), Rallato.Perio.Trails.ScriptManager.GetScriptManager());
				settings.CopyScript(Rallato.Perio.Trails.StandardScript.DefaultScriptName, copy);
				Assert.Contains(copy.Value, settings.Scripts().Cast<object>().Select(o => o.ToString()));
				Assert.Equal(settings.GetScriptTextFromName(Rallato.Perio.Trails.StandardScript.DefaultScriptName), settings.GetScriptTextFromName(copy));
			}
			finally
			{
				settings.Implant = implant;
				settings.Save();
				settings.Purge(copy);
			}
			Assert.DoesNotContain(copy.Value, settings.Scripts().Cast<object>().Select(o => o.ToString()));
		}

		/// <summary>
		/// A script copied in Setup › Entry Settings is picked in the script combo of the
		/// toolbar (the group box the toolbar hosts by name) and the entry follows it.
		/// </summary>
		[Fact]
		public void PickACopiedScriptOnTheScriptToolbar()
		{
			try
			{
				WithPerio(1, main =>
				{
					Ui.WhenShown<Rallato.Perio.EntrySettings.EntrySettingsView>(view =>
					{
						Ui.Field<ListBox>(view, "_scripts").SelectedItem = "GM Script";
						Ui.Field<Button>(view, "_copyButton").PerformClick();
						view.DialogResult = DialogResult.OK;
					});
					ClickTool(main.View, "EntrySettings");
					Infragistics.Win.UltraWinEditors.UltraComboEditor combo = Ui.Descendants(main.View).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripControlHost>())
						.SelectMany(h => Ui.Descendants(h.Control)).OfType<Infragistics.Win.UltraWinEditors.UltraComboEditor>().Single();
					Assert.True(combo.Visible && main.View.ClientRectangle.Contains(main.View.RectangleToClient(combo.RectangleToScreen(combo.ClientRectangle))));
					// its caption keeps the font it was designed in, whose line fits its height (Mono draws nothing where it does not)
					Label caption = Ui.Descendants(combo.Parent).OfType<Label>().Single();
					Assert.True(caption.Font.Height <= caption.Height, caption.Font.ToString());
					string before = combo.Text;
					Action<string> pick = name =>
					{
						combo.DroppedDown = true;
						combo.SelectedItem = combo.Items.First(i => i.DisplayText == name);
						combo.DroppedDown = false;
						Application.DoEvents();
					};
					pick("Copy of GM Script");
					Assert.Equal(Measure.GingivalMargin, main.Navigator.CurrentPosition.Measurement);
					pick(before);
				});
			}
			finally
			{
				Rallato.Perio.Trails.ScriptManager.GetScriptManager().Purge(new ScriptName("Copy of GM Script"));
			}
		}

		/// <summary>
		/// The perio chart paints a charted surface restoration: patient 1's planned occlusal
		/// composite on tooth 30 is drawn from the stored 2D paint of its tooth image, paint type
		/// and surfaces.
		/// </summary>
		[Fact]
		public void PaintsTheSurfacesOfAChartedRestoration()
		{
			Rallato.POAssist.Progress.ProgressFilter filter = new Rallato.POAssist.Progress.ProgressFilter(new Rallato.POAssist.Patient(1).Progress.Items);
			filter.ViewTreatementPlan = true;
			Rallato.POAssist.Progress.Mouth.PaintInformation composite = filter.MouthFilter.AllTeeth.Single(t => (int)t.ToothPosition == 30).PaintCodes.Single();
			Assert.True(composite.Occulsal && !composite.Mesial && !composite.Distal);
			Rallato.PORep.Chart.Paint2dRecord paint = new Rallato.PORep.Chart.Paint2dRecord { ToothImageId = 29, PaintId = (short)composite.PaintType, SurfacesBitMask = 2, Data = new byte[0] };
			Assert.True(paint.Insert());
			try
			{
				using (Rallato.Perio.Engine2D.Rallato2DPerioTeethControl teeth = new Rallato.Perio.Engine2D.Rallato2DPerioTeethControl(false, null))
				{
					teeth.Mouth = filter.MouthFilter;
					Rallato.Perio.Engine2D.PerioTooth2D tooth30 = Ui.Field<Rallato.Perio.Engine2D.PerioTooth2D[]>(teeth, "m_ToothCollection")[29];
					IEnumerable treatments = (IEnumerable)typeof(Rallato.Perio.Engine2D.PerioTooth2D).GetProperty("Treatments", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tooth30);
					Assert.Equal(2, treatments.OfType<Rallato.Perio.Engine2D.ToothTreatment>().Single().PaintRecord.SurfacesBitMask);
				}
			}
			finally
			{
				paint.Delete(null);
			}
		}
	}
}
