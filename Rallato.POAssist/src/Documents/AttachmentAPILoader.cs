/*
 * Stores attachment images as JPEG entries inside one zip archive per target id, and also unpacks,
 * deletes, copies and moves those archives. The archive path comes from the name generator passed
 * to the base class. Adding an image loads or resizes it, writes it to a temporary JPEG and drops
 * any entry with the same name. It then appends the file, writes and closes the archive, removes
 * the temporary file and applies inherited permissions. Entry names come from the record's source
 * and key, so a record always replaces its own entry. Most operations hold lockObject, and since
 * C# locks are reentrant, helpers that lock again do not block.
 */
using Chilkat;
using Rallato.Common.Claims;
using Rallato.Common.Documents;
using Rallato.Imaging;
using SD = System.Diagnostics;
using SI = System.IO;

namespace Rallato.POAssist.Documents
{
    using System;
    using System.Drawing;
    using Rallato.PORep.Claims;
    using Rallato.Shared.Nondb;
    using Rallato.Persist.Common;

    class AttachmentAPILoader : PageLoader
    {
        /// <summary>
        /// Serializes archive operations made through this instance only; another loader built for
        /// the same target has its own lock object.
        /// </summary>
        readonly object lockObject = new object();

        /// <summary>
        /// The target type only selects the archive directory, through AttachmentAPINameGenerator.
        /// </summary>
        internal AttachmentAPILoader(ElectronicAttachmentTarget eTargetType) :
                base(new AttachmentAPINameGenerator(eTargetType))
        {
        }

        /// <summary>
        /// Loads the file through SafeLoadDisplayImage with maxResolution as the limit, then stores
        /// it as the record's JPEG entry; write errors are logged and rethrown to the caller.
        /// </summary>
        public void AddImageFileToDocument(IAttachmentData attachRecord, string fileName, int maxResolution)
        {
            lock (lockObject)
            {
                // The using block disposes the Zip even when CreateTempFileAndAddItToZip throws.
                using (Zip zip = OpenZipForWrite(NameGenerator.GetFileName(attachRecord.TargetId)))
                {
                    Image img = ImageImporter.SafeLoadDisplayImage(fileName, maxResolution);
                    CreateTempFileAndAddItToZip(attachRecord, img, zip);
                }
            }
        }

        /// <summary>
        /// Same as the file overload, but shrinks the in-memory image with
        /// ResizeImageMaintainAspectRatio, using maxResolution as both the width and the height
        /// limit.
        /// </summary>
        public void AddImageFileToDocument(IAttachmentData attachRecord, Image image, int maxResolution)
        {
            lock (lockObject)
            {
                using (Zip zip = OpenZipForWrite(NameGenerator.GetFileName(attachRecord.TargetId)))
                {

                    Image processedImage = ImageFilters.ResizeImageMaintainAspectRatio(image, maxResolution, maxResolution);
                    CreateTempFileAndAddItToZip(attachRecord, processedImage, zip);
                }
            }
        }

        /// <summary>
        /// Called with lockObject already held; the nested lock succeeds because the lock is
        /// reentrant.
        /// </summary>
        private void CreateTempFileAndAddItToZip(IAttachmentData attachRecord, Image image, Zip zip)
        {
            lock (lockObject)
            {
                try
                {
                    // The temp file takes the entry's own name, such as SCAN~12.JPG, because
                    // AppendOneFileOrDir without extra path stores the file under its bare name,
                    // which GetEntry later looks up.
                    string filePath = SI.Path.Combine(SI.Path.GetTempPath(), GetEntryFileName(attachRecord));

                    // Saved as JPEG at quality 100 to match the .JPG entry name.
                    ImageExporter.SaveToFile(filePath, image, System.Drawing.Imaging.ImageFormat.Jpeg, 100);
                    // Dropping an existing entry with the same name first means re-adding a record
                    // replaces its image instead of leaving two entries.
                    DeleteItemFromOpenedZip(attachRecord, zip);
                    // Chilkat reports failure by returning false, so both the append and the write
                    // turn false into an IOException carrying LastErrorText.
                    if (!zip.AppendOneFileOrDir(filePath, false))
                    {
                        throw new SI.IOException(zip.LastErrorText);
                    }
                    if (!zip.WriteZipAndClose())
                    {
                        throw new SI.IOException(zip.LastErrorText);
                    }
                    // The temporary JPEG is removed only after the archive is written; if an
                    // earlier step throws, the temp file remains.
                    SI.File.Delete(filePath);
                    // Applied to the archive path after it has been written and closed.
                    SetInheritPermissions(zip.FileName);

                }
                catch (Exception ex)
                {
                    // Failures are logged and passed on to the caller.
                    Console.WriteLine(String.Format("[E]CreateTempFileAndAddItToZIp() failed : {0}", ex));
                    throw;
                }
            }
        }

