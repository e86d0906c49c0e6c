/*
 * Rewrites existing document-center archives in place, using the base loader's unpack, metadata
 * and zip helpers. DoSimpleZeniReEncrypt extracts every entry of an archive that needed an
 * alternate password and writes them into a new archive under the current password.
 * ReCompressImages handles DCXMLv1 only: it unpacks metadata and page data, clears the archive and
 * re-adds the metadata and each page re-saved as JPEG at quality 80 with a resolution limit of
 * 5000. On OutOfMemoryException it hands the file to an external 64-bit program. Progress and
 * errors go to the console.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Rallato.Common.Documents;
using Rallato.Imaging;
using Rallato.Shared.Nondb;
using Rallato.XMLEngine;
using Chilkat;

namespace Rallato.POAssist.Documents
{
    internal class ObfuscateDocumentLoader : DCDocumentLoader
    {
        /// <summary>
        /// Counter that gives nameless pages distinct names (DCPage_0, DCPage_1, ...) for the life
        /// of this loader.
        /// </summary>
        private int _emptyCount;
        private const int JPEG_QUALITY = 80;
        private const int MAX_IMAGE_RESOLUTION = 5000;

        public ObfuscateDocumentLoader()
        {
            // Makes ValidatePassword also read the first entry, so a password that VerifyPassword
            // wrongly accepts is rejected and the next alternate is tried.
            DoExtraValidation = true;
        }

        internal bool DoSimpleZeniReEncrypt(int documentId)
        {
            List<string> list = ExtractZipFiles(documentId);
            // ExtractZipFiles returns null when the current password already opened the file, so
            // this check must come before the null check: that case means nothing to re-encrypt
            // and counts as success.
            if (LastOpenedFileUsedCurrentPassword)
                return true;
            if (list == null || list.Count == 0)
                return false;
            // Opened as new so no old entries survive, at the current-extension name from
            // GetFileName, which can differ from the old-extension path that was read.
            using (Zip zip = OpenZipForWrite(documentId, true))
            {
                // Entries were extracted into UnpackDirectory, so appending from there keeps their
                // relative names.
                zip.AppendFromDir = UnpackDirectory;
                foreach (string fileToAppend in list)
                {
                    if (!zip.AppendOneFileOrDir(fileToAppend, false))
                        return false;
                }
                // A failed append or a count mismatch returns before writing, and the archive on
                // disk is left as it was.
                if (zip.NumEntries != list.Count)
                    return false;
                return WriteAndClose(zip, documentId);
            }
        }

        internal bool ReCompressImages(int documentId, EDocumentFormat defaultFormat)
        {
            // Any format other than DCXMLv1 returns false without touching the file.
            if (defaultFormat != EDocumentFormat.DCXMLv1)
                return false;
            try
            {
                DCXML metaData = UnpackPageDataForImageCompression(documentId, defaultFormat);
                using (Zip zip = OpenZipForWrite(documentId))
                {
                    // The archive is opened in place, so every entry is removed and the metadata
                    // is added ahead of the pages.
                    ClearZipFileEntries(zip);
                    AddMetaDataFileToZip(zip, metaData);
                    // One-based page number passed to AddImageToZip.
                    int num = 0;
                    foreach (DCPage page in metaData.Pages)
                    {
                        ++num;
                        if (page.PageData is Image)
                        {
                            // The result is ignored; on failure the page keeps its original data
                            // and is still added.
                            RecompressImageIfPageIsImage(documentId, page);
                        }
                        else
                        {
                            // Page data that is neither an Image nor an existing file path aborts
                            // with false before WriteAndClose, so the cleared archive is never
                            // written.
                            if (!(page.PageData is string) || !File.Exists(page.PageData as string))
                                return false;
                            RecompressImageIfPageIsFileName(documentId, page);
                        }
                        AddImageToZip(zip, num, page);
                    }
                    return WriteAndClose(zip, documentId);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("Error recompression image file for docid = {0} : {1}", documentId,
                    ex.Message));
            }
            return false;
        }

        /// <summary>
        /// Reads from GetExistingDCFileName, which may be an old-extension or alternative-radix
        /// path, and throws when that file is missing.
        /// </summary>
        private Zip OpenExistingZipForRead(int documentId)
        {
            string fileName = GetExistingDCFileName(documentId);
            if (!File.Exists(fileName))
                throw new Exception($"Document center zip file doesn't exist {fileName}");
            return OpenZipForRead(fileName, documentId);
        }

        private DCXML UnpackPageDataForImageCompression(int documentId, EDocumentFormat defaultFormat)
        {
            DCXML dcxml;
            using (Zip zip = OpenExistingZipForRead(documentId))
            {
                zip.AppendFromDir = UnpackDirectory;
                dcxml = ExtractMetaData(defaultFormat, zip);
                if (dcxml == null || dcxml.Pages == null)
                    throw new Exception("Unable to extract metadata.");
                GeneratePreviewData(dcxml, zip);
            }
            return dcxml;
        }

        private void ClearZipFileEntries(Zip zip)
        {
            // Deletes from the last index down, so the indices still to be visited stay valid
            // while entries are removed.
            int numEntries = zip.NumEntries;
            while (numEntries-- > 0)
                zip.DeleteEntry(zip.GetEntryByIndex(numEntries));
        }

        private bool RecompressImageIfPageIsFileName(int documentId, IDocumentPage page)
        {
            bool flag = false;
            // The path is upper-cased so the JPG/JPEG suffix checks match; "C:\X\P1.PNG" is
            // re-saved as "C:\X\P1.PNG.JPEG", and a path already ending in JPG is re-saved onto
            // itself.
            string fileName1 = (page.PageData as string)?.ToUpper();
            string fileName2 = EnsureFileEndWithJPEG(fileName1);
            try
            {
                flag = ImageExporter.ResaveAsJPeg(fileName1, fileName2, JPEG_QUALITY, MAX_IMAGE_RESOLUTION);
                if (flag)
                    page.PageData = (object)fileName2;
            }
            catch (OutOfMemoryException ex)
            {
                // Out of memory yields true whatever the external resize returns, and PageData
                // keeps the original path.
                flag = true;
                if (Do64BitProcessResize(fileName1))
                    Console.Write(string.Format("[E]Unable to resize pages for DocId = {0}: {1}", documentId,
                        ex.Message));
                else
                    Console.Write(string.Format("[D]Resized large image with 64 bit process: DocId = {0}: {1}",
                        documentId, ex.Message));
            }
            catch (Exception ex)
            {
                Console.Write(string.Format("[E]Unable to resize pages for DocId = {0}: {1}", documentId, ex.Message));
            }
            return flag;
        }

        private bool Do64BitProcessResize(string fileName)
        {
            // Counts as success only when the launcher call returns 1.
            return RallatoLauncherFuncs.LaunchPelneroAppAndWait("Document.LIR.exe", fileName) == 1;
        }

        private bool RecompressImageIfPageIsImage(int documentId, IDocumentPage page)
        {
            bool flag = false;
            // The target comes from the page's original file name, upper-cased; with no name it
            // falls back to DCPage_n.JPEG.
            string fileName = EnsureFileEndWithJPEG((page as DCPage)?.OriginalFileName?.ToUpper());
            try
            {
                if (ImageExporter.SaveJPEGWithMaxSize(page.PageData as Image, fileName, JPEG_QUALITY, MAX_IMAGE_RESOLUTION))
                {
                    page.PageData = (object)fileName;
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                Console.Write(string.Format("[E]Unable to resize pages for DocId = {0}: {1}", documentId, ex.Message));
            }
            return flag;
        }

        private string EnsureFileEndWithJPEG(string fileName)
        {
            // The suffix checks are case-sensitive, so callers upper-case first. For example, null
            // gives "DCPage_0.JPEG", "SCAN." gives "SCAN.JPEG", and "A.JPG" is kept as is.
            if (string.IsNullOrEmpty(fileName))
                fileName = string.Format("DCPage_{0}", _emptyCount++);
            if (!fileName.EndsWith("JPG") && !fileName.EndsWith("JPEG"))
            {
                if (!fileName.EndsWith("."))
                    return fileName + ".JPEG";
                return fileName + "JPEG";
            }
            return fileName;
        }

        private List<string> ExtractZipFiles(int documentId)
        {
            List<string> stringList = new List<string>();
            using (Zip zip = OpenExistingZipForRead(documentId))
            {
                // Returns null before extracting anything when the current password opened the
                // file; DoSimpleZeniReEncrypt reads that as nothing to do.
                if (LastOpenedFileUsedCurrentPassword)
                    return null;
                for (int index = 0; index < zip.NumEntries; ++index)
                {
                    ZipEntry entryByIndex = zip.GetEntryByIndex(index);
                    // A failed extract throws, and files already extracted stay in
                    // UnpackDirectory.
                    if (!entryByIndex.Extract(UnpackDirectory))
                        throw new Exception("Unable to extract files " + zip.FileName);
                    stringList.Add(entryByIndex.FileName);
                }
            }
            return stringList;
        }
    }
}
