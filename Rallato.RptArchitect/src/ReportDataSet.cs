using System;
using System.Data;

namespace Rallato.RptArchitect
{
	/// <summary>
	/// Base of the data sets the reports hand to their layouts: each builds its tables with the
	/// columns the layout reads.
	/// </summary>
	public abstract class ReportDataSet : DataSet
	{
		protected ReportDataSet(string name)
		{
			DataSetName = name;
		}

		/// <summary>
		/// Adds a table; columns are "Name" (text) or "Name:type" with type bool, int, decimal,
		/// date or bytes, separated by commas.
		/// </summary>
		protected DataTable AddTable(string tableName, string columns)
		{
			DataTable table = Tables.Add(tableName);
			AddColumns(table, columns);
			return table;
		}

		internal static void AddColumns(DataTable table, string columns)
		{
			foreach (string spec in columns.Split(','))
			{
				string[] parts = spec.Trim().Split(':');
				table.Columns.Add(parts[0], parts.Length > 1 ? ColumnType(parts[1]) : typeof(string));
			}
		}

		private static Type ColumnType(string name)
		{
			switch (name)
			{
				case "bool": return typeof(bool);
				case "int": return typeof(int);
				case "decimal": return typeof(decimal);
				case "date": return typeof(DateTime);
				case "bytes": return typeof(byte[]);
				default: throw new ArgumentException("Unknown column type " + name);
			}
		}
	}
}
