using System;
using System.Reflection;

namespace Rallato.Common.Helpers
{
	/// <summary>Reads the attributes of types and members.</summary>
	public static class AttributeHelpers
	{
		/// <summary>The attribute T of the named property, field or method of instance's type, or null.</summary>
		public static T GetMemberAttribute<T>(object instance, string memberName) where T : Attribute
		{
			foreach (MemberInfo member in instance.GetType().GetMember(memberName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
			{
				T attribute = (T)Attribute.GetCustomAttribute(member, typeof(T), true);
				if (attribute != null)
					return attribute;
			}
			return null;
		}

		/// <summary>Every attribute T of the type (and of its base types).</summary>
		public static T[] GetTypeAttributes<T>(Type type) where T : Attribute
		{
			return (T[])Attribute.GetCustomAttributes(type, typeof(T), true);
		}

		/// <summary>The attribute T of the property, or null.</summary>
		public static T GetPropertyAttribute<T>(MemberInfo property) where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(property, typeof(T), true);
		}
	}
}
