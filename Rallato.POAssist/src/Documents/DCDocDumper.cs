/*
 * Resolves the document's archive path and, only when the dump directory is non-blank and exists,
 * has the shared loader dump the document's files there; the out path is set either way.
 */
using System.IO;

namespace Rallato.POAssist.Documents
{
    public class DCDocDumper
    {
        public static bool DumpFile(
          int documentId,
          string dumpDirectory,
          out string zedfileName)
        {
            zedfileName = new DCFileNameGenerator().GetExistingDCFileName(documentId);
            bool flag = false;
            if (!string.IsNullOrWhiteSpace(dumpDirectory) && Directory.Exists(dumpDirectory))
                flag = DCDocumentLoader.GetStaticInstance.DumpDocFiles(documentId, dumpDirectory);
            return flag;
        }
    }
}
