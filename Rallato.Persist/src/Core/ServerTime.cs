using System;
using Rallato.Persist.Common;

namespace Rallato.Persist.Core
{
	/// <summary>
	/// The database server's clock, so that stamps from several stations agree.
	/// </summary>
	public static class ServerTime
	{
		public static DateTime Now
		{
			get { return Connection.GetTheServerTime(); }
		}

		/// <summary>
		/// A null connection reads through a new one.
		/// </summary>
		public static DateTime GetServerTime(Rallato.Persist.Common.IConnection connection)
		{
			return connection == null ? Now : connection.GetServerTime();
		}
	}
}
