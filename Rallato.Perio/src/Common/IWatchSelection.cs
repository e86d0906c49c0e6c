/*
 * Exposes a read-only selected index and an event that carries an object.
 */
namespace Rallato.Perio.Common;

public interface IWatchSelection
{
  event SomethingHappened SomethingWasSelected;

  int SelectedIndex { get; }
}
