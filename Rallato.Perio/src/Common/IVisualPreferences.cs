/*
 * Extends ITheme with the preferences the charts draw from. It holds the preference objects for
 * data entry, the graphical chart and exam comparison, and colors looked up by ColorPreference. It
 * also covers which paint types are shown, the red-flag limits for probing depth and clinical
 * attachment level, and tooth-number text.
 */
using System.Drawing;

using Rallato.Common.Interfaces.Settings;
using Rallato.Perio.DataEntryPane;

#pragma warning disable CA1416

namespace Rallato.Perio.Common;

public interface IVisualPreferences : ITheme
{
  IDataEntryPreferences DataEntryPrefs { get; set; }

  IGraphicalChartPreferences GraphicalChartPrefs { get; set; }

  IExamComparisonPreferences ExamComparisonPrefs { get; set; }

  Color GetColor(ColorPreference whichColor);

  void SetColor(ColorPreference whichColor
    , Color color);

  bool GetShowPaintType(
    PaintType whichPaintType);

  void SetShowPaintType(PaintType whichPaintType, bool showIt);

  /// <summary>
  /// PaintType values are distinct single bits, so each paint type can take one bit of an int.
  /// </summary>
  int PaintTypes { get; set; }

  bool GradientOnBackground { get; set; }

  bool ShowGingivaLines { get; set; }

  bool ShowLeftRightLegend { get; set; }

  EToothSets ToothStyle { get; set; }

  bool TeethPointSameDirection { get; set; }

  /// <summary>
  /// Each red-flag limit is paired with a Has flag, so whether a limit applies is kept apart from
  /// its value.
  /// </summary>
  bool HasProbingDepthRedFlagLimit { get; set; }

  int ProbingDepthRedFlagLimit { get; set; }

  bool ShowEntireMeasurementInRedFlagColor { get; set; }

  bool HasClinicalAttachmentLevelRedFlagLimit { get; set; }

  int ClinicalAttachmentLevelRedFlagLimit { get; set; }

  /// <summary>
  /// The new modifier hides an inherited AppSettings, so which member a caller reaches depends on
  /// the static type of its reference.
  /// </summary>
  new IAppSettings AppSettings { get; set; }

  void Commit();

  void BeginUpdate();

  void EndUpdate();

  /// <summary>
  /// Takes the internal tooth number and a numbering system, US or International, and returns the
  /// tooth number as a string.
  /// </summary>
  string GetToothNum(int internalToothNum, UIToothNumberingSystem numberingSystem);
}
