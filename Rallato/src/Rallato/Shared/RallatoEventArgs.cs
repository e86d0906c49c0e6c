using System;

namespace Rallato.Shared
{
    /// <summary>
    /// One new line of an ILogSource.
    /// </summary>
    public class NewLogMessageEventArgs : EventArgs
    {
        public NewLogMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// A click on an odontogram glyph: where the glyph is pinned relative to the tooth.
    /// </summary>
    public class OdontogramClickedEventArg : EventArgs
    {
        public OdontogramClickedEventArg(EOdontogramGlyphPosition position)
        {
            Position = position;
        }

        public EOdontogramGlyphPosition Position { get; private set; }
    }
}
