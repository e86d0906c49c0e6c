using System;
using System.Collections.Generic;

namespace Rallato.Shared
{
    /// <summary>
    /// Where to pin the Oral hygiene and Caries Risk Assessment Glyph relative to the tooth
    /// </summary>
    public enum EOdontogramGlyphPosition
    {
        None,
        Left,
        Right,
        MidLeft,
        MidRight,
    }

    /// <summary>
    /// Source of log lines. NewMessage is raised per line and Messages holds the lines so far.
    /// </summary>
    public interface ILogSource
    {
        event EventHandler<NewLogMessageEventArgs> NewMessage;

        IEnumerable<string> Messages { get; }
    }

    public interface ISimpleLogger
    {
        void LogMessage(string message);
    }
    public delegate void OdontogramGlyphClickedHandler(OdontogramClickedEventArg e);//************Odontogram elements***********
}
