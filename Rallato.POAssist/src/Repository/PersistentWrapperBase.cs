/*
 * Base for entities that wrap a persistence record. The explicit GetPersistent hands back Record
 * for the repositories' ConvertBack.
 */
using Rallato.Persist;

namespace Rallato.POAssist.Repository
{
    public abstract class PersistentWrapperBase<TPersistent> : IPersistentWrapper<TPersistent>
        where TPersistent : Persistent
    {
        protected TPersistent Record { get; set; }

        TPersistent IPersistentWrapper<TPersistent>.GetPersistent()
        {
            return Record;
        }
    }
}
