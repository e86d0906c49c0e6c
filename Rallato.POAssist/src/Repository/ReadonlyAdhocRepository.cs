/*
 * Abstract base for repositories that only read through ad-hoc queries. Add, both Delete
 * overloads, both Update overloads, the named-filter Load and both LoadByID overloads inherited
 * from PersistentBaseRepository are overridden to throw NotSupportedException, so any caller of
 * these members gets an exception instead of a database operation.
 */
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;

namespace Rallato.POAssist.Repository
{
    public abstract class ReadonlyAdhocRepository<TEntity,TPersistent>: PersistentBaseRepository<TEntity, TPersistent>
        where TEntity : class
        where TPersistent : Persistent, new()
    {
        public ReadonlyAdhocRepository(IConnection connection) : base(connection)
        {
        }

        public override bool Add(TEntity entity)
        {
            throw new NotSupportedException();
        }

        public override bool Delete(TEntity entity)
        {
            throw new NotSupportedException();
        }

        public override bool Delete(string filterName, params object[] filterParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Named filters are refused as well, so reads cannot go through a filter name.
        /// </summary>
        public override IEnumerable<TEntity> Load(string filterName, params object[] filterParams)
        {
            throw new NotSupportedException();
        }

        public override TEntity LoadByID(int id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both LoadByID overloads throw, so neither a single id nor a composite key can be looked
        /// up.
        /// </summary>
        public override TEntity LoadByID(params object[] compositeKey)
        {
            throw new NotSupportedException();
        }

        public override bool Update(TEntity entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The filtered bulk update is refused just like the per-entity update.
        /// </summary>
        public override bool Update(string setClause, string filterName, params object[] @params)
        {
            throw new NotSupportedException();
        }
    }
}
