/*
 * Generic base for repositories that read and write one SQL table per entity type. Update and
 * Delete build statements from the subclass's table name and a filter that TEntity declares by
 * name. Values are bound positionally as param0, param1 and so on. An in-memory set caches
 * entities, matched by their KeyColumn properties, and a fully loaded cache survives an unforced
 * ClearCache. Properties marked JoinEntityOn are filled from other repositories: the parent's key
 * values are the load parameters, and each repository comes from the optional repository source or
 * is built over the same connection. Helpers build dynamic select text from a static query method,
 * with constant-column conditions added as SQL literals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rallato.Common.Helpers;
using Rallato.Common.Repository;
using Rallato.Persist;
using Rallato.Persist.Attributes.TableLevelAttributes;
using Rallato.Persist.Common;

namespace Rallato.POAssist.Repository
{
    /// <summary>
    /// Subclasses supply the table name and call AddToCache and set IsAllLoaded as they load; the
    /// statement building, filters, caching and join loading come from here.
    /// </summary>
    public abstract class DBRepositoryBase<TEntity> : RepositoryBase<TEntity>, IRepositorySourceAware, ICachedSource
        where TEntity : class
    {
        /// <summary>
        /// Properties of TEntity carrying KeyColumnAttribute, in reflection order. The query is
        /// deferred, so each Any, Count or ElementAt runs the reflection again. This order decides
        /// which position of a composite key maps to which property.
        /// </summary>
        private readonly IEnumerable<PropertyInfo> _keyPropertiesInfo;
        /// <summary>
        /// Backing store for CachedEntities; HashSet uses TEntity's own equality, so only an entity
        /// equal to one already held is dropped on add.
        /// </summary>
        private readonly HashSet<TEntity> _cachedEntities;
        /// <summary>
        /// Stays null until SetRepositorySource is called; when set, joined repositories are
        /// requested from it instead of being constructed.
        /// </summary>
        private IRepositorySource _repoSource;

        /// <summary>
        /// The table name is concatenated unquoted into every generated UPDATE, DELETE and SELECT.
        /// </summary>
        protected abstract string GetTableName();

        public DBRepositoryBase(IConnection connection) : base()
        {
            UseCache = true;
            Connection = connection;
            _keyPropertiesInfo = typeof(TEntity)
                .GetProperties()
                .Where(p => p
                    .GetCustomAttributes()
                    .OfType<KeyColumnAttribute>()
                    .Any());
            _cachedEntities = new HashSet<TEntity>();
            // GetFilterBuildersForType's entries are copied into a dictionary owned by this
            // instance, so RegisterFilterBuilder adds only to this repository.
            FilterBuilders = new Dictionary<string, Func<object[], Tuple<string, object[]>>>(GetFilterBuildersForType(typeof(TEntity)));
            // The read-only view is the live set itself, so AddToCache and ClearCache show through
            // it at once.
            CachedEntities = _cachedEntities;
        }

        public void SetRepositorySource(IRepositorySource repoSource)
        {
            _repoSource = repoSource;
        }

        public virtual bool UseCache
        {
            get;
            set;
        }

        /// <summary>
        /// Only subclasses set this to true; while it is true, an unforced ClearCache keeps the
        /// cache.
        /// </summary>
        public virtual bool IsAllLoaded
        {
            get;
            protected set;
        }

        public virtual IReadOnlyCollection<TEntity> CachedEntities
        {
            get;
        }

        /// <summary>
        /// Also passed to every joined repository that this class constructs itself.
        /// </summary>
        protected virtual IConnection Connection
        {
            get;
            set;
        }

        protected Dictionary<string, Func<object[], Tuple<string, object[]>>> FilterBuilders
        {
            get;
        }

        public void ClearCache()
        {
            ClearCache(false);
        }

        /// <summary>
        /// Unless forced, a fully loaded cache is kept, because clearing it would lose the whole
        /// table; a forced clear also resets IsAllLoaded.
        /// </summary>
        public void ClearCache(bool forceClear)
        {
            if (!IsAllLoaded || forceClear)
            {
                _cachedEntities.Clear();
                IsAllLoaded = false;
            }
        }

        /// <summary>
        /// Produces "UPDATE table SET setClause WHERE filter". The filter is the
        /// DefineFilterAttribute named filterName on TEntity, and setClause is inserted verbatim.
        /// Values bind by position across both parts: Update("Qty = ?", "ByOrder", 5, 42) gives
        /// param0=5 and param1=42. Any failure is written to the console and returns false instead
        /// of throwing.
        /// </summary>
        public override bool Update(string setClause, string filterName, params object[] @params)
        {
            try
            {
                var updateQuery = string.Concat("UPDATE ", GetTableName(), " SET ", setClause);
                var updateFilter = GetFilter(filterName);
                var updateParams = BuildSQLParameters(@params);

                // build filter clause
                if (!string.IsNullOrWhiteSpace(updateFilter?.Filter))
                {
                    updateQuery = string.Concat(updateQuery, " WHERE ", updateFilter.Filter);
                }
                else
                {
                    // Without a filter the statement would touch every row, so a missing or blank
                    // filter becomes a failure.
                    throw new Exception("Cannot retrieve the Filter or the Filter expression is empty.");
                }

                Connection.ExecuteSQLNonQuery(updateQuery, updateParams);

                return true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine($"[E]Update failed : {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Same shape as Update: "DELETE FROM table WHERE filter", with the named filter required,
        /// and failures are logged and returned as false.
        /// </summary>
        public override bool Delete(string filterName, params object[] filterParams)
        {
            try
            {
                var deleteQuery = string.Concat("DELETE FROM ", GetTableName());
                var deleteFilter = GetFilter(filterName);
                var deleteParams = BuildSQLParameters(filterParams);

                // build filter clause
                if (!string.IsNullOrWhiteSpace(deleteFilter?.Filter))
                {
                    deleteQuery = string.Concat(deleteQuery, " WHERE ", deleteFilter.Filter);
                }
                else
                {
                    throw new Exception("Cannot retrieve the Filter or the Filter expression is empty.");
                }
                Connection.ExecuteSQLNonQuery(deleteQuery, deleteParams);

                return true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine($"[E]Delete failed : {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// The filter text is given directly instead of looked up by name, and errors from the
        /// connection are not caught here.
        /// </summary>
        public override IEnumerable<TEntity> LoadAdHoc(string filterString, object[] filterParams)
        {
            var query = string.Concat(BuildSelectStatement(), " WHERE ", filterString);
            return Connection.ExecuteSQLQuerySelect<TEntity>(query, BuildSQLParameters(filterParams));
        }

        /// <summary>
        /// The public overload always includes joins marked IsManualJoin.
        /// </summary>
        public override void LoadJoinedEntities(TEntity entity)
        {
            LoadJoinedEntities(entity, loadManualJoins: true);
        }

        /// <summary>
        /// A key can be registered only once per repository; a second registration throws instead
        /// of replacing the first.
        /// </summary>
        public override void RegisterFilterBuilder(string key, Func<object[], Tuple<string, object[]>> filterBuilder)
        {
            if (FilterBuilders.ContainsKey(key))
            {
                throw new InvalidOperationException($"[E] Filter builder with \"{key}\" key already registered for the Repository.");
            }
            FilterBuilders.Add(key, filterBuilder);
        }

        /// <summary>
        /// Runs the registered builder with builderParams and returns its pair of filter text and
        /// parameter values; an unknown key throws.
        /// </summary>
        public override Tuple<string, object[]> BuildFilter(string key, params object[] builderParams)
        {
            if (FilterBuilders.TryGetValue(key, out var filterBuilder))
            {
                return filterBuilder(builderParams);
            }
            throw new InvalidOperationException($"[E] No filter builders registered with key: {key}");
        }

        /// <summary>
        /// Each JoinEntityOn property is handled in turn. Manual joins are skipped unless
        /// requested. The property is then filled from the joined repository: a collection type
        /// gets a List loaded through the JoinEntitiesByFilter filter, and any other type gets one
        /// entity from LoadByID. For example, KeyProperties {"OrderId"} on a parent with OrderId 7
        /// gives loadParams [7].
        /// </summary>
        protected virtual void LoadJoinedEntities(TEntity entity, bool loadManualJoins)
        {
            foreach (var propertyInfo in GetJoinedEntitiesInfo())
            {
                var joinAttribute = propertyInfo.GetCustomAttribute<JoinEntityOnAttribute>();
                var isManualFetch = joinAttribute?.IsManualJoin == true;

                if (isManualFetch && !loadManualJoins)
                {
                    continue;
                }

                var filterAttribute = propertyInfo.GetCustomAttribute<JoinEntitiesByFilterAttribute>();
                var joinedEntityType = propertyInfo.PropertyType;
                // joinAttribute is never null here, because GetJoinedEntitiesInfo yields only
                // properties carrying it.
                var joinedEntityRepository = GetJoinedEntityRepository(joinAttribute.CustomRepositoryType, joinedEntityType);
                if (joinedEntityRepository == null)
                {
                    throw new InvalidOperationException("Cannot resolve the repository of the joined entity.");
                }

                // create load params by values of key properties
                var loadParams = GetJoinedEntityLoadParams(entity, joinAttribute.KeyProperties).ToArray();

                // check wheter joined entity type is collection
                if (IsTypeGenericCollection(joinedEntityType))
                {
                    // For a property of type List<OrderLine>, OrderLine is the element type of the
                    // list that gets built.
                    var genericCollectionArgumentType = joinedEntityType.GetGenericArguments().First();
                    var joinedEntity = LoadJoinedCollection(genericCollectionArgumentType, joinedEntityRepository, filterAttribute?.FilterName, loadParams);

                    propertyInfo.SetValue(entity, joinedEntity);
                }
                else
                {
                    // For a single entity the parent's values act as the joined entity's key, in
                    // KeyProperties order.
                    var joinedEntity = joinedEntityRepository.LoadByID(loadParams);

                    propertyInfo.SetValue(entity, joinedEntity);
                }

            }
        }

        /// <summary>
        /// A collection cannot be loaded by ID, so it needs a named filter. The dynamic
        /// repository's Load is bound at run time. The result is a new List of the element type,
        /// which fits properties declared as ICollection&lt;T&gt;, IList&lt;T&gt; or List&lt;T&gt;.
        /// </summary>
        protected virtual object LoadJoinedCollection(Type joinedEntityType, dynamic repository, string filterName, object[] loadParams)
        {
            if (string.IsNullOrWhiteSpace(filterName))
            {
                throw new InvalidOperationException("A Filter should be specified to join the entities.");
            }
            var joinedEntities = repository.Load(filterName, loadParams);
            var collectionObj = typeof(List<>).MakeGenericType(joinedEntityType).GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
            var collection = collectionObj as IList;

            foreach (var je in joinedEntities)
            {
                collection.Add(Convert.ChangeType(je, joinedEntityType));
            }
            return collection;
        }

        protected virtual IEnumerable<PropertyInfo> GetJoinedEntitiesInfo()
        {
            return typeof(TEntity)
                    .GetProperties()
                    .Where(p => p
                        .GetCustomAttributes<JoinEntityOnAttribute>()
                        .Any());
        }

        /// <summary>
        /// Returned as dynamic so Load and LoadByID can be called without knowing the joined
        /// repository's generic type.
        /// </summary>
        protected virtual dynamic GetJoinedEntityRepository(Type customRepositoryType, Type joinedEntityType)
        {
            if (customRepositoryType != null)
            {
                return CreateJoinedCustomRepository(customRepositoryType);
            }
            else
            {
                return CreateJoinedEntityRepository(joinedEntityType);
            }
        }

        /// <summary>
        /// With a repository source, the source answers and the checks below are skipped. Otherwise
        /// the type is constructed with this repository's Connection, so it needs a constructor
        /// taking the connection.
        /// </summary>
        protected virtual object CreateJoinedCustomRepository(Type customRepositoryType)
        {
            if (_repoSource != null)
            {
                return _repoSource.GetByRepositoryType(customRepositoryType);
            }
            // The null-conditional comparisons make a null type fail this check as well.
            if (customRepositoryType?.IsClass != true || customRepositoryType?.IsAbstract != false)
            {
                throw new InvalidOperationException("The type of Custom Repository should be non abstract class.");
            }
            if (typeof(IRepository<>).IsAssignableFrom(customRepositoryType))
            {
                throw new InvalidOperationException("Incorrect repository type specified.");
            }
            return Activator.CreateInstance(customRepositoryType, Connection);
        }

        /// <summary>
        /// A collection type is unwrapped to its first generic argument implementing IPersistData.
        /// Without a source, a BasicRallatoRepository over the shared Connection is built, and only
        /// IPersistData types qualify. Every other case reaches the throw.
        /// </summary>
        protected virtual object CreateJoinedEntityRepository(Type joinedEntityType)
        {
            var baseEntityType = joinedEntityType;

            // unwrap generic collection argument type
            if (IsTypeGenericCollection(joinedEntityType))
            {
                baseEntityType = joinedEntityType.GetGenericArguments().FirstOrDefault(g => typeof(IPersistData).IsAssignableFrom(g));
            }
            if (baseEntityType != null)
            {
                if (_repoSource != null)
                {
                    return _repoSource.GetByEntityType(baseEntityType);
                }

                if (typeof(IPersistData).IsAssignableFrom(baseEntityType))
                {
                    return Activator.CreateInstance(typeof(BasicRallatoRepository<>).MakeGenericType(baseEntityType), Connection);
                }
            }
            throw new InvalidOperationException("Incorrect entity type specified.");
        }

        /// <summary>
        /// Reads each named property of the parent in the given order. An unknown name makes
        /// GetProperty return null, so the GetValue call throws.
        /// </summary>
        protected virtual List<object> GetJoinedEntityLoadParams(TEntity entity, IEnumerable<string> keyProperties)
        {
            var loadParams = new List<object>();
            foreach (var keyProperty in keyProperties)
            {
                loadParams.Add(typeof(TEntity).GetProperty(keyProperty).GetValue(entity));
            }
            return loadParams;
        }

        private bool IsTypeGenericCollection(Type joinedEntityType)
        {
            // True when the type is ICollection<> or implements it, for example a property
            // declared as ICollection<T>, IList<T> or List<T>.
            return joinedEntityType.IsGenericType
                && (joinedEntityType.GetGenericTypeDefinition() == typeof(ICollection<>)
                    || joinedEntityType.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>)));
        }

        /// <summary>
        /// Names follow array position: [5, "A"] gives param0=5 and param1="A". The counter is
        /// local to each call and ToArray runs the lambda once, so numbering restarts at 0 every
        /// time.
        /// </summary>
        protected virtual SPParamTuple[] BuildSQLParameters(object[] filterParams)
        {
            var paramIdx = 0;
            return filterParams
                           .Select(p => new SPParamTuple(string.Format("param{0}", paramIdx++), p))
                           .ToArray();
        }

        /// <summary>
        /// Only attributes declared directly on TEntity are searched, since inherit is false. The
        /// first one with a matching name wins, and no match gives null.
        /// </summary>
        protected virtual DefineFilterAttribute GetFilter(string filterName)
        {
            return typeof(TEntity).GetCustomAttributes(typeof(DefineFilterAttribute), false)
                                  .OfType<DefineFilterAttribute>()
                                  .FirstOrDefault(f => f.Name == filterName);
        }

        protected virtual string BuildSelectStatement()
        {
            return "SELECT * FROM " + GetTableName();
        }

        /// <summary>
        /// Returns null when caching is off or nothing matches, so callers must then query the
        /// database. A closed connection triggers ClearCache(), which still keeps a fully loaded
        /// cache.
        /// </summary>
        protected virtual TEntity GetCachedEntity(params object[] compositeKey)
        {
            if (!UseCache)
            {
                return default(TEntity);
            }
            if (!Connection.IsConnectionOpen())
            {
                ClearCache();
            }
            return _cachedEntities.FirstOrDefault(e => IsMatchByKeyValues(e, compositeKey));
        }

        /// <summary>
        /// Compares key values position by position with object.Equals, so boxed types must agree:
        /// int 5 and long 5 do not match. No key properties, or a key of the wrong length, matches
        /// nothing. A null key item is replaced by a new instance of the property type, such as 0
        /// for int.
        /// </summary>
        protected virtual bool IsMatchByKeyValues(TEntity entity, object[] compositeKey)
        {
            if (!_keyPropertiesInfo.Any() || compositeKey.Length != _keyPropertiesInfo.Count())
            {
                return false;
            }
            foreach (var idx in Enumerable.Range(0, _keyPropertiesInfo.Count()))
            {
                var propInfo = _keyPropertiesInfo.ElementAt(idx);
                var propValue = propInfo.GetValue(entity);
                var compKeyItem = compositeKey.ElementAtOrDefault(idx) ?? Activator.CreateInstance(propInfo.PropertyType);

                if (!Equals(propValue, compKeyItem))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The set ignores an entity equal to one it already holds.
        /// </summary>
        protected void AddToCache(TEntity entity)
        {
            _cachedEntities.Add(entity);
        }

        /// <summary>
        /// Invokes the parameterless static method, public or not, that the type's
        /// DynamicQueryStatementAttribute names, and uses the text of its result as the query.
        /// Constant columns then add a WHERE. The result is empty when the attribute or the method
        /// is absent.
        /// </summary>
        protected string BuildDynamicSelectStatement(Type persistentType)
        {
            var dynamicQueryAttribute = Attribute.GetCustomAttribute(persistentType, typeof(DynamicQueryStatementAttribute)) as DynamicQueryStatementAttribute;
            if (dynamicQueryAttribute != null)
            {
                var queryBuilderMethodInfo = persistentType.GetMethod(dynamicQueryAttribute.QueryBuilderName, (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
                if (queryBuilderMethodInfo != null)
                {
                    var dynamicQuery = queryBuilderMethodInfo.Invoke(null, Array.Empty<object>()).ToString();
                    if (ContainsConstantColumn(persistentType))
                    {
                        dynamicQuery = BuildDynamicStatementWithConstant(dynamicQuery, persistentType);
                    }
                    return dynamicQuery;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Every ConstantColumnParameterAttribute is ANDed inside one parenthesised WHERE. Status
        /// 'A' and Active true give "... WHERE (Status = 'A' AND Active = 1)". The dynamic query
        /// must not already contain its own WHERE for the result to stay valid SQL.
        /// </summary>
        protected string BuildDynamicStatementWithConstant(string dynamicQuery, Type persistentType)
        {
            var constantColumns = AttributeHelpers.GetTypeAttributes<ConstantColumnParameterAttribute>(persistentType);
            var constantColumnExpression = string.Join(" AND ", constantColumns.Select(c => $"{c.ConstantColumnName} = {GetSqlLiteralValue(c.ConstantColumnValue)}"));

            return $"{dynamicQuery} WHERE ({constantColumnExpression})";
        }

        /// <summary>
        /// Strings are quoted, with embedded single quotes doubled: O'Neil becomes 'O''Neil'.
        /// Numbers use ToString under the current culture, and booleans become 1 or 0. Null matches
        /// no case, so it throws along with any unlisted type.
        /// </summary>
        protected string GetSqlLiteralValue(object value)
        {
            switch (value)
            {
                case string s:
                    return $"'{s.Replace("'", "''")}'";
                case sbyte _:
                case byte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    return value.ToString();
                case bool b:
                    return b ? "1" : "0";
                case DateTime d:
                    // The date is quoted. 5 March 2024 gives '03/05/2024'.
                    return $"'{d:MM'/'dd'/'yyyy}'";
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }

        protected bool ContainsConstantColumn(Type persistentType)
        {
            return Attribute.GetCustomAttribute(persistentType, typeof(ConstantColumnParameterAttribute)) is ConstantColumnParameterAttribute;
        }

        /// <summary>
        /// Matches procedureName against DefineFilterAttribute.Name on persistentType and returns
        /// that filter's text, or null if none matches.
        /// </summary>
        protected string GetFilterClause(Type persistentType, string procedureName)
        {
            var filter = AttributeHelpers.GetTypeAttributes<DefineFilterAttribute>(persistentType).FirstOrDefault(f => f.Name == procedureName);

            return filter?.Filter;
        }

        /// <summary>
        /// A property counts only if it is marked KeyColumn or AutoNumber and also has a
        /// ColumnMapping. Each becomes "mapped name = ?", joined with AND, as in "OrderId = ? AND
        /// LineNo = ?". The markers are positional question marks, not the named params from
        /// BuildSQLParameters, and no qualifying property gives an empty string.
        /// </summary>
        protected string BuildKeyStatement(Type persistentType)
        {
            var keyColumnInfo = persistentType.GetProperties().Where(p => (p.IsDefined(typeof(KeyColumnAttribute), false) || p.IsDefined(typeof(AutoNumberAttribute), false))
                                                                    && p.IsDefined(typeof(ColumnMappingAttribute), false));
            var keyStatement = string.Join(" AND ", keyColumnInfo.Select(t => (AttributeHelpers.GetPropertyAttribute<ColumnMappingAttribute>(t).Name + " = ?")));
            return keyStatement;
        }

        /// <summary>
        /// Wrapping the dynamic query as a derived table aliased innerSelect lets a WHERE, such as
        /// one from BuildKeyStatement, follow it.
        /// </summary>
        protected string BuildDynamicLoadByIdStatement(string dynamicStatement)
        {
            return string.Concat("SELECT * FROM (", dynamicStatement, ") as innerSelect");
        }
    }
}
