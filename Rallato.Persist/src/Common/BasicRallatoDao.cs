/*
 * Loads and stores records through one connection. Every load clears each returned record's Dirty
 * and KeyValueChanged flags, so freshly read data does not look edited. Insert, Update and Delete
 * go through Run. Run clears those flags only when the connection call returns, and turns any
 * exception into a false result plus a console line.
 */
using System;
using System.Collections.Generic;
using Rallato.Persist.Core;

namespace Rallato.Persist.Common
{
	/// <summary>
	/// Loads and stores mapped records through one connection; each call reports failure as a
	/// false result or an empty list.
	/// </summary>
	public class BasicRallatoDao
	{
		private readonly Connection m_connection;

		public BasicRallatoDao(IConnection connection)
		{
			// A null connection, or one that is not a Connection, is replaced by a new connection
			// from Manager.
			m_connection = connection as Connection ?? Manager.GetNewConnection();
		}

		public bool Load<T>(object[] keyValues, ref T entity) where T : class, IPersistData
		{
			T loaded = (T)m_connection.GetEntity(typeof(T), keyValues);
			// When no record is found, the caller's entity is left unchanged.
			if (loaded == null)
				return false;
			loaded.Dirty = false;
			loaded.KeyValueChanged = false;
			entity = loaded;
			return true;
		}

		public List<T> LoadByFilter<T>(string filterName, params object[] filterParams) where T : class, IPersistData
		{
			return Clean(m_connection.GetEntities<T>(filterName, filterParams));
		}

		public List<T> LoadAll<T>() where T : class, IPersistData
		{
			return Clean(m_connection.GetEntities<T>());
		}

		public bool Insert<T>(T entity) where T : class, IPersistData
		{
			return Run(entity, () => m_connection.SaveEntity(entity));
		}

		public bool Update<T>(T entity) where T : class, IPersistData
		{
			return Run(entity, () => m_connection.UpdateEntity(entity));
		}

		public bool Delete<T>(T entity) where T : class, IPersistData
		{
			return Run(entity, () => m_connection.DeleteEntity(entity));
		}

		private static List<T> Clean<T>(List<T> list) where T : class, IPersistData
		{
			foreach (T e in list)
			{
				e.Dirty = false;
				e.KeyValueChanged = false;
			}
			return list;
		}

		private static bool Run(IPersistData entity, Action action)
		{
			try
			{
				action();
				// Reached only when the action did not throw, so a failed save keeps its flags.
				entity.Dirty = false;
				entity.KeyValueChanged = false;
				return true;
			}
			catch (Exception e)
			{
				// The caller sees only false; the error message goes only to the console.
				Console.WriteLine("[E] " + entity.GetType().Name + ": " + e.Message);
				return false;
			}
		}
	}
}
