using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Rallato.Common.Helpers
{
    /// <summary>
    /// JSON text to objects, for the data the appointment book hands to the procedure logic.
    /// </summary>
    public static class JsonHelper
    {
        private static readonly JavaScriptSerializer Serializer = new JavaScriptSerializer();

        /// <summary>
        /// The object the JSON text holds; malformed text, or text of another shape, throws.
        /// </summary>
        public static T FromString<T>(string jsonText)
        {
            return Serializer.Deserialize<T>(jsonText);
        }
    }

    /// <summary>
    /// Messages for the error numbers the database's procedures raise.
    /// </summary>
    public static class ExceptionHelper
    {
        private static readonly Dictionary<string, string> Messages = new Dictionary<string, string>
        {
            { "52206", "the procedure needs a valid treatment area (tooth, quadrant, sextant or arch)" },
            { "52458", "the procedure needs a valid surface" },
        };

        /// <summary>
        /// The error number with a description, e.g. "52458: the procedure needs a valid
        /// surface"; the number is always kept, since callers look for it.
        /// </summary>
        public static string GetFriendlyExceptionMessageWithCode(string errorNumber)
        {
            string text;
            return Messages.TryGetValue((errorNumber ?? string.Empty).Trim(), out text)
                ? errorNumber.Trim() + ": " + text
                : errorNumber + ": database error";
        }
    }
}
