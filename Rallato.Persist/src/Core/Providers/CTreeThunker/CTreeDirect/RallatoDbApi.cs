using System;
using System.Data;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
	/// <summary>
	/// The session on the native c-tree direct-access API that CTreeDirectDataReader reads through.
	/// The native library is not part of this build, so IsAvailable is false: CTreeMarshalStuff then
	/// reports ThunkingSupported false and every select goes through the generated SQL.
	/// </summary>
	internal class RallatoDbApi : IDisposable
	{
		internal static bool IsAvailable
		{
			get { return false; }
		}

		private bool m_closed = true;

		internal bool IsClosed()
		{
			return m_closed;
		}

		/// <summary>
		/// Reads the next record of the table and key in marshallInfo into a row, or null at the end.
		/// </summary>
		internal DataRow ReadRecord(CTreeMarshalStuff marshallInfo)
		{
			throw new NotSupportedException("The c-tree direct-access API is not available; table " + marshallInfo.TableName + " is read through SQL.");
		}

		internal void EndSession()
		{
			m_closed = true;
		}

		public void Dispose()
		{
			EndSession();
		}
	}
}
