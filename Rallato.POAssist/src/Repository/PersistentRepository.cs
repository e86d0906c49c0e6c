/*
 * Repository for persistent records that turns each TPersistent into a TEntity with a conversion
 * delegate given at construction, so the base repository can be used without writing a subclass.
 */
namespace Rallato.POAssist.Repository
{
    using System;
    using Rallato.Persist;
    using Rallato.Persist.Common;

    public class PersistentRepository<TEntity, TPersistent>:PersistentBaseRepository<TEntity, TPersistent>
        where TEntity : class
        where TPersistent : Persistent, new()
    {
        private readonly Func<TPersistent, TEntity> _convert;

        public PersistentRepository(IConnection connection, Func<TPersistent, TEntity> convert):base(connection)
        {
            _convert = convert;
        }

        protected override TEntity Convert(TPersistent persistentObject)
        {
            return _convert.Invoke(persistentObject);
        }
    }
}
