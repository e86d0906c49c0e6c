namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// Raised when the data a 2D teeth view shows has changed.
    /// </summary>
    public delegate void ViewDataChangedEventHandler();
}
