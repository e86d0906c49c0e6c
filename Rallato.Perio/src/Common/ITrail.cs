/*
 * Defines a cursor path through the chart. The trail is a list of CursorPosition values with an
 * indexer, IndexOf and Length. Each movement method takes a position and returns another one. The
 * chosen script, the injected skip object and the injected preferences provider are what shape the
 * path.
 */
namespace Rallato.Perio.Common;

#region Public Interface ITrail

public interface ITrail
{
  #region Methods

  #region Public Methods

  CursorPosition ComputeFirstPosition();

  int IndexOf(CursorPosition position);

  CursorPosition GetCursorPositionFromCursorPositions(int indexOfCursor);

  /// <summary>
  /// The indexer, Length and IndexOf map between a position and its index in the trail, so callers
  /// can walk it in either direction.
  /// </summary>
  CursorPosition this[int index] { get; }

  void ChooseScript(ScriptName scriptName);

  int Length { get; }

  void InjectPreferencesProvider(IPathScriptPreferences prefs);

  // basic movement
  CursorPosition Right(CursorPosition current);

  CursorPosition Left(CursorPosition current);

  CursorPosition Up(CursorPosition current);

  CursorPosition Down(CursorPosition current);

  CursorPosition Next(CursorPosition position);

  CursorPosition Prev(CursorPosition position);

  // other
  CursorPosition ToggleArch(CursorPosition position);

  void InjectSkip(ISkip skip);

  CursorPosition ToggleSide(CursorPosition position);

  CursorPosition PreviousTooth(CursorPosition position);

  CursorPosition NextTooth(CursorPosition position);

  CursorPosition LeftTooth(CursorPosition position);

  CursorPosition RightTooth(CursorPosition position);

  /// <summary>
  /// Unlike the other movement methods, this one also takes a tooth value, as a byte, beside the
  /// current position.
  /// </summary>
  CursorPosition ComputeFirstPositionForTooth(byte value
    , CursorPosition currentPosition);
  #endregion

  #endregion

  #region Properties

  #region Public Properties
  CursorPosition ResumeCursorPosition { get; set; }

  bool IsCursorOnScript(CursorPosition cursorPosition);

  RecalculationType Calculation { get; set; }

  void RefreshCursorPositionList();
  #endregion

  #endregion
}
#endregion
