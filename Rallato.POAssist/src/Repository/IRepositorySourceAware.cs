/*
 * Lets an object be given the IRepositorySource it uses for lookups.
 */
namespace Rallato.POAssist.Repository
{
    public interface IRepositorySourceAware
    {
        void SetRepositorySource(IRepositorySource repoSource);
    }
}
