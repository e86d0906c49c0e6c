using System;

using Rallato.Perio.Common;

namespace Rallato.Perio.ExamComparison;

/// <summary>
/// The exam comparison view takes injected comparison data and visual preferences, and returns its
/// window handle as an IntPtr. It offers closing, exam selection, options, saving defaults and
/// printing. The bool Do methods cover mucogingival, bleeding, suppuration, mobility and furcation.
/// </summary>
public interface IExamComparisonView
{
  void InjectExamComparisonData(IExamComparisonData examComparisonData);

  void InjectVisualPreferences(IVisualPreferencesProvider data);

  IntPtr getViewHandle();

  void DoClose();

  void BtnSelectExams();

  bool BtnShowOptions(object sender, EventArgs e);

  bool GetDisplayOptions();

  bool VoiceOptions();

  bool DoMucogingival();

  bool DoBleeding();

  bool DoSuppuration();

  bool DoMobility();

  bool DoFurcation();

  DateTime GetDate(int index);

  void DoSaveAsDefault();

  void DoPrint();

  /// <summary>
  /// The data and preferences can be reached both through these properties and through the Inject
  /// methods.
  /// </summary>
  IExamComparisonData ExamComparisonData { get; set; }

  IVisualPreferencesProvider VisualPreferenceData { get; set; }

  /// <summary>
  /// The drop-list methods act on a list picked by ActiveCtrlKey; DoDropListMove takes an int
  /// movement and returns a bool.
  /// </summary>
  void DoDropListDropDown(ActiveCtrlKey key);

  void DoDropListCloseUp();

  bool DoDropListMove(int movement);

  void DoDropListTop();

  void DoDropListBottom();
}
