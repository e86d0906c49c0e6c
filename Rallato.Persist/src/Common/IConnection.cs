using System;
using System.Collections.Generic;
using System.Data;

namespace Rallato.Persist.Common
{
	/// <summary>
	/// A connection that can be held open across several calls, with an optional transaction, and
	/// that runs raw SQL and stored procedures besides the mapped entity operations. Positional
	/// " ? " placeholders take the SPParamTuple values in order; their names are for reading only.
	/// </summary>
	public interface IConnection : IDisposable
	{
		void Open();
		void Open(bool beginTransaction);
		void Close();
		bool IsConnectionOpen();
		bool IsTransactionOpened();
		void BeginTransaction();
		void Commit();
		void Rollback();

		EntityCollection<T> GetEntities<T>();
		EntityCollection<T> GetEntities<T>(string filterName, params object[] arguments);

		/// <summary>
		/// Each row becomes a T whose mapped properties take the columns of the same name.
		/// </summary>
		List<T> ExecuteSQLQuerySelect<T>(string sql, params SPParamTuple[] parameters);
		/// <summary>
		/// Each row becomes its single value, or a List&lt;object&gt; of its values when the query
		/// has several columns.
		/// </summary>
		List<object> ExecuteSQLQuerySelect(string sql, params SPParamTuple[] parameters);
		int ExecuteSQLNonQuery(string sql, params SPParamTuple[] parameters);
		object ExecuteSQLScalarQuery(string sql, params SPParamTuple[] parameters);
		void ExecuteStoredProc(string procedureName, SPParamTuple[] parameters);

		DateTime GetServerTime();
		/// <summary>
		/// Sets entity.DataIsStale: true when the stored row no longer holds the entity's values.
		/// </summary>
		void UpdateStalenessFlag(IPersistData entity);
		void WriteAuditLog(EAuditType auditType, string auditText, string originalDate, bool useServerTime);

		DataTable GetDataTable(string tableName, string filter);
		DataTable GetDataTableSchema(string tableName);
		string GenerateBaseSelectStatementStringForAdhocQuery<T>();
	}

	/// <summary>
	/// One parameter of a raw SQL statement or stored procedure call.
	/// </summary>
	public class SPParamTuple
	{
		public SPParamTuple(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }

		public object Value { get; private set; }
	}

	/// <summary>
	/// A record the mapper loads and stores: mapped by TableMapping/ColumnMapping attributes, with
	/// the change flags the mapper keeps.
	/// </summary>
	public interface IPersistData
	{
		bool Dirty { get; set; }
		bool KeyValueChanged { get; set; }
		bool DataIsStale { get; set; }
	}

	/// <summary>
	/// Base for records that a BasicRallatoDao loads and stores.
	/// </summary>
	public class PersistData : IPersistData
	{
		public bool Dirty { get; set; }

		public bool KeyValueChanged { get; set; }

		public bool DataIsStale { get; set; }
	}

	/// <summary>
	/// Kinds of entries written to the audit log.
	/// </summary>
	public enum EAuditType : short
	{
		ProcedureChange = 1,
	}
}
