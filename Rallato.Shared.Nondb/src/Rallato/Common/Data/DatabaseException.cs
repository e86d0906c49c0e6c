using System;

namespace Rallato.Common.Data
{
	/// <summary>
	/// A database write the business objects could not complete.
	/// </summary>
	public class DatabaseException : Exception
	{
		public DatabaseException(string message) : base(message)
		{
		}
	}
}
