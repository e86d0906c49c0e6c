/*
 * Presents an OdbcConnection through IDbConnection: every member except CreateCommand forwards to
 * the wrapped ODBC connection created in the constructor. CreateCommand instead returns a
 * CTreeCommand tied to this wrapper, and GetOdbcConnection lets code in the assembly reach the
 * inner connection.
 */
using System;
using System.Data;

namespace Rallato.Persist.Core.Providers.CTreeThunker
{
	public sealed class CTreeConnection :  IDbConnection 
	{
		#region  Attributes
			
		/// <summary>
		/// Created with the wrapper and disposed by its Dispose.
		/// </summary>
		private System.Data.Odbc.OdbcConnection m_connection; 
		
		#endregion 
		#region  Constructors
		
		public CTreeConnection()
		{
			m_connection = new System.Data.Odbc.OdbcConnection();
		}

		public CTreeConnection(string a_connectionString)
		{
			m_connection = new System.Data.Odbc.OdbcConnection(a_connectionString);
		}

		#endregion 

		internal System.Data.Odbc.OdbcConnection GetOdbcConnection()
		{
			return m_connection;
		}
		#region IDbConnection interface

		public void ChangeDatabase(string databaseName)
		{
			m_connection.ChangeDatabase(databaseName);
		}

		/// <summary>
		/// The transaction is the wrapped ODBC connection's; commands on this connection must
		/// carry it while it is open.
		/// </summary>
		public IDbTransaction BeginTransaction(IsolationLevel il)
		{
			return m_connection.BeginTransaction(il);
		}

		/// <summary>
		/// The parameterless overload leaves the isolation level to the ODBC connection's default.
		/// </summary>
		IDbTransaction IDbConnection.BeginTransaction()
		{
			return m_connection.BeginTransaction();  
		}
		
		public ConnectionState State
		{
			get 
			{ 
				return m_connection.State; 
			}
		}
		
		public string ConnectionString
		{
			get 
			{
				return m_connection.ConnectionString;
			}
			set 
			{
				m_connection.ConnectionString = value;
			}
		}
		
		public IDbCommand CreateCommand()
		{
			// The command's Connection is this wrapper, not the inner OdbcConnection.
			IDbCommand command = new CTreeCommand();
			command.Connection = this;
			return command;
		}

		public void Open()
		{
			m_connection.Open();
		}

		public void Close()
		{
			m_connection.Close();
		}

		public string Database
		{
			get
			{
				return m_connection.Database;
			}
		}

		public int ConnectionTimeout
		{
			get
			{
				return m_connection.ConnectionTimeout;
			}
		}

		public void Dispose()
		{
			if (m_connection != null)
			{	
				m_connection.Dispose();
			}
		}
		#endregion

	}
}
