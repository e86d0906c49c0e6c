using System.Text;

namespace Rallato.Common.Helpers
{
    /// <summary>Appending to a StringBuilder under a condition, or as the next item of a list.</summary>
    public static class StringBuilderHelpers
    {
        /// <summary>Appends the text only when the condition holds.</summary>
        public static StringBuilder AppendIf(this StringBuilder builder, bool condition, string text)
        {
            return condition ? builder.Append(text) : builder;
        }

        /// <summary>Appends the value, preceded by the separator unless the builder is still empty.</summary>
        public static StringBuilder AppendNext(this StringBuilder builder, string value, string separator)
        {
            if (builder.Length > 0)
                builder.Append(separator);
            return builder.Append(value);
        }
    }
}
