/*
 * Shares one connection among repositories created on demand and keyed by entity type or
 * repository type. StartSession opens the connection, optionally begins a transaction and clears
 * every caching repository, then returns a session object. Ending that session commits any open
 * transaction and closes the connection. Disposing the unit of work disposes the connection.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Rallato.Common.Helpers;
using Rallato.Common.Repository;
using Rallato.POAssist.Exceptions;
using Rallato.Persist.Common;

namespace Rallato.POAssist.Repository
{
    public abstract class PersistentUnitOfWork : IDisposable, IUnitOfWork, IRepositorySource
    {
        private readonly HashSet<IRepository> _repositories;
        private bool _isDisposed;

        public PersistentUnitOfWork(IConnection connection)
        {
            _repositories = new HashSet<IRepository>();

            GenerateDefaultRepositories = true;
            Connection = connection;
        }

        /// <summary>
        /// Defaults to true. When false, GetRepository throws RepositoryNotFoundException for an
        /// unregistered entity and GetByRepositoryType returns null.
        /// </summary>
        public bool GenerateDefaultRepositories { get; set; }

        protected IConnection Connection { get; private set; }

        /// <summary>
        /// returns the repository that belongs to the entity type
        /// </summary>
        /// <remarks>AvoId casting the return value of this method. Use GetRepository<TEntity>() if possible</remarks>
        public IRepository GetByEntityType(Type entityType)
        {
            // Reflection closes GetRepository over entityType. A non-class entityType breaks the
            // class constraint, so MakeGenericMethod throws ArgumentException.
            return this.GetType().GetMethod("GetRepository").MakeGenericMethod(entityType).Invoke(this, null) as IRepository;
        }

        public IRepository GetByRepositoryType(Type repositoryType)
        {
            // Matches the exact runtime type. A new repository is created through a constructor
            // that takes the connection.
            var result = _repositories.FirstOrDefault(r => r.GetType() == repositoryType);
            if (null == result)
            {
                if (GenerateDefaultRepositories)
                {
                    result = Activator.CreateInstance(repositoryType, Connection) as IRepository;
                    AddRepository(result);
                }
            }
            return result;
        }

        public IRepository<TEntity> GetRepository<TEntity>()
            where TEntity : class
        {
            // Repositories are matched by their EntityType. After a default repository is added,
            // the recursive call finds it on the second pass.
            var result = _repositories.FirstOrDefault(r => r.EntityType?.Equals(typeof(TEntity)) ?? false)
                                        as IRepository<TEntity>;
            if (null == result)
            {
                if (GenerateDefaultRepositories)
                {
                    AddRepository(BuildDefaultRepository<TEntity>());

                    result = GetRepository<TEntity>();
                }
                else
                {
                    throw new RepositoryNotFoundException(typeof(TEntity).FullName);
                }
            }

            return result;
        }

        public IUnitOfWorkSession StartSession(bool beginTransaction)
        {
            var result = new UnitOfWorkSessionObject(this);

            // The connection is opened before the transaction begins. Cached entities are dropped
            // so the session reads fresh data.
            OpenConnection();
            if (beginTransaction)
            {
                BeginTransaction();
            }

            ClearRepositoriesCache();

            return result;
        }

        public void EndSession()
        {
            // Commits before closing, so work done inside a session is kept unless Rollback ran
            // first.
            Commit();

            CloseConnection();
        }

        public void BeginTransaction()
        {
            // Beginning twice reuses the open transaction instead of nesting a second one.
            if (!Connection.IsTransactionOpened())
            {
                Connection.BeginTransaction();
            }
        }

        public void Commit()
        {
            if (Connection?.IsTransactionOpened() ?? false)
            {
                Connection.Commit();
            }
        }

        public void Rollback()
        {
            if (Connection?.IsTransactionOpened() ?? false)
            {
                Connection.Rollback();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs its body at most once. The connection is disposed only on an explicit Dispose, not
        /// from a finalizer path.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!_isDisposed)
            {
                if (isDisposing)
                {
                    // Dispose of managed layer
                    Connection?.Dispose();
                }

                // Note disposing has been done.
                _isDisposed = true;
            }
        }

        protected virtual void OpenConnection()
        {
            // Opens only when the connection does not report being open.
            if (Connection?.IsConnectionOpen() != true)
            {
                Connection.Open();
            }
        }

        protected virtual void CloseConnection()
        {
            if (Connection?.IsConnectionOpen() ?? false)
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Default repositories exist only for IPersistData entities and use
        /// BasicRallatoRepository&lt;TEntity&gt;.
        /// </summary>
        protected virtual IRepository<TEntity> BuildDefaultRepository<TEntity>()
             where TEntity : class
        {
            // we'll make use of the `BasicRallatoRepository` for all
            // entities that are IPersistData implementations
            if (!typeof(IPersistData).IsAssignableFrom(typeof(TEntity)))
            {
                throw new InvalidOperationException("Default repository can be created only for entities that implement IPersistData interface.");
            }

            // Closes the generic BasicRallatoRepository over TEntity and constructs it with this
            // unit of work's connection.
            return Activator.CreateInstance(typeof(BasicRallatoRepository<>).MakeGenericType(typeof(TEntity)), Connection) as IRepository<TEntity>;
        }

        protected virtual void AddRepository(IRepository newRepository)
        {
            // Source-aware repositories get a back-reference first, so they can reach sibling
            // repositories through this unit of work. Adding the same instance again leaves the
            // HashSet unchanged.
            if (newRepository is IRepositorySourceAware sourceAware)
            {
                sourceAware.SetRepositorySource(this);
            }
            _repositories.Add(newRepository);
        }

        private void ClearRepositoriesCache()
        {
            // All is driven with a lambda that always returns true, so ClearCache(true) runs on
            // every caching repository.
            _repositories.OfType<ICachedSource>().All(s =>
            {
                s.ClearCache(true);
                return true;
            });
        }
    }
}
