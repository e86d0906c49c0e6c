/*
 * Persistent gives entity classes Load, Update, Delete and Save, each sent through the assigned
 * Connection, or through a Connection over a new default Manager when none is set. Each operation
 * catches any exception and reports failure as false. Dirty and KeyValueChanged are plain flags
 * that Update and Save clear after success.
 */
using System;
using Rallato.Persist.Core;

namespace Rallato.Persist
{
    /// <summary>Specifies that a read-only column attribute.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ReadOnlyColumnAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ReadOnlyColumnAttribute"/> class.</summary>
		public ReadOnlyColumnAttribute()
		{ }
    }


	public partial class Persistent
	{
		public Connection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

		private bool m_isDirty = false;

		public bool Dirty
		{
			get { return m_isDirty;}
			set { m_isDirty = value; }
		}

		private bool m_keyValueChanged = false;
		public bool KeyValueChanged
		{
			get { return m_keyValueChanged; }
			set { m_keyValueChanged = value; }
		}

		protected Persistent()
		{
		}

		private Connection m_Connection = null;

		/// <summary>
		/// Wraps the single key in a one-element array for the keyed overload.
		/// </summary>
		public bool Load(object key)
		{
			object[] temp = new object[1];
			temp[0] = key;
			return this.Load(temp);
		}

		public bool Load(params object[] keyValues)
		{
			bool result = false;
			try
			{
				Type t = this.GetType();
				Connection con = this.Connection;
				// The fallback connection is not stored in Connection, so every call without one
				// builds a fresh Manager.
				if (this.Connection == null)
				{
					Manager m = new Manager();
					con = new Connection(m);
				}
				
				object o = con.GetEntity(t, keyValues);
				// Succeeds only if an entity was found and its values were copied into this
				// object.
				if (o != null)
					if (EntityFactory.ClonePersistentObject(o, this))
						result = true;
			}
			catch
			{
			}

			return result;
		}

		public bool Update()
		{
			bool result = false;
			// A clean object skips the round trip and reports success.
			if (this.Dirty)
			{
				Type sourceType = this.GetType();
				Connection con = this.Connection;
				if (this.Connection == null)
				{
					Manager m = new Manager();
					con = new Connection(m);
				}

				try
				{
					con.UpdateEntity(this);
					result = true;
					// Cleared only after UpdateEntity returns without throwing.
					this.Dirty = false;
				}
				catch
				{
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		public bool Delete()
		{
			bool result = false;

			Type t = this.GetType();
			Connection con = this.Connection;
			if (this.Connection == null)
			{
				Manager m = new Manager();
				con = new Connection(m);
			}
				
			try
			{
				// Delete leaves the Dirty and KeyValueChanged flags unchanged.
				con.DeleteEntity(this);
				result = true;
			}
			catch
			{
			}
			return result;
		}

		public bool Save()
		{
			bool result = false;

			Type t = this.GetType();
			Connection con = this.Connection;
			if (this.Connection == null)
			{
				Manager m = new Manager();
				con = new Connection(m);
			}
				
			try
			{
				con.SaveEntity(this);
				result = true;
				this.Dirty = false;
				// A successful save clears both flags, unlike Update, which clears only Dirty.
				this.KeyValueChanged = false;
			}
			catch
			{
			}
			return result;
		}
	}
}
