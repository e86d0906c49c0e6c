/*
 * Declares the command builders a connection relies on: select, filtered, key and ad hoc selects
 * and a delete per entity type, insert and update per entity instance, plus an identity select.
 */
using System;
using System.Data;

namespace Rallato.Persist.Core
{
	public interface ICommandGenerator
	{
		IDbCommand GenerateSelect(Type t, Manager manager);
		IDbCommand GenerateFilterSelect(Type t, string procedureName, Manager manager);
		IDbCommand GenerateKeySelect(Type t, Manager manager);
		IDbCommand GenerateDelete(Type t, Manager manager);
		IDbCommand GenerateInsert(object o, Manager manager);
		IDbCommand GenerateUpdate(object o, Manager manager);
		/// <summary>
		/// The identity select alone also takes the connection it will run on.
		/// </summary>
		IDbCommand GenerateSelectIdentity(Manager manager, IDbConnection con);
		IDbCommand GenerateAdHockFilterSelect(Type t, AdHocFilterAttribute adHocFilter, Manager manager);
	}
}
