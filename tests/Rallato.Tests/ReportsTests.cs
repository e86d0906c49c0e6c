using System;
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
	/// Jobs of the report parts (022, 023, 024): the data each report hands to its engine, and the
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
		/// patient's stored image as it is, the provider's missing one as a blank image. With no
		/// printer installed the report says so in a message, which is closed.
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
			Timer closer = WhenShown<Form>(f => f.Close());
			try
			{
				Assert.Equal(EPrintStatus.Success, report.PrintReport());
			}
			finally
			{
				closer.Dispose();
			}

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
}
}
