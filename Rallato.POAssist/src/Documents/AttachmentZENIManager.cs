/*
 * Implements the attachment manager by handing archive work to one AttachmentAPILoader built for
 * the same target type, and adds manifest generation on unpack. After the loader extracts an
 * archive, the target's attachment records are loaded and one tab-separated line per record is
 * appended to a manifest text file in the unpack directory. For claims, the unpacked image files
 * are also renamed to include the target id. The constructor's target type decides both the
 * archive directory and the manifest format.
 */
using Rallato.Common.Documents;
using Rallato.Common.Helpers;
using Rallato.Shared.Nondb;
using SD = System.Diagnostics;
using SI = System.IO;

namespace Rallato.POAssist.Documents
{
    
    using Rallato.Common.Claims;
    using System;
    using System.Drawing;
    using Rallato.PORep.Claims;
    using Rallato.Persist;
    using Rallato.Persist.Common;
    using Rallato.PORep.Chart;
    using Rallato.Common.Insurance;
    using System.Text.RegularExpressions;

    public class AttachmentZENIManager : IAttachmentManager
    {
        readonly ElectronicAttachmentTarget _eTargetType;
        readonly AttachmentAPILoader _loader;

        public AttachmentZENIManager(ElectronicAttachmentTarget eType)
        {
            _loader = new AttachmentAPILoader(eType);
            _eTargetType = eType;
        }

        public void AddImageFileToDocument(IAttachmentData attachRecord, string fileName, int maxResolution)
        {
            _loader.AddImageFileToDocument(attachRecord, fileName, maxResolution);
        }

