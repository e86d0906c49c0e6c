using System;
using System.Collections.Generic;
using System.Reflection;

namespace Rallato.Persist
{
	/// <summary>
	/// The role of a column in the ad hoc range filters: the parts of a last, first, middle name,
	/// or the one column (Primary, Major, Yes) that a complete-name range compares.
	/// </summary>
	public enum EAdhocRangeColumn
	{
		None = 0,
		eAdhocLastname,
		eAdhocFirstname,
		eAdhocMiddlename,
		Primary,
		Major,
		Yes,
	}
}

namespace Rallato.Persist.Core
{
	/// <summary>
	/// An ad hoc filter: the WHERE text with " ? " placeholders and their values in order. Callers
	/// may append further conditions to AddHocFilter.
	/// </summary>
	public class AddhocFilterItems
	{
		public string AddHocFilter = string.Empty;
		public List<string> ParameterNames = new List<string>();
		public List<object> Arguments = new List<object>();

		internal void AddRange(string column, string rangeStart, string rangeEnd)
		{
			if (!string.IsNullOrEmpty(rangeStart))
				Add(column + " >= ?", column, rangeStart);
			// "<ALL>", the callers' placeholder for all, leaves the end open as an empty one does
			if (!string.IsNullOrEmpty(rangeEnd) && rangeEnd != "<ALL>")
				Add(column + " < ?", column, AdhocFilterGenerator.UpperBound(rangeEnd));
		}

		private void Add(string condition, string column, object value)
		{
			AddHocFilter += (AddHocFilter.Length > 0 ? " AND " : string.Empty) + condition;
			ParameterNames.Add("@" + column);
			Arguments.Add(value);
		}
	}

	/// <summary>
	/// Builds range filters over the columns a record marks with EAdhocRangeColumn. Both ends are
	/// inclusive as prefixes: "A" to "C" takes every name from "A" through "Czz...".
	/// </summary>
	public static class AdhocFilterGenerator
	{
		/// <summary>
		/// A range on the last name column (the first and middle name columns break ties in the
		/// order only).
		/// </summary>
		public static AddhocFilterItems GenerateAdhocFilter_Name_LFM(Type t, string rangeStart, string rangeEnd)
		{
			AddhocFilterItems items = new AddhocFilterItems();
			items.AddRange(FindColumn(t, EAdhocRangeColumn.eAdhocLastname), rangeStart, rangeEnd);
			return NonEmpty(items);
		}

		/// <summary>
		/// A range on the record's Primary, Major or Yes column.
		/// </summary>
		public static AddhocFilterItems GenerateAdhocFilter_CompleteName(Type t, string rangeStart, string rangeEnd)
		{
			AddhocFilterItems items = new AddhocFilterItems();
			items.AddRange(FindColumn(t, EAdhocRangeColumn.Primary, EAdhocRangeColumn.Major, EAdhocRangeColumn.Yes), rangeStart, rangeEnd);
			return NonEmpty(items);
		}

		/// <summary>
		/// The smallest string above every string that starts with prefix.
		/// </summary>
		internal static string UpperBound(string prefix)
		{
			char last = prefix[prefix.Length - 1];
			return last == char.MaxValue ? prefix + char.MaxValue : prefix.Substring(0, prefix.Length - 1) + (char)(last + 1);
		}

		/// <summary>
		/// With no bounds the filter is a condition that holds, so appended " And ..." text
		/// still forms a valid WHERE clause.
		/// </summary>
		private static AddhocFilterItems NonEmpty(AddhocFilterItems items)
		{
			if (items.AddHocFilter.Length == 0)
				items.AddHocFilter = "1 = 1";
			return items;
		}

		private static string FindColumn(Type t, params EAdhocRangeColumn[] roles)
		{
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ColumnMappingAttribute map = (ColumnMappingAttribute)Attribute.GetCustomAttribute(p, typeof(ColumnMappingAttribute));
				if (map != null && Array.IndexOf(roles, map.AdhocRange) >= 0)
					return map.Name;
			}
			throw new NotSupportedException(t.Name + " has no column marked for an ad hoc range.");
		}
	}
}
