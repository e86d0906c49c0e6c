/*
 * Finds a public instance property by name on the runtime type of the target, then reads or writes
 * it. A false result means the property was not usable; it does not signal an error.
 */
using System.Reflection;

namespace Pelnero.Common.Helpers
{
    /// <summary>Reads and writes a public instance property by name, on objects whose type is not known here.</summary>
    public static class ReflectionPropertiesHelper
    {
        public static bool TryGetProperty<T>(object target, string propertyName, out T value)
        {
            value = default(T);
            // A null target, a missing property or a property without a getter gives false with
            // value set to default.
            PropertyInfo property = target == null ? null : target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanRead)
                return false;
            object current = property.GetValue(target, null);
            // A null value counts as success only for reference types. For example, T string gives
            // true with null, while T int gives false.
            if (!(current is T))
                return current == null && !typeof(T).IsValueType;
            value = (T)current;
            return true;
        }

        public static bool TrySetProperty(object target, string propertyName, object value)
        {
            PropertyInfo property = target == null ? null : target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite)
                return false;
            property.SetValue(target, value, null);
            return true;
        }
    }
}