        public void AddImageFileToDocument(IAttachmentData attachRecord, Image image, int maxResolution)
        {
            _loader.AddImageFileToDocument(attachRecord, image, maxResolution);
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool DeleteDocument(int key)
        {
            return _loader.DeleteDocument(key);
        }

        /// <summary>
        /// Unpacks the document into destination directory
        /// </summary>
        /// <param name="key">Document Id is zEniFile name</param>
        /// <param name="unpackDirectory">Destination dirrectory</param>
        /// <returns></returns>
        public bool UnpackDocuments(int key, string unpackDirectory)
        {
            // The manifest is built only after a successful unpack, and its result becomes the
            // method's result.
            bool success = _loader.UnpackDocuments(key, unpackDirectory);
            if (success)
            {
                success = GenerateManifest(key, unpackDirectory);
            }
            return success;
        }

        public double GetTotalFileSize(int claimId)
        {
            return _loader.GetTotalFileSize(claimId);
        }

        /// <summary>
        /// Removes the item from document.
        /// </summary>
        /// <param name="attachRecord">The attach record.</param>
        public void RemoveItemFromDocument(IAttachmentData attachRecord)
        {
            _loader.RemoveItemFromDocument(attachRecord);
        }

        public Image GetImageForAttachment(IAttachmentData data)
        {
            return _loader.GetImageForAttachment(data);
        }

        public Image GetImageForAttachmentIntoMemoryStream(IAttachmentData data)
        {    
            return _loader.GetImageForAttachmentIntoMemoryStream(data);
        }


        public bool CopyDocument(int sourceId, int destId)
        {
            return _loader.CopyItems(sourceId, destId);
        }

        public bool MoveDocument(int sourceId, int destId)
        {
            return _loader.MoveItems(sourceId, destId);
        }

        private bool GenerateManifest(int key, string path)
        {
            // Targets other than Claim, DDX and LabCase get no manifest and make UnpackDocuments
            // return false even though the files were extracted.
            EntityCollection<ElectronicAttachmentRecord> attachments = ElectronicAttachmentRecord.LoadAllForSourceAndId(_eTargetType, key);
            switch (_eTargetType)
            {
                case ElectronicAttachmentTarget.Claim:
                    return GenerateManifestForClaim(key, path, attachments);
                case ElectronicAttachmentTarget.DDX:
                case ElectronicAttachmentTarget.LabCase:
                    return GenerateManifestForLabCase(path, attachments);
            }
            return false;
        }

        /// <summary>
        /// Loads the claim and its claim info, then appends one line per record to the manifest
        /// chosen by the claim's insurance type; returns true once the loop completes.
        /// </summary>
        private bool GenerateManifestForClaim(int key, string path, EntityCollection<ElectronicAttachmentRecord> attachments)
        {
            bool success = true;

            FullClaimRecord claimRecord = new FullClaimRecord(key);
            var clmInfo = new ClmInfoRecord(claimRecord.ClaimInfId, null);
            String manifestFile = SI.Path.Combine(path, GetClaimManifestFileName(claimRecord.InsType));

            foreach (ElectronicAttachmentRecord record in attachments)
            {
                // Records with this attachment source get no manifest line and their file is not
                // renamed.
                if (record.AttachmentSource == "BD11DFB7-F2C7-4AB0-B21F-6495315E055A")
                {
                    continue;
                }

                // The manifest is opened in append mode for each record, so lines from an earlier
                // unpack into the same directory are kept.
                using (SI.StreamWriter sw = SI.File.AppendText(manifestFile))
                {
                    string entryFileName = _loader.GetEntryFileName(record);
                    String fileName = SI.Path.Combine(path, entryFileName);
                    // An unpacked SCAN~12.JPG for target 5 becomes SCAN~12~5.JPG, and the new name
                    // goes into the manifest; when no such file exists, the plain entry name is
                    // written.
                    if(SI.File.Exists(fileName))
                    {
                        var newFileName = String.Format("{0}~{1}~{2}.JPG", record.AttachmentSource, record.AttachmentKey,record.TargetId);
                        SI.File.Move(fileName, SI.Path.Combine(path, newFileName));
                        entryFileName = newFileName;
                    }
                    // record.X12Id is narrowed to short for the attachment type lookup.
                    string x12descript = ElectronicAttachmentTypeRecord.LoadById((short)record.X12Id).X12Identifier;
                    // Portrait leaves the orientation column empty; other orientations use their
                    // StringValue.
                    string orientation = (record.Orientation == EImageOrientation.Portrait)
                        ? String.Empty
                        : record.Orientation.StringValue();

                    string line = GenerateClaimManifestLine(claimRecord.ClaimGuid, entryFileName, clmInfo.RefIdNumber, record.Note,
                        orientation, x12descript, record.AttachmentAcquireDate);

                    sw.WriteLine(line);
                    Console.WriteLine( String.Format("[T]Manfest Line [CLAIM:{0}] :{1}", key, line));

                   
                }
            }
            return success;
        }


         /// <summary>
         /// Writes one line per record to LabcaseAttachments.txt, carrying only the entry name; DDX
         /// and LabCase targets both use this format.
         /// </summary>
         private bool GenerateManifestForLabCase(string path, EntityCollection<ElectronicAttachmentRecord> attachments)
         {
             string manifestFile = SI.Path.Combine(path, "LabcaseAttachments.txt");

            foreach (ElectronicAttachmentRecord record in attachments)
            {
                using (SI.StreamWriter sw = SI.File.AppendText(manifestFile))
                {
                    String entryFileName = _loader.GetEntryFileName(record);
                    sw.WriteLine(GenerateLabcaseManifestLine("", entryFileName));
                }
            }
            return true;
        }

        /// <summary>
        /// Any insurance type other than the two dental and two medical ones logs an error and
        /// returns an empty name.
        /// </summary>
        private string GetClaimManifestFileName(EClaimInsType eType)
        {
            switch (eType)
            {
                case EClaimInsType.DentalPri:
                case EClaimInsType.DentalSec:
                    return "DentalAttachments.txt";
                case EClaimInsType.MedPri:
                case EClaimInsType.MedSec:
                    return "MedicalAttachments.txt";
            }
            Console.WriteLine("[E]Unexpected ins type encountered");
            return String.Empty;
        }

        private string GenerateClaimManifestLine(string claimGUID, string fileName,
            string insuranceReferenceNumber, string note, string orientation, string X12descript, DateTime referranceDate)
        {
            // The note keeps only letters, digits, spaces and underscores, so "X-ray #2" becomes
            // "Xray 2"; this also keeps tabs out of the tab-separated line.
            string cleanedNote = Regex.Replace(note, "[^A-Za-z0-9 _]", "");
            // Columns in order: claim GUID, insurance reference number, file name, cleaned note, a
            // fixed 0, the short date, the X12 identifier and the orientation.
            return claimGUID + "\t" + insuranceReferenceNumber + "\t" + fileName + "\t" + cleanedNote +
                "\t0\t" + referranceDate.ToShortDateString() + "\t"+X12descript+"\t" + orientation + "\n";
        }

        private string GenerateLabcaseManifestLine(string guid, string fileName)
        {
            // The caller passes an empty GUID, so a line is a tab, the file name, a tab and 1,
            // ended by CR LF.
            return guid + "\t" + fileName + "\t1\r\n";
        }
    }
}
