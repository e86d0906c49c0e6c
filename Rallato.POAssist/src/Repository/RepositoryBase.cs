/*
 * Default IRepository implementation in which almost every operation throws
 * NotImplementedException until a subclass overrides it. LoadAdHocByKey and the tuple form of
 * LoadAdHoc only chain into the overridable BuildFilter and LoadAdHoc(string, object[]). A
 * reflection helper collects attributed static methods as named filter builders, which derived
 * repositories register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Rallato.Common.Helpers;
using Rallato.Common.Repository;

namespace Rallato.POAssist.Repository
{
    public abstract class RepositoryBase<TEntity> : IRepository<TEntity>
    {
        #region IRepository<TEntity> members
        public Type EntityType
        {
            get
            {
                // PersistentUnitOfWork.GetRepository compares this value with the requested entity
                // type to find a registered repository.
                return typeof(TEntity);
            }
        }

        public virtual bool Add(TEntity entity)
        {
            throw new NotImplementedException();
        }

        public virtual bool Delete(TEntity entity)
        {
            throw new NotImplementedException();
        }

        public virtual bool Delete(string filterName, params Object[] filterParams)
        {
            throw new NotImplementedException();
        }

        public virtual void LoadJoinedEntities(TEntity entity)
        {
            throw new NotImplementedException();
        }

        public virtual IEnumerable<TEntity> Load(string filterName, params Object[] filterParams)
        {
            throw new NotImplementedException();
        }

        public virtual IEnumerable<TEntity> LoadAdHoc(string filterString, object[] filterParams)
        {
            throw new NotImplementedException();
        }

        public virtual IEnumerable<TEntity> LoadAdHoc(Tuple<string, object[]> filterTuple)
        {
            // Item1 is the filter text and Item2 holds its parameter values.
            return LoadAdHoc(filterTuple.Item1, filterTuple.Item2);
        }

        public virtual IEnumerable<TEntity> LoadAdHocByKey(string filterKey, params object[] builderParams)
        {
            // The named builder produces the filter text and parameters, which then go to
            // LoadAdHoc. Here BuildFilter throws unless it is overridden.
            return LoadAdHoc(BuildFilter(filterKey, builderParams));
        }

        public virtual IEnumerable<TEntity> LoadAll()
        {
            throw new NotImplementedException();
        }

        public virtual TEntity LoadByID(int id)
        {
            throw new NotImplementedException();
        }

        public virtual TEntity LoadByID(params Object[] compositeKey)
        {
            throw new NotImplementedException();
        }

        public virtual bool Update(TEntity entity)
        {
            throw new NotImplementedException();
        }

        public virtual bool Update(string setClause, string filterName, params Object[] @params)
        {
            throw new NotImplementedException();
        }

        public virtual bool CheckIsDataStale(TEntity entity)
        {
            throw new NotImplementedException();
        }

        public virtual void RegisterFilterBuilder(string name, Func<object[], Tuple<string, object[]>> filterBuilder)
        {
            throw new NotImplementedException();
        }

        public virtual Tuple<string, object[]> BuildFilter(string name, params object[] builderParams)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Only static methods declared on the type are found. Inherited statics are skipped
        /// because FlattenHierarchy is not set.
        /// </summary>
        protected IDictionary<string, Func<object[], Tuple<string, object[]>>> GetFilterBuildersForType(Type type)
        {
            var result = new Dictionary<string, Func<object[], Tuple<string, object[]>>>();

            // get the methods that are marked with the attributes up front
            var methods = from m in type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static)
                          where System.Attribute.IsDefined(m, typeof(AdHocFilterBuilderAttribute))
                          select m;

            foreach (var builderMethod in methods)
            {
                if (!builderMethod.ReturnType.Equals(typeof(Tuple<string, object[]>)))
                {
                    // The return type must be exactly Tuple<string, object[]>. Any other type
                    // stops the whole scan with an exception.
                    throw new InvalidOperationException("Filter Builder method return type need to be \"Tuple<string, object[]>\".");
                }

                var builderAttribute = System.Attribute.GetCustomAttribute(builderMethod, typeof(AdHocFilterBuilderAttribute))
                                        as AdHocFilterBuilderAttribute;

                // The whole parameter array is passed as the method's single argument, so builders
                // must take one object[] parameter. Two methods with the same FilterKey make
                // Dictionary.Add throw ArgumentException.
                result.Add(builderAttribute.FilterKey, p => builderMethod.Invoke(null, new[] { p }) as Tuple<string, object[]>);
            }

            return result;
        }
        #endregion
    }
}
