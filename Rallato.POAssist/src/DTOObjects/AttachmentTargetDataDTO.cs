/*
 * Builds and round-trips an XML description of an attachment's target. A claim becomes the Target
 * element, and its patient, procedures and matching requirements become Entity items under
 * LinkedEntities. The Claim constructor fills both in one pass, and ToXML and FromXML convert the
 * whole object through XMLisfier using the XML names declared on the properties.
 */
using Rallato.Common.Helpers;
using Rallato.POAssist.Progress.Items;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Rallato.POAssist.DTOObjects
{
    [XmlRoot("TargetData")]
    public class AttachmentTargetDataDTO
    {
        /// <summary>
        /// The constructor writes these same strings as literals rather than through the constants,
        /// so a change to either must be mirrored in the other.
        /// </summary>
        public const string PATIENT_TAG = "PATIENT";

        public const string CLAIM_TAG = "CLAIM";

        public const string PROCEDURE_TAG = "PROCEDURE";

        public const string REQUIREMENT_TAG = "REQUIREMENT";

        [XmlElement("Target")]
        public AttachmentEntityIdentifier TargetData { get; set; }

        [XmlArray("LinkedEntities")]
        [XmlArrayItem("Entity")]
        public List<AttachmentEntityIdentifier> EntityIndentifiers { get; set; }

        /// <summary>
        /// The list is created up front so entries can be added without a null check.
        /// </summary>
        public AttachmentTargetDataDTO()
        {
            EntityIndentifiers = new List<AttachmentEntityIdentifier>();
        }

        public AttachmentTargetDataDTO(Claim record, IDictionary<string, List<string>> requirements)
        {
            EntityIndentifiers = new List<AttachmentEntityIdentifier>();
            TargetData = new AttachmentEntityIdentifier
            {
                EnityInfo = record.InsType.ToString(),
                EntityId = record.ClaimGUID,
                EntityType = "CLAIM"
            };
            // Entry order is the patient first, then for each procedure its PROCEDURE entry
            // followed by that procedure's REQUIREMENT entries.
            EntityIndentifiers.Add(new AttachmentEntityIdentifier
            {
                EnityInfo = record.Patient.Name_FML,
                EntityId = record.Patient.PatientIdentifier,
                EntityType = "PATIENT"
            });
            foreach (ProcedureContainer procedure in record.Procedures)
            {
                EntityIndentifiers.Add(new AttachmentEntityIdentifier
                {
                    EnityInfo = procedure.AdaCode,
                    EntityId = procedure.ProcedureId.ToString(),
                    EntityType = "PROCEDURE"
                });
                // Null or empty requirements only skip the requirement matching; every procedure
                // is still added.
                if (requirements == null || requirements.Count <= 0)
                {
                    continue;
                }

                // Matching is by substring: AdaCode "D0220" matches key "D02". Only the first
                // matching key the dictionary yields is used, because of the break, and each of
                // its strings becomes one REQUIREMENT entry keyed by the truncated code.
                foreach (KeyValuePair<string, List<string>> requirement in requirements)
                {
                    if (procedure.AdaCode.Contains(requirement.Key))
                    {
                        foreach (string item in requirement.Value)
                        {
                            EntityIndentifiers.Add(new AttachmentEntityIdentifier
                            {
                                EntityId = procedure.GetProcedureCode().TruncatedAdaCode,
                                EnityInfo = item,
                                EntityType = "REQUIREMENT"
                            });
                        }

                        break;
                    }
                }
            }
        }

        public string ToXML()
        {
            return XMLisfier.ToXML(this);
        }

        /// <summary>
        /// Returns null on any conversion failure after printing a console line, so callers must
        /// check for null.
        /// </summary>
        public static AttachmentTargetDataDTO FromXML(string xmlString)
        {
            try
            {
                return XMLisfier.FromXML<AttachmentTargetDataDTO>(xmlString);
            }
            catch
            {
                Console.WriteLine("[D]Unable to convert string to AttachmentTargetDataDTO");
            }

            return null;
        }
    }
}
