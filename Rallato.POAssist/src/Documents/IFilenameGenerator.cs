/*
 * Converts between key ids and file names in both directions.
 */
namespace Rallato.POAssist.Documents
{
    public interface IFileNameGenerator
    {
        string GetFileName(int keyId);
        int GetKeyIdFileName(string fileName);
    }
}
