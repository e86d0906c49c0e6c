/*
 * Looks up a repository either by the entity type it serves or by the repository's own type.
 */
using System;

using Rallato.Common.Repository;

namespace Rallato.POAssist.Repository
{
    public interface IRepositorySource
    {
        IRepository GetByEntityType(Type entityType);
        IRepository GetByRepositoryType(Type repositoryType);
    }
}
