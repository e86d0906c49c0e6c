/*
 * Three report runners turn their data objects into ReportPage lists and hand them to
 * ReportPrinter, which draws each page under a shared header and prints it directly or through a
 * preview. The exam report takes picture pages from the graphic chart report, adds the selected
 * data charts and fills the text pages with pocket depths. The comparison report takes only its
 * report's pages, and the letters report builds a text page for each selected letter.
 * ReportGenerator finds the runners by their Name strings, compared exactly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Rallato.Common.Reports.Perio;
using Rallato.Perio.Common;
using Rallato.ReportEngine;

namespace RptPerioExamReports
{
	/// <summary>
	/// One printed page: a title, the practice and patient header, and either a picture (a chart
	/// drawn by the program) or lines of text.
	/// </summary>
	internal class ReportPage
	{
		public string Title;
		/// <summary>
		/// Null for a text page, in which case DrawPage draws only Lines.
		/// </summary>
		public Bitmap Graphic;
		public List<string> Lines = new List<string>();
	}

	/// <summary>
	/// Prints report pages, through a print preview when the report asks for one.
	/// </summary>
	internal static class ReportPrinter
	{
		public static void Print(string documentName, string header, List<ReportPage> pages, bool preview)
		{
			// With no pages nothing is printed and no preview opens.
			if (pages.Count == 0)
			{
				return;
			}
			// Index of the next page to draw, shared by the two handlers below.
			int next = 0;
			using (PrintDocument document = new PrintDocument())
			{
				document.DocumentName = documentName;
				// The index is reset at each print run: the preview renders the document, and
				// printing from the preview runs it again. Without the reset, the second run would
				// start past the last page.
				document.BeginPrint += delegate { next = 0; };
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					DrawPage(e.Graphics, e.MarginBounds, header, pages[next]);
					next++;
					// Keeps the print engine asking for pages until all are drawn: with three
					// pages, the third call sets this to false.
					e.HasMorePages = next < pages.Count;
				};
				if (preview)
				{
					using (PrintPreviewDialog dialog = new PrintPreviewDialog())
					{
						dialog.Document = document;
						dialog.ShowDialog();
					}
				}
				else
				{
					document.Print();
				}
			}
		}

		private static void DrawPage(Graphics g, Rectangle bounds, string header, ReportPage page)
		{
			using (Font titleFont = new Font("Arial", 14f, FontStyle.Bold))
			using (Font textFont = new Font("Courier New", 9f))
			{
				float y = bounds.Top;
				g.DrawString(page.Title ?? string.Empty, titleFont, Brushes.Black, bounds.Left, y);
				y += titleFont.GetHeight(g) + 4;
				g.DrawString(header, textFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, bounds.Height));
				// Skips one line per header line plus a blank line, so a three-line header moves y
				// down four text lines.
				y += textFont.GetHeight(g) * (header.Split('\n').Length + 1);
				if (page.Graphic != null)
				{
					// Fits the picture into the margin width and the height left below the header
					// without distorting it. For example, a 1300 by 800 bitmap in a space 650 wide
					// and 500 high scales by min(0.5, 0.625) = 0.5, to 650 by 400.
					float scale = Math.Min(bounds.Width / (float)page.Graphic.Width, (bounds.Bottom - y) / page.Graphic.Height);
					g.DrawImage(page.Graphic, bounds.Left, y, page.Graphic.Width * scale, page.Graphic.Height * scale);
				}
				foreach (string line in page.Lines)
				{
					g.DrawString(line, textFont, Brushes.Black, bounds.Left, y);
					y += textFont.GetHeight(g);
				}
			}
		}

		/// <summary>
		/// Builds three lines: the practice, the patient, then the provider and dates. The chart
		/// number and birth date are left out when the data asks to hide them.
		/// </summary>
		public static string Header(IAllPerioExamReports data, string examDate)
		{
			string patient = data.PatientName_FML;
			if (!data.HideChartNumber) patient += "   Chart " + data.PatientChartNum;
			if (!data.HideBirthday) patient += "   Born " + data.PatientBirthdate;
			return data.PracticeName + "   " + data.PracticePhone + "\n" + patient + "\n"
				+ "Provider " + data.ProviderFullName + "   Exam " + examDate + "   Printed " + data.ReportDate;
		}

		public static void AddPages(List<ReportPage> pages, IReport report)
		{
			// A missing report adds no pages; otherwise each details entry becomes one page, with
			// the title and picture the report gives.
			if (report == null)
			{
				return;
			}
			for (int i = 0; i < report.Count; i++)
			{
				IReportDetails details = report.GetReportDetails(i);
				pages.Add(new ReportPage { Title = details.Title, Graphic = details.Graphic });
			}
		}
	}

	/// <summary>
	/// The perio exam report: the graphic and data chart pages chosen in the print dialog; a data
	/// chart page with no picture lists the exam's pocket depths per tooth.
	/// </summary>
	public class PerioExamReports : IReportRunner
	{
		/// <summary>
		/// Keys are the selection names checked against the exam data, and values are the page
		/// titles; the title "Exam Information" is what later keeps that page free of pocket
		/// depths.
		/// </summary>
		private static readonly Dictionary<string, string> DataCharts = new Dictionary<string, string>
		{
			{ "DataChartReport", "Data Chart" }, { "PocketDepthsOnlyReport", "Pocket Depths Only" }, { "ExamInformationReport", "Exam Information" }
		};

		public string Name
		{
			get { return "PerioExamReports"; }
		}

		public void Run(string options, object data)
		{
			IPerioExams exams = (IPerioExams)data;
			List<ReportPage> pages = new List<ReportPage>();
			// Graphic chart pages come first, ahead of any data chart.
			ReportPrinter.AddPages(pages, exams.GraphicChartReport);
			// A data report hands out no details (Report.GetReportDetails), so its pages are the
			// data charts the exam data says were chosen.
			foreach (KeyValuePair<string, string> chart in DataCharts)
			{
				if (exams.IsReportSelected(chart.Key))
				{
					pages.Add(new ReportPage { Title = chart.Value });
				}
			}
			foreach (ReportPage page in pages)
			{
				// Every page without a picture gets the pocket depth list, except Exam
				// Information, and only when an exam is loaded.
				if (page.Graphic == null && page.Title != "Exam Information" && exams.Exam != null)
				{
					AddPocketDepths(page.Lines, exams.Exam);
				}
			}
			ReportPrinter.Print("Perio Exam", ReportPrinter.Header(exams, exams.ExamDate), pages, exams.PreviewReport);
		}

		private static void AddPocketDepths(List<string> lines, IPerioExam exam)
		{
			// Writes a heading for each side, then 32 lines, one per tooth position. For example,
			// position 7 with depths 3, blank and 12 reads " 7:  3  - 12".
			foreach (ToothSide side in new[] { ToothSide.Facial, ToothSide.Lingual })
			{
				lines.Add(side == ToothSide.Facial ? "Facial pocket depths" : "Lingual pocket depths");
				for (int position = 1; position <= 32; position++)
				{
					IPerioTooth tooth = exam[position];
					string text = position.ToString().PadLeft(2) + ":";
					foreach (Laterality laterality in new[] { Laterality.Left, Laterality.Center, Laterality.Right })
					{
						ISite site = tooth.GetSite(side, laterality);
						text += site.PocketDepthBlank ? "  -" : site.PocketDepth.ToString().PadLeft(3);
					}
					lines.Add(text);
				}
			}
		}
	}

	/// <summary>
	/// The exam comparison report: its chart and data pages.
	/// </summary>
	public class ExamComparisonReports : IReportRunner
	{
		public string Name
		{
			get { return "ExamComparison"; }
		}

		public void Run(string options, object data)
		{
			IPrintExamComparisonData comparison = (IPrintExamComparisonData)data;
			List<ReportPage> pages = new List<ReportPage>();
			ReportPrinter.AddPages(pages, comparison.ExamComparisonReport);
			ReportPrinter.Print("Perio Exam Comparison", ReportPrinter.Header(comparison, comparison.ExamDate), pages, comparison.PreviewReport);
		}
	}

	/// <summary>
	/// The perio letters: one page per letter chosen, with the diagnosis and examination findings.
	/// </summary>
	public class PerioLetterReports : IReportRunner
	{
		private static readonly string[] LetterNames = { "Insurance Consultant", "Patient File", "Patient Initial", "Patient Progress",
			"Patient Completion", "Referring Dentist Initial", "Referring Dentist Progress", "Referring Dentist Completion" };

		public string Name
		{
			get { return "PerioLetters"; }
		}

		public void Run(string options, object data)
		{
			IPerioLetters letters = (IPerioLetters)data;
			List<ReportPage> pages = new List<ReportPage>();
			// Letters print in the order of LetterNames, and each is checked against the selection
			// by that same name.
			foreach (string letter in LetterNames)
			{
				if (!letters.IsReportSelected(letter))
				{
					continue;
				}
				ReportPage page = new ReportPage { Title = letter };
				page.Lines.Add("Patient: " + letters.LetterPatientName + "   Visit: " + letters.LetterVisitDate);
				page.Lines.Add("Provider: " + letters.LetterProviderName);
				page.Lines.Add(string.Empty);
				page.Lines.Add("Diagnosis: " + letters.Diagnosis + " " + letters.DiagnosticCode);
				page.Lines.Add("Perio status: " + letters.PerioStatus + "   Patient status: " + letters.PatientStatus);
				page.Lines.Add("Gingiva: color " + letters.GingivaColor + ", texture " + letters.GingivaTexture + ", margins " + letters.GingivaMargins);
				page.Lines.Add("X-rays: bone loss " + letters.XrayBoneLoss + ", bone defects " + letters.XrayBoneDefects);
				page.Lines.Add("Oral hygiene: plaque " + letters.OralHygienePlaque + ", calculus " + letters.OralHygieneCalculus + ", stain " + letters.OralHygieneStain);
				pages.Add(page);
			}
			// The letters use the patient condition text as their shared header instead of the
			// practice and patient header; a null condition is drawn as empty text.
			ReportPrinter.Print("Perio Letters", letters.PatientCondition ?? string.Empty, pages, letters.PreviewReport);
		}
	}
}
