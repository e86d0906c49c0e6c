/*
 * Exposes a report as Count indexed details, plus display options and a report type.
 */
namespace Rallato.Perio.Common
{
	public interface IReport
	{
		IReportDetails GetReportDetails(int idx);
		int Count {get;}
		IVisualDisplayOptions DisplayOptions {get;}
		PerioReportType ReportType{ get;}
	}
}
