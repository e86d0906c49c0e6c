using System;
using Chilkat;
using Brivino.Logging;
using System.Text;

namespace Rallato.POAssist.Documents
{
    class EBillDocumentLoader : PageLoader
    {
        private readonly ILog log = Logging.MakeLogger(typeof(EBillDocumentLoader));
        private readonly string TEMP_REPORT_NAME = "ebill.rpt";
        
        public EBillDocumentLoader()
            : base(new EBillFileNameGenerator())
        {

        }

        public string Read(string path)
        {
            try
            {
                //we choose to always open and use a static report name in order to properly fetch the report resource.
                Zip zip = OpenZipForRead(path);
                // Every archive stores its report under the one fixed entry name, read back as
                // UTF-8.
                return zip.GetEntryByName(TEMP_REPORT_NAME).UnzipToString(0, "UTF8");
            }
            catch(Exception ex)
            {
                log.Error("Error unzipping file.", ex);
            }

            return string.Empty;
        }

        public string Write(int key, string content)
        {
            try
            {
                //we call OpenZipForWrite() but we really only want to create a new zip file with the filepath instead of writing more content to it.
                Zip zip = OpenZipForWrite(key);

                //create stream of the contents of the eBill report.
                byte[] bytesTx = Encoding.UTF8.GetBytes(content); 

                zip.AppendData(TEMP_REPORT_NAME, bytesTx);
                zip.WriteZipAndClose();
                
                // Returns the path of the new archive, or an empty string on any error.
                return zip.FileName;
            }
            catch (Exception ex)
            {
                log.Error("Error writing content and zipping file.", ex);
            }

            return string.Empty;
        }

        public string WriteFile(int key, string filepath)
        {
            try
            {
                //we call OpenZipForWrite() but we really only want to create a new zip file with the filepath instead of writing more content to it.
                Zip zip = OpenZipForWrite(key);

                // false adds only the file name, without its directory path.
                zip.AppendFiles(filepath, false);

                zip.WriteZipAndClose();
                return zip.FileName;
            }
            catch (Exception ex)
            {
                log.Error("Error appending and zipping file.", ex);
            }

            return string.Empty;
        }
    }
}
