using System.Data;
using System.Data.Odbc;
using System.Data.SqlTypes;
using System.Data.SqlClient; 

namespace Rallato.Persist.Core.Providers
{
	/// <summary>
	/// Provides Odbc descriptors and translators. This in an implementation of the Provider interface for Odbc. 
	/// </summary>
	public sealed class OdbcProvider: IDataProvider
	{
		#region IDataProvider implementation

		/// <summary>
		/// Plain ADO.NET ODBC objects; the rest of the layer only sees them through the IDb
		/// interfaces.
		/// </summary>
		IDbConnection IDataProvider.CreateConnectionObject()
		{
			return new OdbcConnection();
		}
		IDbCommand IDataProvider.CreateCommandObject()
		{
			return new OdbcCommand();
		}
		IDbDataAdapter IDataProvider.CreateDataAdapter()
		{
			return new OdbcDataAdapter();
		}
		#endregion
	}
}
