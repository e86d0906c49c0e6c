/*
 * Returns metadata of the requested kind as an object the caller casts.
 */
namespace Rallato.PORep
{
    public interface IMetaDataCollection
    {
        object QueryMetaData(EMetaDataType type);
    }
}
