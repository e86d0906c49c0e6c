using System;
using System.Data;
using System.Data.Odbc;

namespace Rallato.Persist.Core.Providers.CTreeThunker
{
	/// <summary>
	/// The command that goes with CTreeConnection: it wraps an ODBC command, and a CTreeConnection
	/// assigned to it lends the command its wrapped ODBC connection. Parameters are ODBC
	/// parameters, bound by position to the " ? " placeholders the CTree generator emits.
	/// </summary>
	public sealed class CTreeCommand : IDbCommand
	{
		private OdbcCommand m_command;
		private CTreeConnection m_connection;

		public CTreeCommand()
		{
			m_command = new OdbcCommand();
		}

		public CTreeCommand(string a_commandText, CTreeConnection a_connection)
		{
			m_command = new OdbcCommand(a_commandText);
			Connection = a_connection;
		}

		internal OdbcCommand GetOdbcCommand()
		{
			return m_command;
		}

		#region IDbCommand interface

		/// <summary>
		/// Takes a CTreeConnection or a plain ODBC connection.
		/// </summary>
		public IDbConnection Connection
		{
			get { return (IDbConnection)m_connection ?? m_command.Connection; }
			set
			{
				m_connection = value as CTreeConnection;
				if (m_connection != null)
					m_command.Connection = m_connection.GetOdbcConnection();
				else
					m_command.Connection = (OdbcConnection)value;
			}
		}

		public IDbTransaction Transaction
		{
			get { return m_command.Transaction; }
			set { m_command.Transaction = (OdbcTransaction)value; }
		}

		public string CommandText
		{
			get { return m_command.CommandText; }
			set { m_command.CommandText = value; }
		}

		public int CommandTimeout
		{
			get { return m_command.CommandTimeout; }
			set { m_command.CommandTimeout = value; }
		}

		public CommandType CommandType
		{
			get { return m_command.CommandType; }
			set { m_command.CommandType = value; }
		}

		public IDataParameterCollection Parameters
		{
			get { return m_command.Parameters; }
		}

		public UpdateRowSource UpdatedRowSource
		{
			get { return m_command.UpdatedRowSource; }
			set { m_command.UpdatedRowSource = value; }
		}

		public void Cancel()
		{
			m_command.Cancel();
		}

		public IDbDataParameter CreateParameter()
		{
			return m_command.CreateParameter();
		}

		public int ExecuteNonQuery()
		{
			return m_command.ExecuteNonQuery();
		}

		public IDataReader ExecuteReader()
		{
			return m_command.ExecuteReader();
		}

		public IDataReader ExecuteReader(CommandBehavior behavior)
		{
			return m_command.ExecuteReader(behavior);
		}

		public object ExecuteScalar()
		{
			return m_command.ExecuteScalar();
		}

		public void Prepare()
		{
			m_command.Prepare();
		}

		public void Dispose()
		{
			m_command.Dispose();
		}

		#endregion
	}
}
