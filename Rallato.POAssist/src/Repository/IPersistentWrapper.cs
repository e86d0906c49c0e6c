using Rallato.Persist;

namespace Rallato.POAssist.Repository
{
    /// <summary>
    /// Wrapper interface for POAssist classes which may be wrapping
    /// a Persistent object.  This interface would be used to support
    /// POAssist repositories should we want to loosely couple
    /// POAssist and Persist.
    /// </summary>
    /// <typeparam name="TPersistent">Persistent class being wrapped.</typeparam>
    public interface IPersistentWrapper<TPersistent> where TPersistent:Persistent
    {
        TPersistent GetPersistent();
    }
}
