using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Rallato.PORep.PatientEd;
using Rallato.Presenter;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>Printing from Presenter: the case with its snapshots and topics.</summary>
	public partial class PresenterTests
	{
		/// <summary>
		/// A snapshot taken and a topic with a print graphic added to the outline from the patient
		/// education pane; the outline's print puts both on paper with the case.
		/// </summary>
		[Fact]
		public void PrintsTheCaseWithItsSnapshotsAndTopics()
		{
			PETopicRecord topic = new PETopicRecord { Title = "Printed topic " + DateTime.Now.Ticks, CategoryId = 1, MultimediaFileName = "Brushing.jpg", PrintGraphicFileName = "Brushing.jpg", PrintTextFileName = "" };
			topic.Save();
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					ClickOutline(form, "Patient Chart (Charting View)");
					Field<Button>(form, "snapshotButton").PerformClick();
					patientedu topics = Field<patientedu>(form, "patientedu3");
					var bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(topics, "patEduExplore");
					bar.ActiveItem = bar.Groups.SelectMany(g => g.Items).Single(i => i.Text == topic.Title);
					Click(topics, "AddToCasePresenter");

					WhenShown<RptTreatmentCase.TreatmentCaseDlg>(dialog =>
					{
						((Infragistics.Win.UltraWinEditors.UltraCheckEditor)Descendants(dialog).Single(c => c.Name == "checkBoxPrintPreview")).Checked = false;
						foreach (string box in new[] { "checkBoxPatEducation", "checkBoxSnapshots" })
							((Infragistics.Win.UltraWinEditors.UltraCheckEditor)Descendants(dialog).Single(c => c.Name == box)).Checked = true;
						((Button)Descendants(dialog).Single(c => c.Name == "OKButton")).PerformClick();
					});
					string report = PrintedText(() => Click(Outline(form), "PrintCasePresentationItem"));

					Assert.Contains("CaseName: " + form.CurrentCase.Description, report);
					Assert.Contains("PatEdTopicTitle: " + topic.Title, report);
					Assert.Contains("SnapshotPath: ", report);
				});
			}
			finally
			{
				topic.Delete();
			}
		}

		/// <summary>
		/// Add To Presentation in a Snapshots pane whose host gave it no outline list adds the
		/// snapshot nowhere, and does not throw.
		/// </summary>
		[Fact]
		public void AddsASnapshotToNoOutlineWhenTheHostGaveNone()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "presenter-snapshot-" + Guid.NewGuid() + ".jpeg");
			using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(40, 30))
				picture.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
			try
			{
				using (Snapshots snapshots = new Snapshots())
				{
					snapshots.AddToCaseOutline(new Snapshot("Snapshot001", file));
					Assert.Null(snapshots.PlayerItems);
				}
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}
	}
}
