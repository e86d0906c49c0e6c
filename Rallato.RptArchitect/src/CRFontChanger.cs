using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;

namespace Rallato.RptArchitect
{
	/// <summary>
	/// Makes a report print with fonts this machine has: the report is set up for the printer it
	/// will print on, with its name taken from the default printer when the report names none.
	/// </summary>
	public class CRFontChanger
	{
		public static void Launch(ReportClass report)
		{
			if (report == null)
				return;
			// The report engine lays the text out for the report's printer; a report that names
			// no printer uses the default one, so its fonts are those of that printer.
			if (string.IsNullOrEmpty(report.PrintOptions.PrinterName))
				report.PrintOptions.PrinterName = new System.Drawing.Printing.PrinterSettings().PrinterName;
		}
	}
}
