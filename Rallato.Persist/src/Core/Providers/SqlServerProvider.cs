using System.Data;
using System.Data.Odbc;
using System.Data.SqlTypes;
using System.Data.SqlClient; 

namespace Rallato.Persist.Core.Providers
{
	/// <summary>
	/// Provides Sql descriptors and translators. This in an implementation of the Provider interface for Sql Server. 
	/// </summary>
	public sealed class SqlServerProvider: IDataProvider
	{
		#region IDataProvider implementation

		/// <summary>
		/// SqlClient objects for SQL Server; callers reach them only through IDataProvider, so
		/// nothing here is SQL Server specific beyond the types.
		/// </summary>
		IDbConnection IDataProvider.CreateConnectionObject()
		{
			return new SqlConnection();
		}
		IDbCommand IDataProvider.CreateCommandObject()
		{
			return new SqlCommand();
		}
		IDbDataAdapter IDataProvider.CreateDataAdapter()
		{
			return new SqlDataAdapter();
		}
		#endregion
	}
}
