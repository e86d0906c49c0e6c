using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace Rallato.crPrint
{
	/// <summary>
	/// Runs Crystal reports: hands a report its data set in a preview window.
	/// </summary>
	public class CR_Runner
	{
		public static PrintPreviewDlg GetPrintPreviewDlg(DataSet dataSet, ReportClass report)
		{
			return new PrintPreviewDlg(dataSet, report);
		}
	}
}
