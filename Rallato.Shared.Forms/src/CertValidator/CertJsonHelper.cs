/*
 * Converts between JSON text and objects through one JavaScriptSerializer instance shared by both
 * methods.
 */
using System.Web.Script.Serialization;

namespace CertValidator
{
	internal static class CertJsonHelper
	{
		private static JavaScriptSerializer serializer = new JavaScriptSerializer();

		internal static T FromString<T>(string jsonText)
		{
			return serializer.Deserialize<T>(jsonText);
		}

		internal static string ToJson(object o)
		{
			return serializer.Serialize(o);
		}
	}
}
