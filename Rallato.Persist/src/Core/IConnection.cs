/*
 * Declares the internal connection contract: begin, commit and roll back a transaction, fetch one
 * entity by one key or several, fetch collections by type or stored procedure with zero, one or
 * many arguments, and save, update or delete an entity.
 */
using System;

namespace Rallato.Persist.Core
{
	internal interface IConnection
	{
		void BeginTransaction();
		void Commit();
		void Rollback();
		object GetEntity(Type t, object key);
		object GetEntity(Type t, object[] keyValues);
		EntityCollection GetEntities(Type t);
		EntityCollection GetEntities(Type t, string procedureName);
		EntityCollection GetEntities(Type t, string procedureName, object argument);
		EntityCollection GetEntities(Type t, string procedureName, object[] arguments);
		void SaveEntity(object entity);
		void UpdateEntity(object entity);
		void DeleteEntity(object entity);
	}
}
