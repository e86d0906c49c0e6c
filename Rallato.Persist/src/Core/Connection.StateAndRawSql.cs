/*
 * Keeps an optional held connection and transaction, and runs raw SQL and some mapped reads
 * through them. Every raw call goes Query or Run, then TranslateDialect, parameter binding through
 * EntityFactory.SetParameterValue, then AttachConnection, which uses the held connection if Open
 * was called and otherwise opens one for this command. ReleaseConnection then closes only a
 * per-command connection. m_openConnection, m_transaction and m_closeAfterTransaction are the
 * shared state: Close, and so Dispose, rolls back any open transaction before it drops the
 * connection. UpdateStalenessFlag reloads an entity's row by key and compares it column by column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Rallato.Persist.Common;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// The connection as the newer callers use it: it may be held open (Open/Close) with a
	/// transaction, and then every command of this connection, mapped or raw, runs on it.
	/// Without Open each command opens and closes its own connection.
	/// </summary>
	public partial class Connection : Rallato.Persist.Common.IConnection
	{
		/// <summary>
		/// Null means no held connection, so each command opens its own. Open sets this field and
		/// Close clears it.
		/// </summary>
		private IDbConnection m_openConnection;
		/// <summary>
		/// Null when no transaction is open. EndTransaction disposes and clears it even if Commit
		/// or Rollback throws.
		/// </summary>
		private IDbTransaction m_transaction;
		/// <summary>
		/// When set, EndTransaction also closes the held connection once the transaction ends.
		/// </summary>
		private bool m_closeAfterTransaction;

		/// <summary>
		/// Uses a connection of its own from Manager, which is closed when the using block disposes
		/// it.
		/// </summary>
		public static DateTime GetTheServerTime()
		{
			using (Connection con = Manager.GetNewConnection())
			{
				return con.GetServerTime();
			}
		}

		#region Connection state

		public void Open()
		{
			// A second Open is a no-op: the held connection and any transaction on it are kept.
			if (m_openConnection != null)
				return;
			m_openConnection = m_manager.Provider.CreateConnectionObject();
			m_openConnection.ConnectionString = m_manager.ConnectionString;
			m_openConnection.Open();
		}

		public void Open(bool beginTransaction)
		{
			Open();
			if (beginTransaction)
				BeginTransaction();
		}

		/// <summary>
		/// An open transaction is rolled back.
		/// </summary>
		public void Close()
		{
			// If the close-after flag is set, EndTransaction calls Close itself. By then
			// m_transaction is null, so that nested call only disposes the connection, and this
			// call then finds m_openConnection null.
			if (m_transaction != null)
				EndTransaction(false);
			if (m_openConnection != null)
			{
				m_openConnection.Dispose();
				m_openConnection = null;
			}
		}

		public bool IsConnectionOpen()
		{
			// A held connection object whose State is no longer Open reports false.
			return m_openConnection != null && m_openConnection.State == ConnectionState.Open;
		}

		public bool IsTransactionOpened()
		{
			return m_transaction != null;
		}

		public void Dispose()
		{
			Close();
		}

		private void EndTransaction(bool commit)
		{
			if (m_transaction == null)
				throw new InvalidOperationException("No transaction is open.");
			try
			{
				if (commit)
					m_transaction.Commit();
				else
					m_transaction.Rollback();
			}
			finally
			{
				// These steps run even when Commit or Rollback throws, so the connection can begin
				// a new transaction while the exception still propagates.
				m_transaction.Dispose();
				m_transaction = null;
				if (m_closeAfterTransaction)
				{
					// The flag is cleared before Close so a later transaction does not inherit it.
					m_closeAfterTransaction = false;
					Close();
				}
			}
		}

		/// <summary>
		/// Gives the command the held connection and its transaction, or a connection of its own.
		/// </summary>
		private void AttachConnection(IDbCommand command)
		{
			if (m_openConnection != null)
			{
				// The command joins the open transaction, or none when m_transaction is null.
				command.Connection = m_openConnection;
				command.Transaction = m_transaction;
			}
			else
			{
				// ReleaseConnection closes this per-command connection after the command has run.
				command.Connection = m_manager.Provider.CreateConnectionObject();
				command.Connection.ConnectionString = m_manager.ConnectionString;
				command.Connection.Open();
			}
		}

		/// <summary>
		/// Closes the command's connection unless it is the held one.
		/// </summary>
		private void ReleaseConnection(IDbCommand command)
		{
			// A reference comparison tells the held connection apart from a per-command one.
			if (command.Connection != null && command.Connection != m_openConnection)
				command.Connection.Close();
		}

		#endregion

		#region Mapped entities

		public EntityCollection GetEntitiesAdHoc(Type t, AddhocFilterItems filter)
		{
			// Names and arguments are passed as parallel arrays in the order of the " ? "
			// placeholders.
			return GetEntitiesAdHoc(t, filter.AddHocFilter, filter.ParameterNames.ToArray(), filter.Arguments.ToArray());
		}

		public EntityCollection<T> GetEntities<T>()
		{
			return new EntityCollection<T>(GetEntities(typeof(T)).Cast<T>());
		}

		public EntityCollection<T> GetEntities<T>(string filterName, params object[] arguments)
		{
			// An explicit null for the params array becomes an empty argument list.
			return new EntityCollection<T>(GetEntities(typeof(T), filterName, arguments ?? new object[0]).Cast<T>());
		}

		public string GenerateBaseSelectStatementStringForAdhocQuery<T>()
		{
			// Only the command text of the generated select is returned; any parameters it built
			// are dropped.
			return m_manager.CommandGenerator.GenerateSelect(typeof(T), m_manager).CommandText;
		}

		public void UpdateStalenessFlag(IPersistData entity)
		{
			Type t = entity.GetType();
			ArrayList keyValues = new ArrayList();
			// Members marked KeyColumn or AutoNumber, inherited marks included, supply the key
			// values in GetPrimaryTableColumns order. Each member is read as a property.
			foreach (MemberInfo m in EntityFactory.GetPrimaryTableColumns(t))
			{
				if (m.IsDefined(typeof(KeyColumnAttribute), true) || m.IsDefined(typeof(AutoNumberAttribute), true))
					keyValues.Add(((PropertyInfo)m).GetValue(entity, null));
			}
			// A null result means the row is gone, which counts as stale.
			object stored = GetEntity(t, keyValues.ToArray());
			bool stale = stored == null;
			if (!stale)
			{
				// A Persistent entity is compared through its StoredValues snapshot, taken in
				// GetAllColumns order. For example, a Name loaded as "A" and edited to "B" in
				// memory, with "A" still stored, is not stale. Without a snapshot the current "B"
				// is compared, so the entity is stale.
				object[] snapshot = entity is Persistent ? ((Persistent)entity).StoredValues : null;
				int i = 0;
				foreach (MemberInfo m in EntityFactory.GetAllColumns(t))
				{
					object a = snapshot != null ? snapshot[i++] : ((PropertyInfo)m).GetValue(entity, null);
					object b = ((PropertyInfo)m).GetValue(stored, null);
					// The database keeps times to the microsecond (the driver may give milliseconds),
					// so times within a millisecond of each other are the same value.
					bool same = a is byte[] && b is byte[] ? ((byte[])a).SequenceEqual((byte[])b)
						: a is DateTime && b is DateTime ? Math.Abs(((DateTime)a - (DateTime)b).Ticks) < TimeSpan.TicksPerMillisecond
						: Equals(a, b);
					if (!same)
					{
						stale = true;
						break;
					}
				}
			}
			// The flag is written on every path, clearing any earlier true.
			entity.DataIsStale = stale;
		}

		#endregion

		#region Raw SQL

		public List<T> ExecuteSQLQuerySelect<T>(string sql, params SPParamTuple[] parameters)
		{
			List<T> list = new List<T>();
			// The column-to-property map is built once per result, before any row is read.
			Query(sql, parameters, reader =>
			{
				// Columns are matched to mapped properties (or, failing that, to properties) by name.
				Type t = typeof(T);
				PropertyInfo[] props = new PropertyInfo[reader.FieldCount];
				for (int i = 0; i < reader.FieldCount; i++)
					props[i] = FindColumnProperty(t, reader.GetName(i));
				while (reader.Read())
				{
					// Passing true lets the parameterless constructor be non-public.
					T item = (T)Activator.CreateInstance(t, true);
					for (int i = 0; i < reader.FieldCount; i++)
					{
						// Columns with no matching or no writable property are skipped.
						if (props[i] != null && props[i].CanWrite)
							props[i].SetValue(item, ConvertValue(reader.GetValue(i), props[i].PropertyType), null);
					}
					// Rows just read count as unchanged, whatever the setters did to the change
					// flags.
					IPersistData pd = item as IPersistData;
					if (pd != null)
					{
						pd.Dirty = false;
						pd.KeyValueChanged = false;
					}
					else if (item is Persistent)
					{
						((Persistent)(object)item).Dirty = false;
						((Persistent)(object)item).KeyValueChanged = false;
					}
					list.Add(item);
				}
			});
			return list;
		}

		public List<object> ExecuteSQLQuerySelect(string sql, params SPParamTuple[] parameters)
		{
			List<object> list = new List<object>();
			Query(sql, parameters, reader =>
			{
				while (reader.Read())
				{
					// For example, "SELECT Id FROM T" gives [1, 2], while "SELECT Id, Name FROM T"
					// gives [[1, "a"], [2, "b"]].
					if (reader.FieldCount == 1)
					{
						list.Add(reader.GetValue(0));
					}
					else
					{
						object[] values = new object[reader.FieldCount];
						reader.GetValues(values);
						list.Add(new List<object>(values));
					}
				}
			});
			return list;
		}

		public int ExecuteSQLNonQuery(string sql, params SPParamTuple[] parameters)
		{
			int rows = 0;
			Run(sql, parameters, command => rows = command.ExecuteNonQuery());
			return rows;
		}

		/// <summary>
		/// A 64-bit result that fits 32 bits (COUNT on this server) comes back as an int, as the
		/// callers cast it.
		/// </summary>
		public object ExecuteSQLScalarQuery(string sql, params SPParamTuple[] parameters)
		{
			object result = null;
			Run(sql, parameters, command => result = command.ExecuteScalar());
			// For example, a long 42 becomes an int 42, while 5,000,000,000 stays a long. Values
			// of other types are returned as they are.
			if (result is long && (long)result >= int.MinValue && (long)result <= int.MaxValue)
				result = (int)(long)result;
			return result;
		}

		/// <summary>
		/// Calls the procedure with the parameters in order.
		/// </summary>
		public void ExecuteStoredProc(string procedureName, SPParamTuple[] parameters)
		{
			// A null array gives "CALL p()", and three parameters give "CALL p(?, ?, ?)". Run
			// binds nothing when the array is null.
			int count = parameters == null ? 0 : parameters.Length;
			string sql = "CALL " + procedureName + "(" + string.Join(", ", Enumerable.Repeat("?", count)) + ")";
			Run(sql, parameters, command => command.ExecuteNonQuery());
		}

		public DateTime GetServerTime()
		{
			// {fn NOW()} is the ODBC escape for the current timestamp, evaluated on the server.
			return Convert.ToDateTime(ExecuteSQLScalarQuery("SELECT {fn NOW()}"));
		}

		public void WriteAuditLog(EAuditType auditType, string auditText, string originalDate, bool useServerTime)
		{
			// With false, the clock of this machine is used instead.
			DateTime when = useServerTime ? GetServerTime() : DateTime.Now;
			// The enum goes in as its short value. Null texts are stored as empty strings.
			ExecuteSQLNonQuery("INSERT INTO AuditLog_dat (AuditType, AuditDate, AuditText, OrigDate) VALUES (?, ?, ?, ?)",
				new SPParamTuple("AuditType", (short)auditType), new SPParamTuple("AuditDate", when),
				new SPParamTuple("AuditText", auditText ?? string.Empty), new SPParamTuple("OrigDate", originalDate ?? string.Empty));
		}

		public DataTable GetDataTable(string tableName, string filter)
		{
			// The filter is SQL text appended after WHERE. A null or empty filter returns every
			// row.
			string sql = "SELECT * FROM " + tableName + (string.IsNullOrEmpty(filter) ? string.Empty : " WHERE " + filter);
			DataTable table = new DataTable(tableName);
			Query(sql, null, reader => table.Load(reader));
			return table;
		}

		public DataTable GetDataTableSchema(string tableName)
		{
			DataTable table = new DataTable(tableName);
			// WHERE 1 = 0 returns no rows, so Load builds only the columns.
			Query("SELECT * FROM " + tableName + " WHERE 1 = 0", null, reader => table.Load(reader));
			return table;
		}

		private void Query(string sql, SPParamTuple[] parameters, Action<IDataReader> read)
		{
			Run(sql, parameters, command =>
			{
				// The reader is disposed inside Run's try, before Run releases the connection.
				using (IDataReader reader = command.ExecuteReader())
				{
					read(reader);
				}
			});
		}

		private void Run(string sql, SPParamTuple[] parameters, Action<IDbCommand> execute)
		{
			IDbCommand command = m_manager.Provider.CreateCommandObject();
			command.CommandText = TranslateDialect(sql);
			command.CommandType = CommandType.Text;
			// With a null array the command carries no parameters.
			if (parameters != null)
			{
				foreach (SPParamTuple p in parameters)
				{
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = p.Name;
					EntityFactory.SetParameterValue(parameter, p.Value);
					command.Parameters.Add(parameter);
				}
			}
			AttachConnection(command);
			try
			{
				execute(command);
			}
			finally
			{
				// Runs even when execute throws. The connection is released first, then the
				// command is disposed.
				ReleaseConnection(command);
				command.Dispose();
			}
		}

		/// <summary>
		/// Group 1 is the leading SELECT with an optional DISTINCT, group 2 is the count, and group
		/// 3 is the rest without a trailing semicolon. Only a TOP directly after the first SELECT
		/// matches; Singleline lets the rest span several lines.
		/// </summary>
		private static readonly Regex s_top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+(\d+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		/// <summary>
		/// Word boundaries keep longer identifiers that contain SYSDATE unchanged.
		/// </summary>
		private static readonly Regex s_sysdate = new Regex(@"\bSYSDATE\b", RegexOptions.IgnoreCase);

		/// <summary>
		/// The callers' raw SQL is written in the c-tree SQL dialect. Where the server here takes
		/// another form, the statement is rewritten: SELECT TOP n ... becomes SELECT ... LIMIT n, and
		/// SYSDATE becomes CURRENT_DATE. (DATALENGTH is a function of the database, db/.)
		/// </summary>
		internal static string TranslateDialect(string sql)
		{
			Match top = s_top.Match(sql);
			if (top.Success)
				sql = top.Groups[1].Value + top.Groups[3].Value + " LIMIT " + top.Groups[2].Value;
			// This replacement runs whether or not TOP matched.
			return s_sysdate.Replace(sql, "CURRENT_DATE");
		}

		private static PropertyInfo FindColumnProperty(Type t, string column)
		{
			// A ColumnMapping name match returns at once and wins over a property-name match found
			// earlier. Both comparisons ignore case, so column "NAME" matches property "Name".
			PropertyInfo byName = null;
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ColumnMappingAttribute map = (ColumnMappingAttribute)Attribute.GetCustomAttribute(p, typeof(ColumnMappingAttribute));
				if (map != null && string.Equals(map.Name, column, StringComparison.OrdinalIgnoreCase))
					return p;
				if (byName == null && string.Equals(p.Name, column, StringComparison.OrdinalIgnoreCase))
					byName = p;
			}
			return byName;
		}

		private static object ConvertValue(object value, Type target)
		{
			// For example, int? gives int, and a type that is not nullable stays as it is.
			Type underlying = Nullable.GetUnderlyingType(target) ?? target;
			// For a database null: string gets "", a non-nullable DateTime gets MinValue, byte[]
			// gets an empty array, other non-nullable value types get their default (0, false),
			// and nullable or reference targets get null.
			if (value == null || value == DBNull.Value)
			{
				if (underlying == typeof(string))
					return string.Empty;
				if (underlying == typeof(DateTime) && underlying == target)
					return DateTime.MinValue;
				if (underlying == typeof(byte[]))
					return new byte[0];
				return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
			}
			if (underlying.IsInstanceOfType(value))
				return value;
			// The raw number is first converted to the enum's underlying type, so a short 2 can
			// fill an enum backed by int.
			if (underlying.IsEnum)
				return Enum.ToObject(underlying, Convert.ChangeType(value, Enum.GetUnderlyingType(underlying)));
			// Only "1" or "true" in any case give true, so "0" and "yes" both give false.
			if (underlying == typeof(bool) && value is string)
				return ((string)value) == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
			// Any other value goes through Convert.ChangeType, for example a decimal column into
			// an int property. Values it cannot convert throw.
			return Convert.ChangeType(value, underlying);
		}

		#endregion
	}
}
