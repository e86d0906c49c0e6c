namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration for the rate of disease progression on a particular patient
/// </summary>
public enum EPerioGrade : byte
{
  /// <summary>
  /// Grade A – Slow Progression
  /// </summary>
  A = 1,


  /// <summary>
  /// Grade B – Moderate Progression
  /// </summary>
  B,

  /// <summary>
  /// Grade C – Rapid Progression
  /// </summary>
  C,

  /// <summary>
  /// No Grade given
  /// </summary>
  None = 0
}
