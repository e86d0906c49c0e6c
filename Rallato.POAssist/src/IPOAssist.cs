using Rallato.Persist.Core;

namespace Rallato.POAssist
{
    /// <summary>
    /// Combines clear and refresh with change notification both before and after the change.
    /// </summary>
    public interface IPOAssist : IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        /// <summary>
        /// The flag chooses whether clearing raises a change event.
        /// </summary>
        void Clear(bool FireClearEvent);
        void Refresh();
        /// <summary>
        /// Allows user to supply a refresh with a connection object so that
        /// you are able to refresh POAssist objects in a single connection or
        /// transaction. 
        /// </summary>
        void Refresh(Connection con);
    }

    public interface IPOAssistInfoChanging
    {
        event CancelablePOAssistEventHandler InfoChangingEvent;
        void OnInfoChanging(POAssistCancelEventArgs e);
    }

    public interface IPOAssistInfoChanged
    {
        event InfoChanged InfoChangedEvent;
        void OnInfoChanged(POAEventArgs e);
    }

    /// <summary>
    /// Lets a batch of changes be made without raising InfoChanged for each one; calls should be
    /// paired.
    /// </summary>
    internal interface IPOSuspendEnabled : IPOAssistInfoChanged
    {
        void SuspendEvents();
        void ResumeEvents();
    }
}
