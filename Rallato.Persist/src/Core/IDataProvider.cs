using System.Data;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// Defines the objects that are required to communicate with a data source
	/// </summary>
	public interface IDataProvider
	{
		/// <summary>
		/// Factory methods let callers create connections, commands and adapters without naming the
		/// provider's concrete types.
		/// </summary>
		IDbConnection CreateConnectionObject();
		IDbCommand CreateCommandObject();
		IDbDataAdapter CreateDataAdapter();
	}
}
