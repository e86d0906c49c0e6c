/*
 * Front for reading and writing eBill report archives through one EBillDocumentLoader.
 * EBillFileNameGenerator.GetFileName ignores its argument, so the fixed key 1 used on writes
 * selects no particular file.
 */
using Rallato.Common.Documents;


namespace Rallato.POAssist.Documents
{
    using System;
    using Shared.Nondb;

    public class EBillDocumentManager
    {
        private readonly EBillDocumentLoader eBillDocumentLoader = new EBillDocumentLoader();

        public string GetContentsFromZip(string path)
        {
            return eBillDocumentLoader.Read(path);
        }

        public string WriteContentsToZip(string report)
        {
            return eBillDocumentLoader.Write(1, report);
        }

        public string CreateZipWithFile(String filepath)
        {
            return eBillDocumentLoader.WriteFile(1, filepath);
        }
    }
}
