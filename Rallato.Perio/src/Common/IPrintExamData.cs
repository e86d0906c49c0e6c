using System.Collections;
using Rallato.Common.Perio.Printing;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Runs the print dialog flow: gathers chart and report choices, prints, and raises patient
	/// alerts.
	/// </summary>
	public interface IPrintExamData
	{
		ArrayList GetChartsList();

		void Print();
		// Time to put out an alert
		void ShowPatientAlerts();

		// record this report as the last one that was printed this session
		string GetLastReport();

		ReportOptionList GetReportList();
		IReportsToPrint GetReportsToPrint();
		ILetterMerge GetLetterMerges();

}
}
