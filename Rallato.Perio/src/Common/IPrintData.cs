using Rallato.Common.Reports.Perio;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// The data a printed perio exam report takes (perioExamData).
	/// </summary>
	public interface IPrintPerioExamData : IPerioExams
	{
	}

	/// <summary>
	/// The data a printed graphic chart takes; the graphic chart prints through the perio exam
	/// report (perioExamData).
	/// </summary>
	public interface IPrintGraphicalChartData : IPerioExams
	{
	}

	/// <summary>
	/// The details of the printed exam that the print options decide on; the options themselves
	/// are in IPrintPerioOptionsDetails.
	/// </summary>
	public interface IPrintPerioExamDataDetails
	{
	}
}
