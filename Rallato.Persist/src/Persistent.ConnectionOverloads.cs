using System;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using IConnection = Rallato.Persist.Common.IConnection;

namespace Rallato.Persist
{
	/// <summary>
	/// The forms the newer callers use: each takes the connection to work on (a held-open one
	/// keeps its transaction); without one, the record's Connection or a new one is used. As with
	/// the older forms, a failure gives false.
	/// </summary>
	public partial class Persistent : IPersistData
	{
		public bool DataIsStale { get; set; }

		/// <summary>
		/// The column values as last read from or written to the database (null before either),
		/// in the order of EntityFactory.GetAllColumns; the staleness check compares the stored
		/// row with these, so the record's own unsaved edits do not count as a change elsewhere.
		/// </summary>
		[NonSerialized]
		private object[] m_storedValues;

		internal object[] StoredValues
		{
			get { return m_storedValues; }
			set { m_storedValues = value; }
		}

		internal void TakeSnapshot()
		{
			System.Collections.ArrayList columns = EntityFactory.GetAllColumns(GetType());
			object[] values = new object[columns.Count];
			for (int i = 0; i < values.Length; i++)
			{
				object value = ((System.Reflection.PropertyInfo)columns[i]).GetValue(this, null);
				values[i] = value is byte[] ? ((byte[])value).Clone() : value;
			}
			m_storedValues = values;
		}

		public bool Load<T>(object key, IConnection con = null) where T : Persistent
		{
			return Load<T>(new object[] { key }, con);
		}

		/// <summary>
		/// A key of several columns, given in key order.
		/// </summary>
		public bool Load<T>(params object[] keyValues) where T : Persistent
		{
			return Load<T>(keyValues, null);
		}

		public bool Load<T>(object[] keyValues, IConnection con) where T : Persistent
		{
			try
			{
				object o = UseConnection(con).GetEntity(this.GetType(), keyValues);
				if (o != null && EntityFactory.ClonePersistentObject(o, this))
				{
					TakeSnapshot();
					DataIsStale = false;
					return true;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("[E] " + GetType().Name + ".Load: " + e.Message);
			}
			return false;
		}

		/// <summary>
		/// Adds the record; an AutoNumber key takes the value the database gives it.
		/// </summary>
		public virtual bool Insert(IConnection con = null)
		{
			return Run(con, c => c.SaveEntity(this));
		}

		public bool Save(IConnection con)
		{
			return Insert(con);
		}

		/// <summary>
		/// A record that is not Dirty is left as it is (and reported as updated). The forms without
		/// a connection, Update() and Delete(), are the older ones and are not virtual.
		/// </summary>
		public virtual bool Update(IConnection con = null)
		{
			return !this.Dirty || Run(con, c => c.UpdateEntity(this));
		}

		public virtual bool Delete(IConnection con = null)
		{
			return Run(con, c => c.DeleteEntity(this));
		}

		private Connection UseConnection(IConnection con)
		{
			return con as Connection ?? this.Connection ?? Manager.GetNewConnection();
		}

		private bool Run(IConnection con, Action<Connection> action)
		{
			try
			{
				action(UseConnection(con));
				this.Dirty = false;
				this.KeyValueChanged = false;
				TakeSnapshot();
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine("[E] " + GetType().Name + ": " + e.Message);
				return false;
			}
		}
	}
}
