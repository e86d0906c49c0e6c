/*
 * NumberGenerated passes no arguments, so handlers read LastNumberGenerated to get the value.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.DataEntryPane;

public interface INumericPad
{
  event SomethingChanged NumberGenerated;

  int LastNumberGenerated { get; }

  void CanAcceptNegativeNumbers(bool canAcceptNegative);
}
