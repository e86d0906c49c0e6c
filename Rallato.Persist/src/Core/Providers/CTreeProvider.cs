using System.Data;
using System.Data.Odbc;
using System.Data.SqlTypes;
using System.Data.SqlClient; 

using Rallato.Persist.Core.Providers.CTreeThunker;


namespace Rallato.Persist.Core.Providers
{
	/// <summary>
	/// Provides CTree descriptors and translators. This in an implementation of the Provider interface for CTree. 
	/// </summary>
	public sealed class CTreeProvider: IDataProvider
	{
		#region IDataProvider implementation

		/// <summary>
		/// The three factory methods here must hand back objects that work together, since
		/// Connection assigns the created connection to the created command.
		/// </summary>
		IDbConnection IDataProvider.CreateConnectionObject()
		{
			return new CTreeConnection();
		}
		IDbCommand IDataProvider.CreateCommandObject()
		{
			return new CTreeCommand();
		}
 
		IDbDataAdapter IDataProvider.CreateDataAdapter()
		{
			return new CTreeDataAdapter();
		}
		#endregion
	}
}
