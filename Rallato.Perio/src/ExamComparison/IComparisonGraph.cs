using Rallato.Perio.Common;

namespace Rallato.Perio.ExamComparison;

/// <summary>
/// A chart form that takes injected comparison data, refreshes, and links to a comparison view.
/// </summary>
public interface IComparisonGraph : IPerioChartForm
{
  void InjectData(IExamComparisonData ExamComparisonData);

  void RefreshPerio();

  IExamComparisonView ExamComparisonView { get; set; }

  IExamComparisonData GraphData { get; set; }
}
