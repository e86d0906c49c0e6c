namespace Rallato.Perio.GraphicalPerio
{
    /// <summary>
    /// Raised when the graphic chart changes its view (zoom or quadrant).
    /// </summary>
    public delegate void GUIViewChangedEventHandler();
}