        /// <summary>
        /// Sums UncompressedLength over every entry of the target's archive without inflating
        /// anything, so an archive with no entries gives 0.
        /// </summary>
        public double GetTotalFileSize(int claimId)
        {
            lock (lockObject)
            {
                double totalFileSize = 0;
                using (Zip zip = OpenZipForRead(NameGenerator.GetFileName(claimId)))
                {
                    int numEntries = zip.NumEntries;
                    for (int i = 0; i < numEntries; i++)
                    {
                        ZipEntry entry = zip.GetEntryByIndex(i);
                        totalFileSize += entry.UncompressedLength;
                    }
                }
                return totalFileSize;
            }
        }

        /// <summary>
        /// Removes the item from document.
        /// </summary>
        /// <param name="attachRecord">The attach record.</param>
        public void RemoveItemFromDocument(IAttachmentData attachRecord)
        {
            lock (lockObject)
            {
                try
                {
                    // Emptiness is captured while the archive is open, and the file is deleted
                    // only after the using block has closed it.
                    bool isZipFileEmpty = false;
                    using (Zip zip = OpenZipForWrite(attachRecord.TargetId))
                    {
                        // A record with no entry leaves the archive contents unchanged.
                        DeleteItemFromOpenedZip(attachRecord, zip);
                        if (zip.NumEntries == 0)
                        {
                            isZipFileEmpty = true;
                        }
                        zip.WriteZipAndClose();
                    }

                    // Removes the archive file once its last entry is gone; a failed delete is
                    // logged and ignored.
                    if (isZipFileEmpty && SI.File.Exists(NameGenerator.GetFileName(attachRecord.TargetId)))
                    {
                        try
                        {
                            SI.File.Delete(NameGenerator.GetFileName(attachRecord.TargetId));
                        }
                        catch(Exception e)
                        {
                            Console.WriteLine(string.Format("[D]Unable to delete empty ZENI file :{0}", e));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike adding, removal errors are logged and not rethrown, so the caller
                    // gets no failure signal.
                    Console.WriteLine(String.Format("[E]Unable to remove item from zeni file. {0}", ex)); }
            }
        }

        /// <summary>
        /// Looks up the entry by GetEntryFileName and deletes it if present; a missing entry is a
        /// no-op. The deletion only reaches disk when the caller writes the archive.
        /// </summary>
        private void DeleteItemFromOpenedZip(IAttachmentData attachRecord, Zip zip)
        {
            ZipEntry entry = GetEntry(attachRecord, zip);

            if (entry != null)
            {
                zip.DeleteEntry(entry);
                Console.WriteLine(String.Format("[T]Deleting item for attachment #{0} : {1}", attachRecord.Id, attachRecord.Description));
            }
        }


        /// <summary>
        /// Unpacks the document into destination directory
        /// </summary>
        /// <param name="key">Document Id is zEniFile name</param>
        /// <param name="unpackDirectory">Destination dirrectory</param>
        /// <returns></returns>
        public bool UnpackDocuments(int key, string unpackDirectory)
        {
            lock (lockObject)
            {
                bool success = true;
                try
                {
                    // Extracts every entry into unpackDirectory; any exception, such as a missing
                    // archive, makes the method return false.
                    using (Zip zip = OpenZipForRead(key))
                    {
                        zip.UnzipInto(unpackDirectory);
                        Console.WriteLine(string.Format("[D]Unpack documents for # {0}", key));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(string.Format("There as an issued deleting the attachment data file : {0}", e));
                    success = false;
                }
                return success;
            }
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool DeleteDocument(int key)
        {
            lock (lockObject)
            {
                // A missing archive file counts as success; only an exception while deleting
                // returns false.
                bool success = true;
                try
                {
                    string filePath = NameGenerator.GetFileName(key);
                    if (SI.File.Exists(filePath))
                    {
                        SI.File.Delete(filePath);
                        Console.WriteLine(string.Format("[D]Deleting ZENI for # {0}", key));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(string.Format("There as an issued deleting the attachment data file : {0}",e));
                    success=false;
                }
                return success;
            }
        }

        private ZipEntry GetEntry(IAttachmentData attachRecord, Zip zip)
        {
            return zip.GetEntryByName(GetEntryFileName(attachRecord));
        }

        /// <summary>
        /// Entry name is AttachmentSource, a tilde, AttachmentKey and ".JPG"; source SCAN with key
        /// 12 gives SCAN~12.JPG. AttachmentZENIManager uses the same name to find unpacked files.
        /// </summary>
        internal string GetEntryFileName(IAttachmentData attachRecord)
        {
            return attachRecord.AttachmentSource + "~" + attachRecord.AttachmentKey + ".JPG";
        }

        /// <summary>
        /// Inflates the record's entry to a temporary file, loads it with SafeLoadImage and deletes
        /// the temp file. Returns null when the entry is missing or any step throws, and logs which
        /// outcome occurred.
        /// </summary>
        internal Image GetImageForAttachment(IAttachmentData data)
        {
            lock (lockObject)
            {
                Image image = null;
                try
                {
                    using (Zip zip = OpenZipForWrite(data.TargetId))
                    {
                        ZipEntry entry = GetEntry(data, zip);
                        if (entry != null)
                        {
                            // GetTempFileName creates a unique empty file, which WriteAllBytes
                            // then overwrites with the inflated bytes.
                            string path = SI.Path.GetTempFileName();
                            SI.File.WriteAllBytes(path, entry.Inflate());
                            {
                                image = ImageImporter.SafeLoadImage(path);
                                try
                                {
                                    // A failed delete is logged at debug level and does not
                                    // discard the image already loaded.
                                    SI.File.Delete(path);
                                }
                                catch (Exception e)
                                {
                                   Console.WriteLine(string.Format("[D]Unable to delete the temporary file : {0}",e));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(String.Format("[E]Unable to unpack image {0}", ex));
                }
                Console.WriteLine(image != null ? String.Format("[D]Getting image for #{0} successful ", data.Id) : String.Format("[E]Unable to Get image for #{0}", data.Id));

                return image;
            }
        }

        /// <summary>
        /// Decodes the entry straight from memory without a temporary file; returns null when the
        /// entry is missing or decoding fails.
        /// </summary>
        internal Image GetImageForAttachmentIntoMemoryStream(IAttachmentData data)
        {
            Image image = null;

            try
            {
                using (Zip zip = OpenZipForWrite(data.TargetId))
                {
                    ZipEntry entry = GetEntry(data, zip);

                    if (entry != null)
                    {
                        // The MemoryStream is left undisposed because GDI+ needs the stream behind
                        // Image.FromStream open for the image's lifetime.
                        image = Image.FromStream(new SI.MemoryStream(entry.Inflate()));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("[E]Unable to unpack image " + ex.Message);
            }
            return image;
        }

        /// <summary>
        /// Renames the whole archive file from sourceId's path to destId's path.
        /// </summary>
        internal bool MoveItems(int sourceId, int destId)
        {
            return MoveCopyZENIFile(sourceId, destId, true);
        }
        internal bool CopyItems(int sourceId, int destId)
        {
            return MoveCopyZENIFile(sourceId, destId, false);
        }

        /// <summary>
        /// Works on whole archive files, not entries. Copy and Move here do not overwrite, so an
        /// existing destination or a missing source throws, and the method returns false.
        /// </summary>
        private bool MoveCopyZENIFile(int sourceId, int destId, bool doMove)
        {
            lock (lockObject)
            {
                try
                {
                    string pathSource = NameGenerator.GetFileName(sourceId);
                    string pathDest = NameGenerator.GetFileName(destId);

                    if (!doMove)
                    {
                        SI.File.Copy(pathSource, pathDest);
                        Console.WriteLine("[T]ZENI File Successfully copied");
                    }
                    else
                    {
                        SI.File.Move(pathSource, pathDest);
                        Console.WriteLine("[T]ZENI File Successfully moved");
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(string.Format("[E]Unable to copy ZENI file : {0}", e));
                    return false;
                }
                return true;
            }
        }

    }
}
