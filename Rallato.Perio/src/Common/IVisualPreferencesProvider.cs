/*
 * Holds the current visual preferences and exposes an event whose handler receives only the
 * sender.
 */
namespace Rallato.Perio.Common;

public delegate void VisualPreferenceChangedEventHandler(object sender);

public interface IVisualPreferencesProvider
{
  IVisualPreferences VisualPreferences { get; set; }

  event VisualPreferenceChangedEventHandler VisualPreferenceChanged;
}
