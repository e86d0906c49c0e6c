using Rallato.Common.Reports.Perio;
using Rallato.Perio.Common;
using Rallato.ReportEngine;

namespace Rallato.Perio.Facades
{
	/// <summary>
	/// What the perio reports read besides the exam itself (provider, patient, preferences, print
	/// options, numbering, graphic chart data), and the calls that run the reports. A report
	/// given no data prints nothing.
	/// </summary>
	public class PrintFacade : IPrintFacade
	{
		public IGraphicalPerioData GraphicalPerioData { get; set; }
		public IVisualDisplayOptions VisualDisplayOption { get; set; }
		public IPreferences Preferences { get; set; }
		public IDentalProvider DentalProvider { get; set; }
		public IPatient Patient { get; set; }
		public IPrintOptionsData PrintOptionData { get; set; }
		public UIToothNumberingSystem NumberingSystem { get; set; }

		public void PrintPerioExam(IPrintPerioExamData data)
		{
			if (data == null)
			{
				return;
			}
			data.InjectPrintFacade(this);
			new ReportGenerator().RunReport("PerioExamReports", string.Empty, data);
		}

		public void PrintExamComparisons(IPrintExamComparisonData data)
		{
			if (data == null)
			{
				return;
			}
			data.InjectPrintFacade(this);
			new ReportGenerator().RunReport("ExamComparison", string.Empty, data);
		}

		public void PrintGraphicalChart(IPrintGraphicalChartData data)
		{
			if (data == null)
			{
				return;
			}
			data.InjectPrintFacade(this);
			new ReportGenerator().RunReport("PerioExamReports", string.Empty, data);
		}
	}
}
