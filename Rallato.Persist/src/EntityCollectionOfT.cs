using System.Collections.Generic;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.Persist
{
	/// <summary>
	/// A typed list of loaded records, with the loaders the record classes share.
	/// </summary>
	public class EntityCollection<T> : List<T>
	{
		public EntityCollection()
		{
		}

		public EntityCollection(IEnumerable<T> items) : base(items)
		{
		}

		/// <summary>
		/// Record loaders that return an untyped collection can be taken as a typed one.
		/// </summary>
		public static implicit operator EntityCollection<T>(EntityCollection collection)
		{
			return collection == null ? null : new EntityCollection<T>(System.Linq.Enumerable.Cast<T>(collection));
		}

		public static EntityCollection<T> EmptyCollection()
		{
			return new EntityCollection<T>();
		}

		public static EntityCollection<T> LoadAll()
		{
			return LoadAll(null);
		}

		/// <summary>
		/// A null connection loads through a new one.
		/// </summary>
		public static EntityCollection<T> LoadAll(Rallato.Persist.Common.IConnection connection)
		{
			return (connection ?? Manager.GetNewConnection()).GetEntities<T>();
		}

		public static EntityCollection<T> LoadByFilter(string filterName, params object[] arguments)
		{
			return LoadByFilter(null, filterName, arguments);
		}

		public static EntityCollection<T> LoadByFilter(Rallato.Persist.Common.IConnection connection, string filterName, params object[] arguments)
		{
			return (connection ?? Manager.GetNewConnection()).GetEntities<T>(filterName, arguments);
		}
	}
}
