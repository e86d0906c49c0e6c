using System;
using System.Collections.Generic;

namespace Rallato.Common.Repository
{
    /// <summary>
    /// A repository of one entity type, as a unit of work keeps it.
    /// </summary>
    public interface IRepository
    {
        Type EntityType { get; }
    }

    /// <summary>
    /// Loads and stores entities of one type: by key, by named or ad hoc filter, or all.
    /// </summary>
    public interface IRepository<TEntity> : IRepository
    {
        bool Add(TEntity entity);
        bool Delete(TEntity entity);
        bool Delete(string filterName, params Object[] filterParams);
        void LoadJoinedEntities(TEntity entity);
        IEnumerable<TEntity> Load(string filterName, params Object[] filterParams);
        IEnumerable<TEntity> LoadAdHoc(string filterString, object[] filterParams);
        IEnumerable<TEntity> LoadAdHoc(Tuple<string, object[]> filterTuple);
        IEnumerable<TEntity> LoadAdHocByKey(string filterKey, params object[] builderParams);
        IEnumerable<TEntity> LoadAll();
        TEntity LoadByID(int id);
        TEntity LoadByID(params Object[] compositeKey);
        bool Update(TEntity entity);
        bool Update(string setClause, string filterName, params Object[] @params);
        bool CheckIsDataStale(TEntity entity);
        void RegisterFilterBuilder(string name, Func<object[], Tuple<string, object[]>> filterBuilder);
        Tuple<string, object[]> BuildFilter(string name, params object[] builderParams);
    }

    /// <summary>
    /// Repositories sharing one connection, with sessions that open it and commit or roll back
    /// their transaction.
    /// </summary>
    public interface IUnitOfWork
    {
        IRepository<TEntity> GetRepository<TEntity>() where TEntity : class;
        IUnitOfWorkSession StartSession(bool beginTransaction);
        void EndSession();
        void BeginTransaction();
        void Commit();
        void Rollback();
    }

    /// <summary>
    /// A session of a unit of work; disposing it ends the session.
    /// </summary>
    public interface IUnitOfWorkSession : IDisposable
    {
        IUnitOfWork UnitOfWork { get; }
        void EndSession();
        void Rollback();
    }
}
