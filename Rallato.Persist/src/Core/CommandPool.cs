/*
 * Keeps no commands: GetCommand always returns null, and AddCommand ignores the command it is
 * given.
 */
using System;
using System.Data;
using System.Resources;

namespace Rallato.Persist.Core
{
	class CommandPool
	{
		internal CommandPool()
		{
		}

		internal IDbCommand GetCommand(Type type, string key)
		{
			return null;
		}
	
		internal void AddCommand(Type type, string key, IDbCommand preparedCommand)
		{
		}
	}
}
