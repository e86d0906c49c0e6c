namespace Rallato.Perio.GUISettings
{
    /// <summary>
    /// Raised when a display setting changes; the flags name the settings that changed.
    /// </summary>
    public delegate void PerioAppearanceEventHandler(PerioAppearanceEventArgs e);
}
