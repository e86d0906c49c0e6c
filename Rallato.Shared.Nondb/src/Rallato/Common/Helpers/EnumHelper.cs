using System;
using System.ComponentModel;
using System.Reflection;

namespace Rallato.Common.Helpers
{
	/// <summary>
	/// The text the screens show for an enum value.
	/// </summary>
	public static class EnumHelper
	{
		/// <summary>
		/// The value's [Description] text, or its name when it has none.
		/// </summary>
		public static string StringValue(this Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			if (field != null)
			{
				DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
				if (description != null)
					return description.Description;
			}
			return value.ToString();
		}
	}

	/// <summary>
	/// Runs an action on each element of a sequence.
	/// </summary>
	public static class EnumerableHelper
	{
		public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
				action(item);
		}
	}
}
