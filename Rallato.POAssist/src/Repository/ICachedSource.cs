/*
 * A source whose caching can be switched on or off and cleared.
 */
namespace Rallato.POAssist.Repository
{
    public interface ICachedSource
    {
        bool UseCache { get; set;}
        void ClearCache(bool forceClear);
    }
}
