/*
 * EntityCollection wraps an ArrayList of entities. Built from a reader, it creates one entity per
 * row through EntityFactory and then closes the reader. It adds sorting, reversing, filtering by
 * delegate, appending, cloning and export to a DataTable, and exposes the list through IList and
 * IListSource for data binding.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using Rallato.Persist.Core;

namespace Rallato.Persist
{
	public class EntityCollection : IListSource,
		IList, ICloneable
	{	
		/// <summary>
		/// Filter and Clone use this to start from an empty list.
		/// </summary>
		private EntityCollection(){}

		private ArrayList m_list = new ArrayList();

		/// <summary>
		/// The reader is read to its end and closed here; a null reader leaves the collection
		/// empty.
		/// </summary>
		internal EntityCollection(Type t, IDataReader reader)
		{
				if (reader != null)
				{
					while( reader.Read() )
						m_list.Add(EntityFactory.CreateFromReader(t, reader));
					reader.Close();
				}
		}

		public delegate bool FilterEntity(object checkObject);

		public void Sort(IComparer comparer)
		{
			m_list.Sort(comparer);
		}

		public void Reverse()
		{
			m_list.Reverse();
		}

		/// <summary>
		/// The result holds the same entity objects, not copies.
		/// </summary>
		public EntityCollection Filter(FilterEntity filterDelegate)
		{
			EntityCollection filteredList = new EntityCollection();
			if (this.Count > 0)
			{
				foreach(object entity in m_list)
				{
					if (filterDelegate(entity))
					{
						filteredList.Add(entity);
					}
				}
			}
			return filteredList;
		}

		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}

		/// <summary>
		/// Returns null rather than an empty table when the collection has no items.
		/// </summary>
		public DataTable CloneToDataTable()
		{
			DataTable dt = null;
			if (this.Count > 0)
			{
				dt = EntityFactory.CloneToDataTable(this);
			}
			return dt;
		}

		public void Append(EntityCollection newItems)
		{
			// Add the new items from the new collection
			foreach(Object o in newItems)
			{
				this.m_list.Add(o);
			}
		}

		public object this[int index]
		{
			get
			{
				return m_list[index];
			}
		}

		/// <summary>
		/// Hands out the inner list itself, so changes made through it change this collection.
		/// </summary>
		public IList GetList()
		{
			return m_list;
		}

		public bool ContainsListCollection
		{
			get
			{
				// The list is set when the object is created, so this returns true.
				if (m_list != null)
					return true;
				return false;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		object IList.this[int index]
		{
			get{return m_list[index];}
			set{m_list[index]=value;}
		}
		public void RemoveAt(int index){m_list.RemoveAt(index); }
		public void Insert(int index, object value){m_list.Insert(index, value); }
		public void Remove(object value){ m_list.Remove(value); }
		public bool Contains(object value){ return m_list.Contains(value);}
		public void Clear(){ m_list.Clear(); }
		public int IndexOf(object value){ return m_list.IndexOf(value); }
		public int Add(object value){return m_list.Add(value);}

		public bool IsFixedSize{get {return m_list.IsFixedSize;}}

		public bool IsSynchronized { get { return false; } }

		public void CopyTo(Array array, int index){}

		public object SyncRoot {get {return null;}}

		public IEnumerator GetEnumerator(){ return m_list.GetEnumerator(); }

		/// <summary>
		/// Shallow copy: a new list holding the same entity objects.
		/// </summary>
		public object Clone()
		{
			EntityCollection oth = new EntityCollection();
			oth.m_list = (ArrayList)this.m_list.Clone();
			return oth;
		}
	}
}
