/*
 * Base for DTOs that wrap a business object of type T and turn the DTO itself into XML. The
 * wrapped object is marked XmlIgnore, so the XML holds only the serializable members a derived DTO
 * declares, while reading back is delegated to the shared XMLisfier helper.
 */
namespace Rallato.POAssist.DTOObjects
{
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Rallato.Common.Helpers;

    /// <summary>Defines common members that relate to POAssist operations.</summary>
    /// <typeparam name="T">Business object type</typeparam>
    public class BasePOAssistDTO<T> where T : new()
    {
        public BasePOAssistDTO(T bussinessObject)
        {
            BOInstance = bussinessObject;
        }

        /// <summary>
        /// The new() constraint on T lets Activator build a default business object when none is
        /// given.
        /// </summary>
        public BasePOAssistDTO() { BOInstance = Activator.CreateInstance<T>(); }



        /// <summary>
        /// Return the XML version of this object
        /// </summary>
        public string ToXML()
        {
            // Stays empty if serialization throws, so callers get an empty string rather than an
            // exception.
            string outputXML = string.Empty;
            try
            {
                // GetType() serializes the runtime type, so members declared by a derived DTO are
                // included.
                var mySerializer = new XmlSerializer(GetType());

                using var ms = new MemoryStream();

                // UTF-8 encoding keeps all characters as-is in the output.
                using (var writer = new XmlTextWriter(ms, new UTF8Encoding(false)))
                {
                    // Settings may be null for this writer, so the options are applied only when
                    // it is present.
                    if (writer.Settings != null)
                    {
                        writer.Settings.OmitXmlDeclaration = true;
                        writer.Settings.NamespaceHandling = NamespaceHandling.OmitDuplicates;
                    }
                    // A namespace set holding only the empty name keeps the default xsi and xsd
                    // declarations off the root element.
                    mySerializer.Serialize(writer, this, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                    // Rewinds the stream so the reader starts at the first byte just written.
                    ms.Seek(0, SeekOrigin.Begin);

                    var sr = new StreamReader(ms);
                    outputXML = sr.ReadToEnd();

                    sr.Close();
                    writer.Close();
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine($"There was an error packing the task template data : {exc.Message}");
            }
            return outputXML;
        }

        /// <summary>De-serialize an object from XML</summary>
        public static Z FromXML<Z>(string XMLStream) where Z : class
        {

            return XMLisfier.FromXML<Z>(XMLStream);

        }

        /// <summary>
        /// Kept out of the XML; the business object lives only in memory.
        /// </summary>
        [XmlIgnore]
        public T BOInstance { get; internal set; }
    }
}
