using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// Colors for drawing the grid: start and end colors for the background and the data background,
/// plus the text colors. There are separate colors for plain data, old-exam data, red flags and red
/// flags on old exams. InjectVisualPreferences supplies the data-entry preferences.
/// </summary>
public interface IPerioGridColors
{
  Color BackgroundStartColor { get; }

  Color BackgroundEndColor { get; }

  Color DataBackgroundStartColor { get; }

  Color DataBackgroundEndColor { get; }

  Color ToothNumbersColor { get; }

  Color DataLabelColor { get; }

  Color DataColor { get; }
  Color DataFromOldExamColor { get; }

  Color RedFlagColor { get; }
  Color RedFlagForOldExamColor { get; }

  Color SelectedDataColor { get; }

  Color SelectedFocusColor { get; }

  void InjectVisualPreferences(IDataEntryPreferences prefs);

}
