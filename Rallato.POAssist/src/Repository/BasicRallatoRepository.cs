/*
 * Repository for TEntity over a RALLATO database that uses a DAO for standard loads and for all
 * writes, and hand-built SQL when the entity type yields a dynamic select statement. LoadByID,
 * Load and LoadAll each choose between the DAO and ad-hoc SQL by checking
 * BuildDynamicSelectStatement, then load joined entities and add the results to the cache.
 * LoadByID looks in the cache first, and LoadAll clears the cache and marks it complete so later
 * calls can be answered from it while caching is on. Add, Delete and Update go straight to the DAO
 * without touching the cache.
 */
namespace Rallato.POAssist.Repository
{
using System.Collections.Generic;
using System.Linq;
using Rallato.Common.Helpers;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

    /// <summary>A basic repository for persisting entities in a RALLATO database.</summary>
    public class BasicRallatoRepository<TEntity> : DBRepositoryBase<TEntity>
        where TEntity : class, IPersistData, new()
    {
        public BasicRallatoRepository(IConnection connection)
            : base(connection)
        {
            // The DAO shares the repository's connection; the property is virtual and settable, so
            // a derived class may replace it.
            Dao = new BasicRallatoDao(connection);
        }

        /// <summary>Gets the DAO object to use.</summary>
        protected virtual BasicRallatoDao Dao { get; set; }

        public override TEntity LoadByID(int id)
        {
            // A single integer id is treated as a one-part composite key.
            return LoadByID(new object[] { id });
        }

        public override TEntity LoadByID(params object[] compositeKey)
        {
            // A cache hit returns at once, without reloading joined entities.
            TEntity entity = GetCachedEntity(compositeKey);

            if(entity != null)
            {
                return entity;
            }

            string dynamicSelect = BuildDynamicSelectStatement(typeof(TEntity));
            // An empty dynamic select means the type has none, so the DAO's own load by key is
            // used.
            if(string.IsNullOrWhiteSpace(dynamicSelect))
            {
                // Regular Load
                Dao.Load<TEntity>(compositeKey, ref entity);
            }
            else
            {
                // Dynamic Load
                dynamicSelect = BuildDynamicLoadByIdStatement(dynamicSelect);

                // The type's key clause serves as the filter, and only the first matching row is
                // kept.
                entity = LoadAdHoc(dynamicSelect, BuildKeyStatement(typeof(TEntity)), compositeKey).FirstOrDefault();
            }

            if(entity != null)
            {
                // Joins are loaded before caching, so cached entries already carry their joined
                // entities.
                LoadJoinedEntities(entity, false);
                AddToCache(entity);
            }

            return entity;
        }

        public override IEnumerable<TEntity> Load(string filterName, params object[] filterParams)
        {
            string dynamicSelect = BuildDynamicSelectStatement(typeof(TEntity));

            // The named filter is run by the DAO, or, when a dynamic select exists, as the SQL
            // clause mapped to that filter name.
            IEnumerable<TEntity> result = string.IsNullOrWhiteSpace(dynamicSelect)
                ? Dao.LoadByFilter<TEntity>(filterName, filterParams)
                : LoadAdHoc(dynamicSelect, GetFilterClause(typeof(TEntity), filterName), filterParams);

            foreach(TEntity entity in result)
            {
                LoadJoinedEntities(entity, false);
            }

            // Each loaded entity is cached after its joins have been loaded.
            result.ForEach(AddToCache);

            return result;
        }

        public override IEnumerable<TEntity> LoadAdHoc(string filterString, object[] filterParams)
        {
            // Uses the dynamic select when the type has one, otherwise a generated base select.
            return LoadAdHoc(BuildSelectStatement(), filterString, filterParams);
        }

        /// <summary>
        /// Loads entities using an ad-hoc filter 
        /// </summary>
        /// <param name="selectStatement">SQL select statement</param>
        /// <param name="filterString">Filter string to be used in the ad hoc query </param>
        /// <param name="filterParams">Filter parameters</param>
        /// <returns>Loaded entities</returns>
        protected IEnumerable<TEntity> LoadAdHoc(string selectStatement, string filterString, object[] filterParams)
        {
            // Check if where clause exist in the statement
            string finalQuery = $"{selectStatement} {(ContainsConstantColumn(typeof(TEntity)) ? "AND" : "WHERE")} {filterString}";

            // When ContainsConstantColumn is true the select is expected to already hold a WHERE
            // clause, so the filter is added with AND; otherwise WHERE starts it, and filterParams
            // become SQL parameters.
            return Connection.ExecuteSQLQuerySelect<TEntity>(finalQuery, BuildSQLParameters(filterParams));
        }

        public override bool Add(TEntity entity)
        {
            return Dao.Insert<TEntity>(entity);
        }

        public override bool Delete(TEntity entity)
        {
            return Dao.Delete<TEntity>(entity);
        }

        public override IEnumerable<TEntity> LoadAll()
        {
            // The cache is used for a full list only after a completed LoadAll and while caching
            // is enabled.
            if(IsAllLoaded && UseCache)
            {
                // All entities are already loaded from database. Get it from cache 
                return CachedEntities.ToList();
            }

            // Cleared first so entities gone from the database since the last load do not linger
            // in the cache.
            ClearCache();

            string dynamicSelect = BuildDynamicSelectStatement(typeof(TEntity));
            List<TEntity> result = string.IsNullOrWhiteSpace(dynamicSelect)
                ? Dao.LoadAll<TEntity>()
                : Connection.ExecuteSQLQuerySelect<TEntity>(dynamicSelect);

            foreach(TEntity entity in result)
            {
                LoadJoinedEntities(entity, false);
            }

            result.ForEach(AddToCache);
            // Marks the cache as holding every entity, so the next LoadAll can be served from it.
            IsAllLoaded = true;

            return result;
        }

        public override bool Update(TEntity entity)
        {
            return Dao.Update<TEntity>(entity);
        }

        public override bool CheckIsDataStale(TEntity entity)
        {
            // Refreshes the staleness flag
            Connection.UpdateStalenessFlag(entity);

            // The connection refreshes DataIsStale on the entity itself; the flag is read
            // afterwards.
            return entity.DataIsStale;
        }

        /// <summary>Gets the name of the corresponding table of the current mapping type.</summary>
        protected override string GetTableName()
        {
            if(System.Attribute.GetCustomAttribute(typeof(TEntity), typeof(TableMappingAttribute)) is TableMappingAttribute tableAttribute)
            {
                return tableAttribute.Name;
            }

            // An entity type without a TableMappingAttribute has no table name and fails here.
            throw new System.InvalidOperationException("Cannot retrieve a table name.");
        }

        protected override string BuildSelectStatement()
        {
            string dynamicSelect = BuildDynamicSelectStatement(typeof(TEntity));
            if(!string.IsNullOrWhiteSpace(dynamicSelect))
            {
                return dynamicSelect;
            }

            // Falls back to a new connection from Manager when the repository's connection is not
            // the concrete Connection type.
            var connection = Connection as Connection ?? Manager.GetNewConnection();
            return connection.GenerateBaseSelectStatementStringForAdhocQuery<TEntity>();
        }
    }
}
