/*
 * Round-trips objects through XmlSerializer text; ToXML serializes under the value's runtime type
 * and FromXML under T.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Rallato.Common.Helpers
{
	/// <summary>Turns an object into its XmlSerializer text and back.</summary>
	public static class XMLisfier
	{
		public static string ToXML(object value)
		{
			XmlSerializer serializer = new XmlSerializer(value.GetType());
			using (StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, value);
				return writer.ToString();
			}
		}

		public static T FromXML<T>(string xml)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			// With these settings a DTD in the input raises an XmlException, and no resolver
			// fetches external resources.
			using (XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				return (T)serializer.Deserialize(reader);
			}
		}
	}
}
