using System;

namespace Rallato.Persist.Attributes.TableLevelAttributes
{
	/// <summary>
	/// The record is read through a SELECT statement that a static method of the record builds (named
	/// by QueryBuilderName, no parameters) instead of from its mapped table alone.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DynamicQueryStatementAttribute : Attribute
	{
		public DynamicQueryStatementAttribute(string queryBuilderName)
		{
			QueryBuilderName = queryBuilderName;
		}

		public string QueryBuilderName { get; private set; }
	}
}
