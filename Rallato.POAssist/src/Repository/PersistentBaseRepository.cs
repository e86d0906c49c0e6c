/*
 * Base repository that maps a persistence-layer record type TPersistent to an entity type TEntity.
 * Convert turns loaded records into entities, and ConvertBack unwraps an entity, which must
 * implement IPersistentWrapper, back into its record for Insert, Update and Delete. Each load
 * builds a dynamic select statement from the base class. When that statement is empty, the
 * persistence layer's own loaders are used instead. Loaded entities then get their joined entities
 * and are cached. Single-entity operations catch exceptions, store them in LastException and
 * return false or null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

using Rallato.Common.Helpers;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Repository
{
    public abstract class PersistentBaseRepository<TEntity, TPersistent> : DBRepositoryBase<TEntity>
        where TEntity : class
        where TPersistent : Persistent, new()
    {
        /// <summary>
        /// A null result drops the record from LoadAll and Load, which filter out nulls.
        /// </summary>
        protected abstract TEntity Convert(TPersistent persistentObject);

        /// <summary>
        /// Registers each static method on TPersistent that carries AdHocFilterBuilderAttribute as
        /// a named filter builder, keyed by the attribute's FilterKey.
        /// </summary>
        protected PersistentBaseRepository(IConnection connection)
            : base(connection)
        {
            Type type = typeof(TPersistent);
            var filterBuilders = GetFilterBuildersForType(type);

            filterBuilders.ForEach(fb =>
            {
                FilterBuilders.Add(fb.Key, fb.Value);
            });
        }

        /// <summary>
        /// Set when LoadByID, Add, Delete or Update fails, and cleared when any of them starts.
        /// LoadAll and Load leave it alone and let exceptions propagate.
        /// </summary>
        public Exception LastException
        {
            get;
            private set;
        }

        public override TEntity LoadByID(int id)
        {
            return LoadByID(new object[] { id });
        }

        /// <summary>
        /// The cache is checked first. A cache miss loads either through the built-in keyed load or
        /// through an ad-hoc query on the key columns, and the first row found is used.
        /// </summary>
        public override TEntity LoadByID(params object[] compositeKey)
        {
            try
            {
                ClearLastException();

                var cachedEntity = GetCachedEntity(compositeKey);
                if (cachedEntity != null)
                {
                    return cachedEntity;
                }

                string statement = BuildDynamicSelectStatement(typeof(TPersistent));
                // if the statement is null or empty use the buid in load function for entities that were not extracted with an adHoc anottation
                if (string.IsNullOrWhiteSpace(statement))
                {
                    var persistable = new TPersistent();
                    persistable.Load<TPersistent>(compositeKey, Connection);
                    cachedEntity = Convert(persistable);
                }
                else
                {
                    // expand the select statement with the where clause
                    statement = BuildDynamicLoadByIdStatement(statement);
                    cachedEntity = LoadAdHoc(statement, BuildKeyStatement(typeof(TPersistent)), compositeKey).FirstOrDefault();
                }

                LoadJoinedEntities(cachedEntity, false);
                AddToCache(cachedEntity);

                return cachedEntity;
            }
            catch (Exception ex)
            {
                // A failed load returns null and keeps the exception, so callers must check
                // LastException to tell a failure from a missing row.
                LastException = ex;
                return null;
            }
        }

        public override bool Add(TEntity entity)
        {
            try
            {
                ClearLastException();

                // ConvertBack throws InvalidOperationException for an entity that is not a
                // wrapper. The catch turns that into false, with the exception kept in
                // LastException.
                var persistentObject = ConvertBack(entity);
                return persistentObject.Insert(Connection);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
        }

        public override bool Delete(TEntity entity)
        {
            try
            {
                ClearLastException();

                var persistentObject = ConvertBack(entity);
                return persistentObject.Delete(Connection);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
        }

        public override bool Update(TEntity entity)
        {
            try
            {
                ClearLastException();

                var persistentObject = ConvertBack(entity);
                return persistentObject.Update(Connection);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
        }

        public override IEnumerable<TEntity> LoadAll()
        {
            // When everything was loaded before and caching is on, this returns a copy of the
            // cached entities without touching the database.
            if (IsAllLoaded && UseCache)
            {
                return CachedEntities.ToList();
            }

            // A full reload starts from an empty cache, so entities deleted since the last load
            // are not returned.
            ClearCache();

            string statement = BuildDynamicSelectStatement(typeof(TPersistent));
            // if the statement is null or empty use the buid in load function for entities that were not extracted with an adHoc anottation
            var result = (string.IsNullOrWhiteSpace(statement)
                            ? Connection.GetEntities<TPersistent>()
                            : Connection.ExecuteSQLQuerySelect<TPersistent>(statement))
                        .Select(Convert)
                        .Where(p => null != p)
                        .ToList();
            result.ForEach(e =>
            {
                LoadJoinedEntities(e, false);
                AddToCache(e);
            });

            // Marks the cache as complete, so the next LoadAll with caching on is served from
            // memory.
            IsAllLoaded = true;
            return result;
        }

        public override IEnumerable<TEntity> Load(string filterName, params object[] filterParams)
        {
            // Filtered loads add to the cache but do not clear it and do not set IsAllLoaded.
            string statement = BuildDynamicSelectStatement(typeof(TPersistent));
            // if the statement is null or empty use the buid in load function for entities that were not extracted with an adHoc anottation
            IEnumerable<TEntity> result = string.IsNullOrWhiteSpace(statement)
                                ? Connection.GetEntities<TPersistent>(filterName, filterParams)
                                            .Select(Convert)
                                            .Where(p => null != p)
                                            .ToList()
                                : LoadAdHoc(statement, GetFilterClause(typeof(TPersistent), filterName), filterParams)
                                            .Where(p => null != p)
                                            .ToList();

            // Both branches yield a materialized list, so the caller enumerates the same entities
            // that are cached here.
            result.ForEach(e =>
            {
                LoadJoinedEntities(e, false);
                AddToCache(e);
            });

            return result;
        }

        public override IEnumerable<TEntity> LoadAdHoc(string filterString, Object[] filterParams)
        {
            // Uses the dynamic select statement if there is one, else the generated base select
            // for TPersistent.
            return LoadAdHoc(BuildSelectStatement(), filterString, filterParams);
        }

        protected IEnumerable<TEntity> LoadAdHoc(string selectStatement, string filterString, Object[] filterParams)
        {
            // The filter is joined with AND when ContainsConstantColumn is true for TPersistent,
            // and with WHERE otherwise. Convert is applied lazily, and null entities are not
            // filtered out here.
            string statement = selectStatement + $" {(ContainsConstantColumn(typeof(TPersistent)) ? "AND" : "WHERE")} " + filterString;

            return Connection.ExecuteSQLQuerySelect<TPersistent>(statement, BuildSQLParameters(filterParams))
                        .Select(Convert);
        }

        public virtual DateTime GetServerDateTime()
        {
            return Connection.GetServerTime();
        }

        /// <summary>
        /// Asks the connection to refresh the record's staleness flag, then reports it. Non-wrapper
        /// entities throw from ConvertBack.
        /// </summary>
        public override bool CheckIsDataStale(TEntity entity)
        {
            var persistable = ConvertBack(entity);
            Connection.UpdateStalenessFlag(persistable);

            return persistable.DataIsStale;
        }

        protected virtual TPersistent ConvertBack(TEntity entity)
        {
            var persistentWrapper = entity as IPersistentWrapper<TPersistent>;

            if (null != persistentWrapper)
            {
                return persistentWrapper.GetPersistent();
            }

            throw new InvalidOperationException("Cannot convert the entity to a persistent object.");
        }

        protected override string GetTableName()
        {
            // The table name comes only from TableMappingAttribute on TPersistent. A type without
            // it throws.
            if (System.Attribute.GetCustomAttribute(typeof(TPersistent), typeof(TableMappingAttribute)) is TableMappingAttribute table)
            {
                return table.Name;
            }

            throw new InvalidOperationException("Cannot retrieve a table name.");
        }

        protected override string BuildSelectStatement()
        {
            string selectStatement = BuildDynamicSelectStatement(typeof(TPersistent));

            if (!string.IsNullOrWhiteSpace(selectStatement))
            {
                return selectStatement;
            }

            // Falls back to a new connection from Manager when the injected connection is not the
            // concrete Rallato.Persist.Core.Connection.
            var conn = Connection as Rallato.Persist.Core.Connection ?? Manager.GetNewConnection();
            return conn.GenerateBaseSelectStatementStringForAdhocQuery<TPersistent>();
        }

        private void ClearLastException()
        {
            LastException = null;
        }
    }
}
