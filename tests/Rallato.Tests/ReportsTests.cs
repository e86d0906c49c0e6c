using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.PORep;
using Rallato.PORep.Consents;
using Rallato.PORep.Signature;
using Rallato.RptArchitect;
using Rallato.RptArchitect.Chart;
using Rallato.RptArchitect.SignedConsent;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Jobs of the report parts (Rallato.ReportBase, Rallato.RptArchitect, RptTreatmentCase): the data each report hands to its engine, and the
	/// named report options. Dialogs are answered as a user would, by the controls they show.
	/// </summary>
	public class ReportsTests
	{
		/// <summary>
		/// Runs act on the first shown form of type T once the modal loop that shows it is running.
		/// </summary>
		private static Timer WhenShown<T>(Action<T> act) where T : Form
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					T form = f as T;
					if (form != null && form.Visible)
					{
						timer.Stop();
						timer.Dispose();
						act(form);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true)[0];
		}

		private static PatientChartOptions ChartOptions(string title, bool legend, double topMargin)
		{
			PatientChartOptions options = new PatientChartOptions();
			options.Title = title;
			options.IncludeLegend = legend;
			options.TopMargin = topMargin;
			options.MetaData = new DUGMetaData();
			return options;
		}

		[Fact]
		public void NamedChartOptionsAreSavedAndReused()
		{
			SaveOptionsCollection saved = new SaveOptionsCollection();
			saved.Add(ChartOptions("Default", false, 1.0));
			saved.Add(ChartOptions("Molars", false, 0.25));

			// The user names the current options and presses OK.
			PatientChartOptions current = ChartOptions("Default", true, 0.5);
			WhenShown<SaveCurrentOptionsForm>(f => ((Button)Find(f, "buttonOK")).PerformClick());
			ECaseOptionReturnValue result = SaveCurrentOptionsForm.Launch(ref saved, current, -1, "  Recall chart ");

			Assert.Equal(ECaseOptionReturnValue.OK, result);
			Assert.Equal("Recall chart", current.Title);
			Assert.Equal(3, saved.Count);

			// The options are kept as the chart print dialog keeps them (serialized), and read back.
			BinaryFormatter formatter = new BinaryFormatter();
			SaveOptionsCollection reused;
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, saved);
				stream.Position = 0;
				reused = (SaveOptionsCollection)formatter.Deserialize(stream);
			}
			PatientChartOptions recall = null;
			foreach (CurrentOptionsBase o in reused)
				if (o.Title == "Recall chart")
					recall = (PatientChartOptions)o;
			Assert.NotNull(recall);
			Assert.True(recall.IncludeLegend);
			Assert.Equal(0.5, recall.TopMargin);
		}
			/// <summary>
		/// The consent form goes to the report with its procedure text and both signatures: the
		/// patient's stored image as it is, the provider's missing one as a blank image; the report
		/// prints on the printer.
		/// </summary>
		[Fact]
		public void SignedConsentHandsTheFormAndSignaturesToItsEngine()
		{
			byte[] png;
			using (Bitmap signature = new Bitmap(120, 40))
			using (MemoryStream stream = new MemoryStream())
			{
				signature.Save(stream, ImageFormat.Png);
				png = stream.ToArray();
			}
			SignatureRecord patient = new SignatureRecord();
			patient.SignerName = "John A Smith";
			patient.SignedDate = new DateTime(2026, 5, 4);
			patient.DataType = ESignatureDataType.PNGImageData;
			patient.Data = png;
			SignatureRecord provider = new SignatureRecord();
			provider.SignerName = "Dr. Ann Brown";
			provider.SignedDate = new DateTime(2026, 5, 4);
			ConsentFormRecord form = new ConsentFormRecord();
			form.Name = "Consent for Extraction";
			form.Text = "I consent to the extraction.";

			SignedConsentReport report = new SignedConsentReport(patient, provider, form, "Tooth 19");
			// A form the report shows (a message, should printing fail) is closed; forms other tests left
			// open are not.
			List<Form> before = Application.OpenForms.Cast<Form>().ToList();
			Timer closer = new Timer { Interval = 50 };
			closer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Visible && !before.Contains(f))
						f.Close();
			};
			closer.Start();
			string onPaper;
			try
			{
				EPrintStatus status = EPrintStatus.NoPrint;
				onPaper = Ui.PrintedText(() => status = report.PrintReport());
				Assert.Equal(EPrintStatus.Success, status);
			}
			finally
			{
				closer.Dispose();
			}
			Assert.Contains("ReportTitle: Consent for Extraction", onPaper);

			DataRow printed = report.ConsentDataset.Tables["ReportData"].Rows[0];
			Assert.Equal("Consent for Extraction", printed["ReportTitle"]);
			Assert.Equal("I consent to the extraction.\nTooth 19", printed["ProcedureText"]);
			Assert.Equal("John A Smith", printed["PatientName"]);
			Assert.Equal(png, (byte[])printed["PatSignature"]);
			Assert.True((bool)printed["ShowPatSig"]);
			Assert.Equal("Dr. Ann Brown", printed["ProvName"]);
			using (Image blank = Image.FromStream(new MemoryStream((byte[])printed["ProvSignature"])))
				Assert.Equal(new Size(265, 90), blank.Size);
			Assert.False((bool)printed["BlankSignature"]);
		}
		/// <summary>
		/// Clinical notes for patient 1 limited to provider DR1: the DR1 note goes to the report
		/// with the patient and the provider range; the HY1 note does not.
		/// </summary>
		[Fact]
		public void ClinicalNotesReportHandsThePatientsNotesOfTheProviderRangeToItsEngine()
		{
			string stamp = DateTime.Now.Ticks.ToString();
			Rallato.POAssist.Patient patient = new Rallato.POAssist.Patient(1);
			var dr1 = new Rallato.POAssist.Progress.Items.ClinicalNoteContainer(new Rallato.PORep.Progress.ClinicalNoteRecord { PatientId = 1, ProviderId = "DR1", EntryDate = DateTime.Now, Text = "DR1 note " + stamp });
			var hy1 = new Rallato.POAssist.Progress.Items.ClinicalNoteContainer(new Rallato.PORep.Progress.ClinicalNoteRecord { PatientId = 1, ProviderId = "HY1", EntryDate = DateTime.Now, Text = "HY1 note " + stamp });
			dr1.DbAdd(patient);
			hy1.DbAdd(patient);
			try
			{
				var biz = new Rallato.RptArchitect.Chart.ClinicalNotes.ClinicalNotesBiz();
				WhenShown<Rallato.RptArchitect.Chart.ClinicalNotes.ClinicalNotesDlg>(f =>
				{
					Find(f, "EditBoxProviderFrom").Text = "DR1";
					Find(f, "EditBoxProviderTo").Text = "DR1";
					((Button)Find(f, "OkButton")).PerformClick();
				});
				biz.RunReport(new Rallato.POAssist.Patient(1));
				DataSet handed = (DataSet)biz.GetType().GetField("m_clinicalNotesDataset", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(biz);

				DataRow header = handed.Tables["HeaderData"].Rows[0];
				Assert.Equal("Providers DR1 - DR1", header["ProviderRange"]);
				Assert.Equal("Patient: " + patient.Name_FML, header["PatientRange"]);
				var notes = new System.Collections.Generic.List<string>();
				foreach (DataRow row in handed.Tables["Notes"].Rows)
					notes.Add((string)row["Note"]);
				Assert.Contains("DR1 note " + stamp, notes);
				Assert.DoesNotContain("HY1 note " + stamp, notes);
			}
			finally
			{
				new Rallato.PORep.Progress.ClinicalNoteRecord(dr1.Key).Delete(null);
				new Rallato.PORep.Progress.ClinicalNoteRecord(hy1.Key).Delete(null);
			}
		}
		/// <summary>
		/// A From provider with To left at the "All" default or emptied is a range open at the top, as
		/// the reports read it: OK closes the case report and clinical notes dialogs (an "Invalid
		/// Range" message, should one show, is closed, and then the dialog too).
		/// </summary>
		[Fact]
		public void ReportDialogsTakeAProviderRangeOpenAtTheTop()
		{
			var dialogs = new[]
			{
				Tuple.Create((Form)new Rallato.RptArchitect.TxPlanner.PatientCaseReport(), "<ALL>", "ButtonOK"),
				Tuple.Create((Form)new Rallato.RptArchitect.TxPlanner.PracticeCaseReport(), "", "ButtonOK"),
				Tuple.Create((Form)new Rallato.RptArchitect.Chart.ClinicalNotes.ClinicalNotesDlg(new Rallato.POAssist.Patient(1)), "", "OkButton"),
			};
			foreach (var d in dialogs)
			{
				Form dialog = d.Item1;
				Timer closer = new Timer { Interval = 50 };
				closer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						if (f.Visible && (f.GetType().Name == "MessageBoxForm" || f is Rallato.Controls.RallatoMessageBox))
							f.Close();
				};
				Timer answer = new Timer { Interval = 50 };
				answer.Tick += delegate
				{
					if (!dialog.Visible)
						return;
					answer.Stop();
					closer.Start();
					Find(dialog, "EditBoxProviderFrom").Text = "DR1";
					Find(dialog, "EditBoxProviderTo").Text = d.Item2;
					((Button)Find(dialog, d.Item3)).PerformClick();
					if (dialog.DialogResult != DialogResult.OK)
						dialog.DialogResult = DialogResult.Cancel;
				};
				answer.Start();
				using (dialog)
					Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				closer.Stop();
			}
		}

		/// <summary>
		/// The patient treatment-case report, previewed: the patient goes to the report with the
		/// case tables and the columns chosen in its column dialog (all but Visit), and the report
		/// says it was previewed.
		/// </summary>
		[Fact]
		public void PatientCaseReportHandsThePatientToItsEngineAndReportsThePreview()
		{
			Rallato.POAssist.Patient patient = new Rallato.POAssist.Patient(1);
			bool[] offered = null;
			WhenShown<Rallato.RptArchitect.TxPlanner.PatientCaseReport>(f =>
			{
				WhenShown<Rallato.RptArchitect.TxPlanner.SelectTxColumnsDlg>(d =>
				{
					CheckedListBox columns = (CheckedListBox)Find(d, "listBoxColumns");
					offered = Enumerable.Range(0, columns.Items.Count).Select(columns.GetItemChecked).ToArray();
					columns.SetItemChecked(columns.Items.IndexOf("Visit"), false);
					((Button)Find(d, "buttonOK")).PerformClick();
				});
				((Button)Find(f, "BtnSelectColumns")).PerformClick();
				((CheckBox)Find(f, "CheckBoxPrintPreview")).Checked = true;
				((Button)Find(f, "ButtonOK")).PerformClick();
			});
			// The report's data is read while the preview shows it (the report clears it after).
			DataSet handed = null;
			WhenShown<Rallato.crPrint.PrintPreviewDlg>(f =>
			{
				handed = ((DataSet)f.InternalReport.DataSource).Copy();
				f.Close();
			});
			Assert.Equal(EPrintStatus.PrintPreview, new Rallato.RptArchitect.TxPlanner.PatientCaseReportBiz().RunReport(patient));

			Assert.Equal(patient.Name_LFM, handed.Tables["PatientData"].Rows[0]["PatName"]);
			Assert.Equal(1, handed.Tables["TotalsData"].Rows.Count);
			Assert.All(offered, Assert.True);    // every column offered as shown
			DataRow shown = handed.Tables["DisplayColumnData"].Rows[0];
			Assert.Equal(new object[] { true, false, true, true }, new[] { "ShowDate", "ShowVisit", "ShowProcCode", "ShowFee" }.Select(c => shown[c]));

			// With no patient selected (the planner's empty patient) there is no one to report on:
			// no dialog, and the run says Cancelled.
			bool asked = false;
			Timer dialog = WhenShown<Rallato.RptArchitect.TxPlanner.PatientCaseReport>(f =>
			{
				asked = true;
				((Button)Find(f, "ButtonCancel")).PerformClick();
			});
			Assert.Equal(EPrintStatus.Cancelled, new Rallato.RptArchitect.TxPlanner.PatientCaseReportBiz().RunReport(new Rallato.POAssist.Patient()));
			dialog.Stop();
			Assert.False(asked);
		}

		/// <summary>
		/// The patient treatment-case report sent straight to the printer of the chart's settings,
		/// which is no longer installed: the failure is shown in a message and the run says Error.
		/// </summary>
		[Fact]
		public void PatientCaseReportShowsAFailedPrintAndSaysError()
		{
			string printer = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsString("CHART", "Printer", "");
			Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("CHART", "Printer", "Removed Printer");
			bool told = false;
			Timer box = new Timer { Interval = 50 };
			box.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Visible && f.GetType().Name == "MessageBoxForm")
					{
						told = true;
						f.Close();
					}
			};
			try
			{
				WhenShown<Rallato.RptArchitect.TxPlanner.PatientCaseReport>(f =>
				{
					((CheckBox)Find(f, "CheckBoxPrintPreview")).Checked = false;
					box.Start();
					((Button)Find(f, "ButtonOK")).PerformClick();
				});
				Assert.Equal(EPrintStatus.Error, new Rallato.RptArchitect.TxPlanner.PatientCaseReportBiz().RunReport(new Rallato.POAssist.Patient(1)));
				Assert.True(told);
			}
			finally
			{
				box.Dispose();
				Rallato.Shared.Nondb.RegFuncs.WriteAppSettings("CHART", "Printer", printer);
			}
		}

		/// <summary>
		/// The practice treatment-case report over all patients, previewed: the seeded case 1 of
		/// patient 1 goes to the report. The data is filled while a progress dialog runs its own
		/// message loop on a second thread, so the run has a time limit and a hang fails the test.
		/// </summary>
		[Fact]
		public void PracticeCaseReportHandsTheSeededCaseToItsEngine()
		{
			DataSet handed = null;
			EPrintStatus status = EPrintStatus.NoPrint;
			Exception error = null;
			System.Threading.Thread run = new System.Threading.Thread(() =>
			{
				try
				{
					WhenShown<Rallato.RptArchitect.TxPlanner.PracticeCaseReport>(f =>
					{
						((CheckBox)Find(f, "CheckBoxPrintPreview")).Checked = true;
						((Button)Find(f, "ButtonOK")).PerformClick();
					});
					WhenShown<Rallato.crPrint.PrintPreviewDlg>(f =>
					{
						handed = ((DataSet)f.InternalReport.DataSource).Copy();
						f.Close();
					});
					status = new Rallato.RptArchitect.TxPlanner.PracticeCaseReportBiz().RunReport();
				}
				catch (Exception e) { error = e; }
			});
			run.IsBackground = true;
			run.SetApartmentState(System.Threading.ApartmentState.STA);
			run.Start();
			Assert.True(run.Join(TimeSpan.FromSeconds(60)), "the practice report hung");

			Assert.Null(error);
			Assert.Equal(EPrintStatus.Preview, status);
			Assert.Single(handed.Tables["RxCasesData"].Select("CaseId = 1 AND PatId = 1"));
			Assert.Single(handed.Tables["PatientData"].Select("PatId = 1"));
		}
}
}
