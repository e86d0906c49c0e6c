/*
 * Turns an object into an XML string and back by reflection, handling only public properties
 * marked XMLSingleNode or XMLList. ToXML names the root after the object's type and recurses
 * through WriteProperties and WriteValue; ToClass parses the text and recurses through ReadValue
 * and ReadProperties, building each nested object with its parameterless constructor. Both
 * directions share IsSimple, which decides whether a value is one text node or a nested element,
 * and ElementName, so a change to either alters reading and writing alike.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Rallato.XMLEngine
{
	/// <summary>Marks a class that is written as an XML element of this name.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
	public class XMLDocumentAttribute : Attribute
	{
		public XMLDocumentAttribute(string name) { Name = name; }
		public string Name { get; private set; }
	}

	/// <summary>Marks a property written as one child element of this name.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class XMLSingleNodeAttribute : Attribute
	{
		public XMLSingleNodeAttribute(string name) { Name = name; }
		public string Name { get; private set; }
	}

	/// <summary>Marks a list property written as a child element of this name holding one element per item.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class XMLListAttribute : Attribute
	{
		public XMLListAttribute(string name) { Name = name; }
		public string Name { get; private set; }
	}

	/// <summary>
	/// Writes an object to XML and reads it back, by the XMLDocument/XMLSingleNode/XMLList
	/// attributes of its class: simple values are written as invariant text (their type
	/// converter's), marked classes as nested elements, lists as one element per item.
	/// </summary>
	public class XLMGenerator
	{
		/// <summary>
		/// Element name of a simple list item; items of other types are named by ElementName.
		/// Reading ignores item names and reads each child element as the list's item type.
		/// </summary>
		private const string ITEM = "I";

		public string ToXML(object value)
		{
			XmlDocument doc = new XmlDocument();
			// value must not be null, since its runtime type names the root element.
			XmlElement root = doc.CreateElement(ElementName(value.GetType()));
			doc.AppendChild(root);
			WriteProperties(root, value);
			return doc.OuterXml;
		}

		public object ToClass(Type type, string xml)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, no external DTD or entity that the text refers to is fetched while
			// parsing.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			return ReadValue(doc.DocumentElement, type);
		}

		#region writing
		private static void WriteProperties(XmlElement element, object value)
		{
			foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Indexers and write-only properties are skipped because they cannot be read
				// without arguments.
				if (property.GetIndexParameters().Length > 0 || !property.CanRead)
					continue;
				XMLSingleNodeAttribute single = Attribute.GetCustomAttribute(property, typeof(XMLSingleNodeAttribute)) as XMLSingleNodeAttribute;
				XMLListAttribute list = Attribute.GetCustomAttribute(property, typeof(XMLListAttribute)) as XMLListAttribute;
				if (single == null && list == null)
					continue;
				object propertyValue = property.GetValue(value, null);
				// A null property writes no element, so on reading it keeps the value its
				// constructor gave it.
				if (propertyValue == null)
					continue;
				XmlElement child = element.OwnerDocument.CreateElement(single != null ? single.Name : list.Name);
				element.AppendChild(child);
				if (list != null)
				{
					foreach (object item in (IEnumerable)propertyValue)
					{
						if (item == null)
							continue;
						// Example: a List<int> holding 3 and 5 under XMLList("Ids") becomes
						// <Ids><I>3</I><I>5</I></Ids>.
						XmlElement itemElement = element.OwnerDocument.CreateElement(IsSimple(item.GetType()) ? ITEM : ElementName(item.GetType()));
						child.AppendChild(itemElement);
						WriteValue(itemElement, item);
					}
				}
				else
				{
					WriteValue(child, propertyValue);
				}
			}
		}

		private static void WriteValue(XmlElement element, object value)
		{
			if (IsSimple(value.GetType()))
				element.InnerText = ToText(value);
			else
				WriteProperties(element, value);
		}

		private static string ToText(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}
		#endregion

		#region reading
		private static object ReadValue(XmlElement element, Type type)
		{
			if (IsSimple(type))
				return FromText(element.InnerText, type);
			// Passing true allows a private parameterless constructor; a type without one makes
			// this throw.
			object value = Activator.CreateInstance(type, true);
			ReadProperties(element, value);
			return value;
		}

		private static void ReadProperties(XmlElement element, object value)
		{
			foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0)
					continue;
				XMLSingleNodeAttribute single = Attribute.GetCustomAttribute(property, typeof(XMLSingleNodeAttribute)) as XMLSingleNodeAttribute;
				XMLListAttribute list = Attribute.GetCustomAttribute(property, typeof(XMLListAttribute)) as XMLListAttribute;
				if (single == null && list == null)
					continue;
				// The indexer takes the first child element of that name; when there is none, the
				// property keeps its constructed value.
				XmlElement child = element[single != null ? single.Name : list.Name];
				if (child == null)
					continue;
				if (single != null)
				{
					if (property.CanWrite)
						property.SetValue(value, ReadValue(child, property.PropertyType), null);
					continue;
				}

				Type itemType = ItemType(property.PropertyType);
				// Arrays are gathered in an ArrayList and converted once their length is known;
				// any other list type needs a parameterless constructor and must implement IList.
				IList items = property.PropertyType.IsArray ? (IList)new ArrayList()
					: (IList)Activator.CreateInstance(property.PropertyType, true);
				foreach (XmlNode node in child.ChildNodes)
				{
					if (node is XmlElement)
						items.Add(ReadValue((XmlElement)node, itemType));
				}
				if (property.PropertyType.IsArray)
					items = ((ArrayList)items).ToArray(itemType);

				if (property.CanWrite)
				{
					property.SetValue(value, items, null);
				}
				else if (property.GetValue(value, null) is IList)
				{
					IList existing = (IList)property.GetValue(value, null);
					foreach (object item in items)
						existing.Add(item);
				}
			}
		}

		private static object FromText(string text, Type type)
		{
			if (type == typeof(DateTime))
				return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			if (type == typeof(string))
				return text;
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
		}

		private static Type ItemType(Type listType)
		{
			if (listType.IsArray)
				return listType.GetElementType();
			for (Type t = listType; t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
					return t.GetGenericArguments()[0];
			}
			// A type that is neither an array nor derived from List<T> has its items read as
			// strings.
			return typeof(string);
		}
		#endregion

		private static bool IsSimple(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
				return true;
			// A type marked XMLDocument is always written as nested elements, even if its
			// converter handles strings.
			if (Attribute.IsDefined(type, typeof(XMLDocumentAttribute)))
				return false;
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			// Other types whose converter goes both ways with string, such as Guid, are written as
			// one text node.
			return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
		}

		private static string ElementName(Type type)
		{
			XMLDocumentAttribute attribute = Attribute.GetCustomAttribute(type, typeof(XMLDocumentAttribute)) as XMLDocumentAttribute;
			// A type without the attribute uses its own type name, with no namespace.
			return attribute != null ? attribute.Name : type.Name;
		}
	}
}
