/*
 * Carries a reference to an entity (info text, type and id) that serializes to XML under an Entity
 * root element, reads back from XML and reports whether it points at a claim.
 */
namespace Rallato.POAssist.DTOObjects
{
using System;
using System.Xml.Serialization;

    [XmlRoot("Entity")]
    public class AttachmentEntityIdentifier
    {
        // Example EnityInfoString EnityInfo="Transaction"  EntityId="13" EntityType="CLAIM"

        public string EnityInfo { get; set; }
        public string EntityType { get; set; }
        public string EntityId { get; set; }

        /// <summary>
        /// Compares with "CLAIM"; when EntityType is null the ?. yields null, which never equals 0,
        /// so the result is false.
        /// </summary>
        public bool IsClaim => EntityType?.CompareTo("CLAIM") == 0;

        public string ToXML()
        {
            return Common.Helpers.XMLisfier.ToXML(this);
        }

        public static AttachmentEntityIdentifier FromXML(string input)
        {
            try
            {
                return Rallato.Common.Helpers.XMLisfier.FromXML<AttachmentEntityIdentifier>(input);
            }
            catch (Exception exc)
            {
                Console.WriteLine("[D]Unable to convert string to AttachmentEntityIdentifier : " + exc.Message);
            }

            // Reached only after a parse failure, which is logged instead of thrown.
            return null;
        }
    }
}
