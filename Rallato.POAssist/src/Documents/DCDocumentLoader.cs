/*
 * Reads and writes multi-page documents stored as Chilkat zip archives, each holding a "MetaData"
 * XML entry plus one ".DCP" entry per page. Loading opens the archive, with a password derived
 * from the document id for ZED-format files, and reads or rebuilds the page metadata. Each page is
 * then unpacked into a per-instance temp folder, and multi-page TIFFs are split into JPEG pages.
 * Saving prepares the page list, writes the metadata first and then each page entry, and replaces
 * the old ZED file on success. Progress is reported through DCDocument.OnPageFileUpdate, and the
 * temp folder lives from construction until Dispose or finalization.
 */
using Chilkat;
using Rallato.Common.Documents;
using Rallato.Common.Patient;
using Rallato.Imaging;
using Rallato.PORep.Documents;
using Rallato.XMLEngine;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Rallato.Common;

namespace Rallato.POAssist.Documents
{
    public static class GenericDocumentSettings
    {
        private const string DOC_CENTER_SETTINGS_KEY = "DocCenter";
        private const string DOCDIR_KEY = "DocPath";

        /// <summary>
        /// Built by appending "DocFiles\" directly to the database path, so the two strings are
        /// joined with no separator of their own.
        /// </summary>
        public static string DocumentsRootPath
        {
            get
            {
                return Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + @"DocFiles\";
            }
        }
    }

    /// <summary>
    /// Both the load and save paths write page files into UnpackDirectory, and that folder must
    /// stay in place while pages reference files inside it.
    /// </summary>
    internal class DCDocumentLoader : PageLoader, IDisposable
    {
        /// <summary>
        /// GetZEDPassword picks one of these 24 entries using the document id.
        /// </summary>
        private readonly static string[] PASSWORD_KEYS = {"<ZED_KEY_PART_01>", "<ZED_KEY_PART_02>", "<ZED_KEY_PART_03>", "<ZED_KEY_PART_04>", "<ZED_KEY_PART_05>", "<ZED_KEY_PART_06>", "<ZED_KEY_PART_07>", "<ZED_KEY_PART_08>",
                   "<ZED_KEY_PART_09>", "<ZED_KEY_PART_10>", "<ZED_KEY_PART_11>", "<ZED_KEY_PART_12>", "<ZED_KEY_PART_13>", "<ZED_KEY_PART_14>", "<ZED_KEY_PART_15>", "<ZED_KEY_PART_16>", "<ZED_KEY_PART_17>", "<ZED_KEY_PART_18>",
                   "<ZED_KEY_PART_19>", "<ZED_KEY_PART_20>", "<ZED_KEY_PART_21>", "<ZED_KEY_PART_22>", "<ZED_KEY_PART_23>", "<ZED_KEY_PART_24>"};
        
        private const string DC_FILE_METADATA = "MetaData";
        private const string DC_PAGE_EXTENSION = ".DCP";
        private const int PAGE_NAME_RADIX = 36;
        /// <summary>
        /// Pages whose uncompressed length is above this many bytes (500,000,000) are extracted
        /// straight to disk instead of being inflated in memory.
        /// </summary>
        private const uint MAX_ALLOWABLE_INMEMORY_EXTRACT_SIZE = 500000000;

        /// <summary>
        /// Counter appended to every generated page file name. It is incremented before use, so the
        /// first name ends in 2.
        /// </summary>
        private int _nextUsePage = 1;

        private static DCDocumentLoader _staticInstance = null;
        /// <summary>
        /// The shared instance is created on first read and reused after that. Its temp folder is
        /// only removed when it is disposed or finalized.
        /// </summary>
        internal static DCDocumentLoader GetStaticInstance
        {
            get
            {
                if (_staticInstance == null)
                {
                    _staticInstance = new DCDocumentLoader();
                }
                return _staticInstance;
            }
        }

        /// <summary>
        /// Creates a fresh temp folder through DCTempFilesManager, and every unpacked page of this
        /// instance goes there.
        /// </summary>
        internal DCDocumentLoader()
            :base(new DCFileNameGenerator())
        {
            SetupUnpackDirectory();
        }

        /// <summary>
        /// The finalizer and Dispose both delete the temp folder, so files handed out as PageData
        /// stop existing once either one runs.
        /// </summary>
        ~DCDocumentLoader()
        {
            CleanupUnpackDirectory();
        }

        public void Dispose()
        {
            CleanupUnpackDirectory();
        }

