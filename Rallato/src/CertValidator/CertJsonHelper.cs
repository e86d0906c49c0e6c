using System;
using System.Web.Script.Serialization;

namespace CertValidator
{
    /// <summary>
    /// Shares one JavaScriptSerializer across all calls for both directions.
    /// </summary>
    static class CertJsonHelper
    {
        static JavaScriptSerializer serializer = new JavaScriptSerializer();

        /// <summary>
        /// Deserializes a string containing JSON into a specific object.
        /// </summary>
        /// <typeparam name="T">The object type that the JSON string contains.</typeparam>
        /// <param name="jsonText">The JSON text to deserialize.</param>
        /// <returns>A new instance of the specified object containing the JSON.</returns>
        internal static T FromString<T>(string jsonText)
        {
            // Throws on malformed JSON or on JSON whose shape does not fit T. Null input also
            // throws.
            return serializer.Deserialize<T>(jsonText);
        }

        /// <summary>
        /// Serializes an object into JSON format, must be Serializable.
        /// </summary>
        /// <param name="o">The object to serialize, must be serializable.</param>
        /// <returns>A string containing the JSON version of the object.</returns>
        internal static string ToJson(object o)
        {
            // Serializes public properties and fields. A reference cycle in the object graph makes
            // this throw.
            return serializer.Serialize(o);
        }
    }
}