        public bool ZFileExists(int documentId)
        {
            if (File.Exists(GetExistingDCFileName(documentId)))
                return true;
            return false;
        }

        /// <summary>
        /// Opens the archive and closes it at once, to check that it can be read with the right
        /// password. A file that does not exist counts as unpackable, and any exception gives
        /// false.
        /// </summary>
        internal bool CanBeUnpacked(int documentId)
        {
            try
            {
                string fileName = (NameGenerator as DCFileNameGenerator).GetExistingDCFileName(documentId);
                if (File.Exists(fileName))
                {
                    (OpenZipForRead(fileName, documentId)).CloseZip();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public DCXML LoadPageDocuments(int documentId, EDocumentFormat defaultFormat)
        {
            string fileName = GetExistingDCFileName(documentId);
            return LoadPageData(documentId, defaultFormat, fileName);
        }

        /// <summary>
        /// Returns the parsed pages with PageData filled in: file paths for binary pages and
        /// strings for text pages. Every exception is logged and swallowed, and the method returns
        /// whatever pagesData held at that point: null if the metadata was never read, or a partly
        /// loaded list if it failed later.
        /// </summary>
        internal DCXML LoadPageData(int documentId, EDocumentFormat defaultFormat, string documentFileName)
        {
            DCXML pagesData = null;

            try
            {
                if (!File.Exists(documentFileName))
                {
                    throw new FileNotFoundException();
                }

                using (Zip zip = OpenZipForRead(documentFileName, documentId))
                {

                    // Progress events are only switched on when someone listens. The handler is
                    // removed again after the final 100 percent report.
                    if (DCDocument.IsPageFileUpdateListenersRegistered)
                    {
                        zip.EnableEvents = true;
                        zip.OnPercentDone += new Zip.PercentDoneEventHandler(OnUnzipPercentDone);
                    }

                    // Also rebuilds the metadata when the entry is missing or lists fewer pages
                    // than there are page entries.
                    pagesData = ExtractMetaData(defaultFormat, zip);

                    if (pagesData == null || pagesData.Pages == null)
                    {
                        throw new Exception("Unable to extract metadata.");
                    }

                    // Reports 5 percent once the metadata is parsed. The per-page reports in
                    // GeneratePreviewData then fill in the rest.
                    zip.FirePercentDone(zip, new PercentDoneEventArgs(5));

                    GeneratePreviewData(pagesData, zip);

                    zip.FirePercentDone(zip, new PercentDoneEventArgs(100));
                    zip.OnPercentDone -= OnUnzipPercentDone;

                    // Loading fills in PageData, so the modified flag is cleared afterwards so the
                    // document does not look edited.
                    pagesData.Modified = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in DCDocumentLoader.LoadDocument for " + documentFileName + " : " + ex.Message);
            }
            return pagesData;
        }

        /// <summary>
        /// Walks the metadata pages in order and matches each to the archive entry with the same
        /// 1-based page number. The list can grow while this runs, because a TIFF page is replaced
        /// by its split pages.
        /// </summary>
        protected void GeneratePreviewData(DCXML pagesData, Chilkat.Zip zip)
        {
            List<DCPage> pages = pagesData.Pages;
            // Number of pages added by TIFF splits so far. Subtracting it keeps the list index
            // tied to the archive entry number.
            int splitOffset = 0;
            for (int pageIndex = 0; pageIndex < pages.Count; pageIndex++)
            {
                DCPage pageInfo = pages[pageIndex];
                ZipEntry pageEntry;
                string pagefileName;
                // The entry can be null when a page is missing; such a page is skipped.
                pageEntry = GetEntryForPageNumber(zip, pageIndex + 1 - splitOffset, out pagefileName);
                if (pageEntry == null)
                {
                    continue;
                }

                switch (pageInfo.Type)
                {
                    case EDocumentFormat.doc_Image:
                        pageInfo.PageData = ExtractPageEntryToFile(pageInfo, pagefileName, pageEntry);

                        if (ImageImporter.IsTIFFile(pageInfo.OriginalFileName))
                        {
                            // Example: if page 1 is a 3-page TIFF, it is replaced by 3 pages at
                            // indexes 0 to 2, pageIndex jumps to 2 and splitOffset becomes 2. The
                            // next pass has pageIndex 3 and reads entry 3 + 1 - 2 = 2.
                            ICollection<DCPage> newPages = GetTiffPages(pageInfo);
                            if (newPages.Count > 1)
                            {
                                pagesData.Pages.RemoveAt(pageIndex);
                                pagesData.Pages.InsertRange(pageIndex, newPages);
                                pageIndex = pageIndex + (newPages.Count - 1);
                                splitOffset += newPages.Count - 1;
                            }
                        }
                        break;
                    case EDocumentFormat.doc_XMLTx:
                    case EDocumentFormat.doc_ExchangeFormTx:
                    case EDocumentFormat.doc_ExchangeFormDetails:
                    case EDocumentFormat.doc_iTeroReport:
                        // Text-based formats are kept in memory as an ASCII string instead of
                        // being written to a file.
                        pageInfo.PageData = pageEntry.UnzipToString(0, Encoding.ASCII.EncodingName);
                        break;
                    default:
                        pageInfo.PageData = ExtractPageEntryToFile(pageInfo, pagefileName, pageEntry);
                        break;
                }

                // Percentage of the current list count, capped at 100. The count can grow after a
                // split, so the value can drop between two reports.
                zip.FirePercentDone(zip, new PercentDoneEventArgs(Math.Min((((pageIndex + 1) * 100) / pages.Count), 100)));
            }
        }

        /// <summary>
        /// Splits a TIFF page into one page per image. Each new page copies the orientation, type
        /// and create date of the source page and is saved as a JPEG at quality 80 in the unpack
        /// folder.
        /// </summary>
        private ICollection<DCPage> GetTiffPages(DCPage tiffPage)
        {
            List<DCPage> newPages = new List<DCPage>(from img in ImageImporter.UnpackTiffPages(tiffPage.PageData.ToString())
                                             select new DCPage{ CachedImage = img,
                                             Orientation = tiffPage.Orientation,
                                             Type = tiffPage.Type,
                                             PageData = tiffPage.PageData,
                                             PageCreateDate = tiffPage.PageCreateDate });

            for (int i = 0; i < newPages.Count; i++)
            {
                // The index is 0-based here, so for "scan.tif" with 3 images the names run from
                // scan_0of3.jpg to scan_2of3.jpg.
                newPages[i].OriginalFileName = Path.Combine(UnpackDirectory, string.Format("{0}_{1}of{2}.jpg", Path.GetFileNameWithoutExtension(tiffPage.OriginalFileName), i, newPages.Count));
                try
                {
                    ImageExporter.SaveToFile(newPages.ElementAt(i).OriginalFileName, newPages.ElementAt(i).CachedImage, ImageFormat.Jpeg, 80);
                    newPages[i].PageData = newPages[i].OriginalFileName;
                }
                catch (Exception ex)
                {
                    // If saving fails, the page keeps the PageData of the TIFF and only its cached
                    // image differs.
                    Console.WriteLine("[E]unable to resave cached image as jpeg : " + ex.Message);
                }
            }
            return newPages;
        }

        /// <summary>
        /// ZED-format files are opened with a password derived from the document id. Any other file
        /// goes to the base open without a password.
        /// </summary>
        protected Zip OpenZipForRead(string documentFileName, int documentId)
        {
            if ((NameGenerator as DCFileNameGenerator).IsZedFormat(documentFileName))
            {
                return OpenZEDForRead(documentFileName, documentId);
            }
            return OpenZipForRead(documentFileName);
        }

        protected Zip OpenZEDForRead(string fileName, int keyId)
        {
            string password = GetZEDPassword(keyId);
            Zip zip = OpenZipForRead(fileName, password);
            // The flag is cleared after any open that used the per-document password.
            LastOpenedFileUsedCurrentPassword = false;
            return zip;
        }

        /// <summary>
        /// Index is the absolute value of id mod 24, and the id's last digit is appended. For id 50
        /// that is entry 2 followed by "0". For id -7 it is entry 7 followed by "-7", because C# %
        /// keeps the sign.
        /// </summary>
        private string GetZEDPassword(int documentId)
        {
            return PASSWORD_KEYS[Math.Abs(documentId % 24)] + ((documentId % 10).ToString());
        }

        protected string GetEntryNameForPageNumber(int pageNumber)
        {
            return pageNumber + DC_PAGE_EXTENSION;
        }

        protected string GetAltEntryNameForPageNumber(int pageNumber)
        {
            return pageNumber.ConvertToRadixString(PAGE_NAME_RADIX) + DC_PAGE_EXTENSION;
        }

        /// <summary>
        /// Looks for the decimal name first, for example "12.DCP". From page 10 upward it then
        /// tries the base-36 name that the save code writes for text and OLE pages, since below 10
        /// the two spellings would name the same entry.
        /// </summary>
        protected ZipEntry GetEntryForPageNumber(Chilkat.Zip zip, int pageNumber, out string pagefileName)
        {
            pagefileName = GetEntryNameForPageNumber(pageNumber);
            ZipEntry pageEntry = zip.GetEntryByName(pagefileName);
            if (pageEntry == null)
            {
                if (pageNumber >= 10)
                {
                    pagefileName = GetAltEntryNameForPageNumber(pageNumber);
                    pageEntry = zip.GetEntryByName(pagefileName);
                }
                if (pageEntry == null) Console.WriteLine("A page was missing from the ZED file, Missing page load skipped");
            }
            return pageEntry;
        }

        /// <summary>
        /// Extracts every page into extractDir. A missing archive is only logged and still returns
        /// true. False means an exception happened or at least one page failed to extract.
        /// </summary>
        internal bool DumpDocFiles(int documentId, string extractDir)
        {
            bool errorsEncountered = false;
            string fileName = (NameGenerator as DCFileNameGenerator).GetExistingDCFileName(documentId);

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    using (Zip zip = OpenZipForRead(fileName, documentId))
                    {
                        DCXML pagesData = ExtractMetaData(zip, documentId);

                        for (int i = 1; i <= pagesData.Pages.Count; i++)
                        {
                            // The error flag is threaded through each call, so one failed page
                            // keeps the final result false even if later pages succeed.
                            errorsEncountered = DumpPage(extractDir, errorsEncountered, zip, pagesData, i, documentId);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Missing File Skipped : " + fileName);
                }
            }
            catch (Exception ex)
            {
                errorsEncountered = true;
                Console.WriteLine("Error in DCDocumentLoader.LoadDocument for " + fileName + " : " + ex.Message);
            }
            return !errorsEncountered;
        }

        /// <summary>
        /// Names the output file after the stored original file name when that name stays inside
        /// extractDir. Otherwise only its bare file name is used, and when that is also rejected or
        /// blank the name becomes "Page{i}" plus the default extension for the document's format.
        /// </summary>
        private bool DumpPage(string extractDir, bool errorsEncountered, Zip zip, DCXML pageData, int i, int documentId)
        {
            string pagefileName;
            ZipEntry pageEntry = GetEntryForPageNumber(zip, i, out pagefileName);
            if (pageEntry != null)
            {
                string entryName = pageData.Pages[i - 1].OriginalFileName;
                // A name such as "..\x.txt" resolves outside the folder, so it is cut down to
                // "x.txt" and checked again.
                if (!string.IsNullOrWhiteSpace(entryName) && !IsInsideFolder(extractDir, entryName))
                {
                    entryName = Path.GetFileName(entryName);
                    if (!IsInsideFolder(extractDir, entryName))
                    {
                        entryName = null;
                    }
                }
                pageEntry.FileName = entryName;
                if (string.IsNullOrWhiteSpace(pageEntry.FileName))
                {
                    DCDocumentRecord docRec = new DCDocumentRecord(documentId);
                    pageEntry.FileName = "Page" + i.ToString() + GetDefaultFileExtension(docRec.DocumentFormat);
                }
                if (!pageEntry.Extract(extractDir))
                {
                    errorsEncountered = true;
                }
            }
            return errorsEncountered;
        }

        /// <summary>
        /// Resolves both paths to full form and tests whether the target starts with the folder,
        /// ignoring case. An empty folder means the current directory, and any path exception gives
        /// false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string fileName)
        {
            try
            {
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                // The trailing separator stops a folder such as C:\out from matching a sibling
                // such as C:\outer.
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                string target = Path.GetFullPath(Path.Combine(baseFull, fileName));
                return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds UnpackDirectory + pagefileName + counter + extension. The extension comes from
        /// the original file name, or from the page type when there is none. Example: "3.DCP",
        /// counter 2 and original "a.png" give UnpackDirectory + "3.DCP2.png". A stale file with
        /// that name is deleted first.
        /// </summary>
        internal string GenerateNewPageFileName(DCPage currentPage, string pagefileName)
        {
            _nextUsePage++;
            string newFileName = UnpackDirectory + pagefileName + _nextUsePage.ToString();
            if (string.IsNullOrEmpty(currentPage.OriginalFileName))
            {
                newFileName = newFileName + GetDefaultFileExtension(currentPage.Type);
            }
            else
            {
                newFileName = newFileName + Path.GetExtension(currentPage.OriginalFileName);
            }
            if (File.Exists(newFileName))
            {
                try
                {
                    File.Delete(newFileName);
                }
                catch
                {
                    Console.WriteLine("Error creating default name, this indicates that the file is incorrectly still locked");
                    // If the existing file cannot be deleted, a random-number name with the type's
                    // default extension is used instead.
                    newFileName = new Random().Next().ToString() + GetDefaultFileExtension(currentPage.Type);
                    newFileName = UnpackDirectory + newFileName;
                }
            }
            
            return newFileName;
        }

        /// <summary>
        /// Falls back to ".DCP" and logs when the helper has no extension for the format.
        /// </summary>
        private static String GetDefaultFileExtension(EDocumentFormat defaultFormat)
        {
            string extension = DocumentExtensionHelper.GetDefaultExtension(defaultFormat);
            if (string.IsNullOrWhiteSpace(extension))
            {
                extension = DC_PAGE_EXTENSION;
                Console.WriteLine("Invalid document format encountered in page loader.");
            }
            return extension;
        }

        /// <summary>
        /// Writes every page into a fresh archive. Both the metadata and the page entries come
        /// from the prepared list.
        /// </summary>
        public bool SavePageDocuments(DCDocument document)
        {
            try
            {
                int documentId = document.DocumentId;
                // The second argument is passed to the base class's OpenZipForWrite, which
                // supplies the archive. Every exception below ends up in the catch and gives
                // false.
                using (Chilkat.Zip zip = OpenZipForWrite(documentId, true))
                {
                    if (DCDocument.IsPageFileUpdateListenersRegistered)
                    {
                        zip.EnableEvents = true;
                        zip.OnPercentDone += new Zip.PercentDoneEventHandler(ZipPercentUpdate);
                    }

                    DCXML pagesData = new DCXML();
                    pagesData.Pages = document.Pages;
                    // Splits TIFFs and removes duplicate pages. The resulting list drives both the
                    // metadata and the page entries, so the two stay aligned by position.
                    List<DCPage> pagesForMetaData = PrepDocumentPagesBeforeWrite(document);
                    pagesData.Pages = pagesForMetaData;
                    // The metadata entry is appended first, so page entries start at index 1.
                    // AddImageToZip relies on this when it renames by index.
                    AddMetaDataFileToZip(zip, pagesData);

                    int pageNumber = 1;
                    foreach (DCPage pageInfo in pagesForMetaData)
                    {
                        switch (pageInfo.Type)
                        {
                            case EDocumentFormat.doc_Image:
                                AddImageToZip(zip, pageNumber, pageInfo);
                                break;
                            case EDocumentFormat.doc_OleObject:
                            case EDocumentFormat.doc_OleText:
                            case EDocumentFormat.doc_OleFigures:
                            case EDocumentFormat.doc_OleOrtho:
                                AddOLETypeToZip(document, zip, pageNumber, pagesForMetaData, pageInfo);
                                break;
                            case EDocumentFormat.doc_XMLTx:
                            case EDocumentFormat.doc_ExchangeFormTx:
                            case EDocumentFormat.doc_ExchangeFormDetails:
                            case EDocumentFormat.doc_iTeroReport:
                                // Text pages are written under base-36 names. Encoding is tried as
                                // ASCII first, then UTF-8, and if both calls return null the
                                // archive's LastErrorText is thrown.
                                if (zip.AppendString2(pageNumber.ConvertToRadixString(PAGE_NAME_RADIX) + DC_PAGE_EXTENSION, (string)pageInfo.PageData, Encoding.ASCII.EncodingName) == null)
                                {
                                    Console.WriteLine("[W]Unable to create text entry with default encoding trying UTF8");
                                    if (zip.AppendString2(pageNumber.ConvertToRadixString(PAGE_NAME_RADIX) + DC_PAGE_EXTENSION, (string)pageInfo.PageData, Encoding.UTF8.EncodingName) == null) throw new Exception(zip.LastErrorText);
                                }
                                break;
                            default:
                                // Any other page type aborts the whole save, which then returns
                                // false through the catch.
                                throw new NotSupportedException("cannot unpack unsupported document type.");
                        }
                        pageNumber++;
                    }
                    // The archive's temp directory is set to the system temp path before
                    // WriteAndClose writes the archive.
                    zip.TempDir = Path.GetTempPath();
                    bool success = WriteAndClose(zip, documentId);
                    ZipPercentUpdate(zip, new PercentDoneEventArgs(100));
                    pagesData.Modified = false;
                    return success;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to write the document page information to the ZED file: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The old ZED file for this id is deleted only after the base write reports success, so a
        /// failed write leaves it in place.
        /// </summary>
        protected override bool WriteAndClose(Zip zip, int keyId)
        {
            bool success = base.WriteAndClose(zip, keyId);
            if (success)
            {
                DeleteZedFileIfItExists(keyId);
            }
            return success;
        }

        /// <summary>
        /// Serializes the page list as XML and stores it as an ASCII string entry named "MetaData".
        /// </summary>
        protected void AddMetaDataFileToZip(Chilkat.Zip zip, DCXML pagesData)
        {
            string metadataString = new XLMGenerator().ToXML(pagesData);
            zip.AppendString2(DC_FILE_METADATA, metadataString, Encoding.ASCII.EncodingName);
        }

        /// <summary>
        /// Copies the page's source file into the unpack folder under its base-36 entry name and
        /// appends that file to the archive. PageData must be a path to an existing file.
        /// </summary>
        private void AddOLETypeToZip(DCDocument document, Zip zip, int i, List<DCPage> pages, DCPage page)
        {
            string pagefileName = i.ConvertToRadixString(PAGE_NAME_RADIX) + DC_PAGE_EXTENSION;
            string originalFileName = Path.Combine(UnpackDirectory, i.ConvertToRadixString(PAGE_NAME_RADIX) + DC_PAGE_EXTENSION);
            try
            {
                // Attributes on an older copy are reset to Normal first so the overwrite below can
                // succeed. A failure there is only logged.
                if (File.Exists(originalFileName))
                {
                    File.SetAttributes(originalFileName, FileAttributes.Normal);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to change file attributes of temp file : " + ex.Message);
            }
            File.Copy(page.PageData as string, originalFileName, true);
            zip.AppendFiles(originalFileName, false);
            // Re-copies the page to a fresh unpacked name and repoints the written page's
            // PageData to it.
            string unpackedFile = GenerateNewPageFileName(page, pagefileName);
            File.Copy(originalFileName, unpackedFile, true);

            page.PageData = unpackedFile;
        }

        /// <summary>
        /// Gives blank image names a default "ImagePage{n}.jpg", replaces each TIFF with its split
        /// JPEG pages, and then keeps only the first page for each distinct PageData value.
        /// </summary>
        private List<DCPage> PrepDocumentPagesBeforeWrite(DCDocument document)
        {
            DCXML pagesData = new DCXML();
            pagesData.Pages = document.Pages;
            for (int i = 0; i < pagesData.Pages.Count; )
            {
                DCPage page = pagesData.Pages[i];
                // The counter is raised before the switch, so i is the 1-based page number used in
                // default names, and i-1 is the current index. Pages inserted from a split are
                // visited next, and their .jpg names are not seen as TIFF again.
                i++;
                switch (page.Type)
                {
                    case EDocumentFormat.doc_Image:
                        if (string.IsNullOrWhiteSpace(page.OriginalFileName))
                        {
                            page.OriginalFileName = string.Format("ImagePage{0}.jpg", i);
                        }
                        
                        if (ImageImporter.IsTIFFile(page.OriginalFileName))
                        {
                            ICollection<DCPage> newPages = GetTiffPages(page);
                            int j = 0;
                            foreach (DCPage pageFromTiff in newPages)
                            {
                                j++;
                                // The name is built from the split page's own name, so
                                // "scan_0of3.jpg" becomes "scan_0of3_1of3.jpg" here, with a
                                // 1-based count.
                                string outFileName = string.Format("{0}_{1}of{2}.jpg", Path.GetFileNameWithoutExtension(pageFromTiff.OriginalFileName), j, newPages.Count);
                                pageFromTiff.PageData = Path.Combine(UnpackDirectory, outFileName);
                                pageFromTiff.OriginalFileName = outFileName;
                                ImageExporter.SaveToFile((string)pageFromTiff.PageData, pageFromTiff.CachedImage, ImageFormat.Jpeg, 80);
                            }
                            pagesData.Pages.RemoveAt(i-1);
                            pagesData.Pages.InsertRange(i-1, newPages);
                        }
                        break;
                    default:
                        break;
                }
            }
            // Pages that share the same PageData, for example the same file path, collapse to the
            // first one. This can shorten the list.
            pagesData.Pages = pagesData.Pages.GroupBy(p => p.PageData).Select(g => g.FirstOrDefault()).ToList();
            return pagesData.Pages;
        }

        /// <summary>
        /// Pages with blank PageData add nothing. If the file is gone but a cached image exists,
        /// the image is first saved as PNG at that path.
        /// </summary>
        protected void AddImageToZip(Zip zip, int i, DCPage page)
        {
            string fileName = page.PageData as string;
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                if (!File.Exists(fileName) && page.CachedImage != null)
                {
                    ImageExporter.SaveToFile(fileName, page.CachedImage, ImageFormat.Png, 100);
                }
                if (zip.AppendFiles(fileName, false))
                {
                    // Index i equals the page number because the metadata occupies index 0. The
                    // entry is renamed to the decimal name, for example "1.DCP".
                    zip.GetEntryByIndex(i).FileName = i + DC_PAGE_EXTENSION;
                }
                else
                {
                    throw new Exception("Unable to add image to zeni " + zip.LastErrorText);
                }
            }
        }

        /// <summary>
        /// The ZED name comes from the name generator with its second argument set to false. A
        /// failed delete is logged, not thrown.
        /// </summary>
        protected void DeleteZedFileIfItExists(int documentId)
        {
            try
            {
                var dcDocId = NameGenerator as DCFileNameGenerator;
                string zedFileName = dcDocId.GetDCZedFileName(documentId, false);
                if (File.Exists(zedFileName))
                {
                    File.Delete(zedFileName);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error deleting old ZED File : " + ex.Message);
            }
        }

        internal string GetExistingDCFileName(int documentId)
        {
            var dcDocId = NameGenerator as DCFileNameGenerator;
            return dcDocId.GetExistingDCFileName(documentId);
        }

        internal int GetDCIdFromFileName(string zedFile)
        {
            return NameGenerator.GetKeyIdFileName(zedFile);
        }
        /// <summary>
        /// Exceptions thrown by listeners are caught and logged here so they cannot abort a save.
        /// The load-side handler below has no such guard.
        /// </summary>
        private static void ZipPercentUpdate(object source, PercentDoneEventArgs args)
        {
            try
            {
                DCDocument.OnPageFileUpdate("Saving document pages", args.PercentDone);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Update save failed : " + ex.Message);
            }
        }

        private static void OnUnzipPercentDone(object sender, PercentDoneEventArgs args)
        {
            DCDocument.OnPageFileUpdate("Load document pages", args.PercentDone);
        }

        /// <summary>
        /// Recreates the metadata when the entry is missing. If the parsed list has fewer pages
        /// than the archive has entries minus the metadata entry, it discards that list and builds
        /// default pages from the entry count.
        /// </summary>
        protected static DCXML ExtractMetaData(EDocumentFormat defaultFormat, Zip zip)
        {
            ZipEntry metadataEntry = zip.GetEntryByName(DC_FILE_METADATA);
            if (metadataEntry == null)
            {

                metadataEntry = RegenerateMetaData(defaultFormat, zip);
            }

            DCXML pageData = UnpackMetaDataFromZipEntry(defaultFormat, zip, metadataEntry);

            if (pageData.Pages.Count < zip.NumEntries - 1)
            {
                return GenerateMetaDataDCXMLClass(defaultFormat, zip, true);
            }
            return pageData;
        }
        
        /// <summary>
        /// If the XML cannot be parsed, the bad entry is deleted and rebuilt from the remaining
        /// entries, so original names and orientation are lost.
        /// </summary>
        private static DCXML UnpackMetaDataFromZipEntry(EDocumentFormat defaultFormat, Zip zip, ZipEntry metadataEntry)
        {
            DCXML pagesData;
            try
            {
                string metadataString = metadataEntry.UnzipToString(0, System.Runtime.InteropServices.CharSet.Ansi.ToString());
                pagesData = (DCXML)new XLMGenerator().ToClass(typeof(DCXML), metadataString);
            }
            catch (Exception)
            {
                zip.DeleteEntry(zip.GetEntryByName(DC_FILE_METADATA));
                metadataEntry = RegenerateMetaData(defaultFormat, zip);
                string metadataString = metadataEntry.UnzipToString(0, System.Runtime.InteropServices.CharSet.Ansi.ToString());
                pagesData = (DCXML)new XLMGenerator().ToClass(typeof(DCXML), metadataString);
            }
            return pagesData;
        }

        /// <summary>
        /// Used by DumpDocFiles. When metadata is missing, the format comes from the document
        /// record if one exists, otherwise doc_Image. Existing metadata is parsed without the
        /// page-count check.
        /// </summary>
        private static DCXML ExtractMetaData(Zip zip, int documentId)
        {
            DCXML pagesData = null;
            ZipEntry metadataEntry = zip.GetEntryByName(DC_FILE_METADATA);
            EDocumentFormat defaultFormat = EDocumentFormat.doc_Image;
            if (metadataEntry == null)
            {
                DCDocumentRecord docRecord = new DCDocumentRecord(documentId);
                if (docRecord.DocId != 0)
                {
                    defaultFormat = docRecord.DocumentFormat;
                }
                pagesData = ExtractMetaData(defaultFormat, zip);
            }
            else
            {
                pagesData = UnpackMetaDataFromZipEntry(defaultFormat, zip, metadataEntry);
            }
            return pagesData;
        }

        /// <summary>
        /// Makes one default page per entry already present, before the new metadata entry is
        /// appended. For example, 3 page entries give Page1 to Page3 with the format's extension,
        /// and the archive then holds 4 entries.
        /// </summary>
        private static ZipEntry RegenerateMetaData(EDocumentFormat defaultFormat, Zip zip)
        {
            DCXML metaDataClass = new DCXML();
            for (int i = 0; i < zip.NumEntries; i++)
            {
                DCPage pageInfo = new DCPage();
                pageInfo.Type = defaultFormat;
                pageInfo.OriginalFileName = string.Format("Page{0}{1}", i + 1, GetDefaultFileExtension(defaultFormat));
                metaDataClass.Pages.Add(pageInfo);
            }
            string metadataString = new XLMGenerator().ToXML(metaDataClass);
            zip.AppendString2(DC_FILE_METADATA, metadataString, Encoding.ASCII.EncodingName);
            ZipEntry metadataEntry = zip.GetEntryByName(DC_FILE_METADATA);
            Console.WriteLine("Meta data entry missing regenerating.  Some data such as original filename and orientation will be lost.");
            return metadataEntry;
        }

        private static DCXML GenerateMetaDataDCXMLClass(EDocumentFormat defaultFormat, Zip zip, bool hasMetaDataEntry)
        {
            DCXML metaDataClass = new DCXML();
            // Entry 0 is skipped when it is taken to be the metadata, so numbering starts at Page1
            // and one page is created per remaining entry.
            for (int i = hasMetaDataEntry ? 1 : 0; i < zip.NumEntries; i++)
            {
                DCPage pageInfo = new DCPage();
                pageInfo.Type = defaultFormat;
                pageInfo.OriginalFileName = "Page" + i.ToString() + GetDefaultFileExtension(defaultFormat);
                metaDataClass.Pages.Add(pageInfo);
            }
            return metaDataClass;
        }

        /// <summary>
        /// Extracts the entry into the unpack folder under its stored name and then moves it to a
        /// freshly generated name. Extraction failure throws.
        /// </summary>
        private string DoDirectUnpack(DCPage page, string pageFileName, Chilkat.ZipEntry pageEntry)
        {
            string fileName = GenerateNewPageFileName(page, pageFileName);
            if (pageEntry.ExtractInto(UnpackDirectory))
            {
                File.Move(Path.Combine(UnpackDirectory, pageEntry.FileName), fileName);
            }
            else
            {
                throw new Exception("Unable to decompress ZENI entry.");
            }
            return fileName;
        }

        /// <summary>
        /// Returns the path of the extracted file. Large entries, and entries that inflate to null
        /// or empty, go through the disk-based extraction instead of memory.
        /// </summary>
        protected string ExtractPageEntryToFile(DCPage page, string pagefileName, Chilkat.ZipEntry pageEntry)
        {
            if (pageEntry.UncompressedLength > MAX_ALLOWABLE_INMEMORY_EXTRACT_SIZE)
            {
                return DoDirectUnpack(page, pagefileName, pageEntry);
            }
            byte[] fileData = pageEntry.Inflate();
            if (fileData == null || fileData.Length == 0)
            {
                return DoDirectUnpack(page, pagefileName, pageEntry);
            }
            else
            {
                string outputFileName = GenerateNewPageFileName(page, pagefileName);
                File.WriteAllBytes(outputFileName, fileData);
                return outputFileName;
            }
        }

        /// <summary>
        /// UnpackDirectory must be set before any page is extracted or written.
        /// </summary>
        private void SetupUnpackDirectory()
        {
            UnpackDirectory = DCTempFilesManager.Instance.CreateNewTempFolder();
        }

        internal void CleanupUnpackDirectory()
        {
            DCTempFilesManager.Instance.DeleteTempFolder(UnpackDirectory);
        }
    }
}
