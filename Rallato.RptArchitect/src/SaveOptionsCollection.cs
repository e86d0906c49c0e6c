/*
 * Holds an ordered list of CurrentOptionsBase objects behind the non-generic IList interface, with
 * a single ArrayList as backing store. Custom serialization writes each item under its index as a
 * string key, and the deserializing constructor adds the stored values back in the order the
 * SerializationInfo enumerator yields them. DeepClone builds an independent copy by cloning every
 * element.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Rallato.RptArchitect
{
	[Serializable]
	public class SaveOptionsCollection:ISerializable,System.Collections.IList
	{
		/// <summary>
		/// Backing list for every member; the untyped IList members can store any object, while the
		/// typed Add accepts only CurrentOptionsBase.
		/// </summary>
		private ArrayList m_themes = new ArrayList();
		
		public SaveOptionsCollection()
		{
			
		}

		/// <summary>  
		/// Deep clone an existing collection (no two-way binding).
		/// </summary>  
		/// <returns>A deep clone of this collection.</returns>
		public SaveOptionsCollection DeepClone()
		{
			SaveOptionsCollection newList = new SaveOptionsCollection();
			// The foreach casts each element, so an object that is not a CurrentOptionsBase, added
			// through the untyped IList members, throws InvalidCastException here.
			foreach (CurrentOptionsBase o in this)
				newList.Add(o.DeepClone());
			return newList;
		}

		public SaveOptionsCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator i=info.GetEnumerator();
			while(i.MoveNext())
			{
				CurrentOptionsBase to=(CurrentOptionsBase)i.Value;
				Add(to);
			}
		}
		
		public int Count
		{
			get
			{
				return m_themes.Count;
			}
		}

		public void Add(CurrentOptionsBase element)
		{
			m_themes.Add(element);
		}

		public object this [int index]
		{
			get
			{
				return m_themes [index];
			}
		}
			
		public IEnumerator GetEnumerator()
		{
			return m_themes.GetEnumerator(); 
		}

		public void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			IEnumerator i = m_themes.GetEnumerator ();

			int j = 0;
			while ( i.MoveNext ( ) )
			{
				CurrentOptionsBase o = ( CurrentOptionsBase ) i.Current;
				// Keys run "0", "1", "2" and so on, one per element, so three options produce
				// three entries.
				info.AddValue ( j.ToString ( ), o);
				j++;
			}
		}

		#region IList Members

		public bool IsReadOnly
		{
			get
			{
				return m_themes.IsReadOnly;
			}
		}

		/// <summary>
		/// Unlike the public read-only indexer, this explicit IList indexer also allows replacing
		/// an element.
		/// </summary>
		object System.Collections.IList.this [int index]
		{
			get
			{
				return m_themes[index];
			}
			set
			{
				m_themes[index] = value;
			}
		}

		public void RemoveAt(int index)
		{
			m_themes.RemoveAt (index);
		}

		public void Insert(int index, object value)
		{
			m_themes.Insert (index, value);
		}

		public void Remove(object value)
		{
			m_themes.Remove (value);
		}

		public bool Contains(object value)
		{
			return m_themes.Contains (value);
		}

		public void Clear()
		{
			m_themes.Clear ();
		}

		public int IndexOf(object value)
		{
			return m_themes.IndexOf (value);
		}

		/// <summary>
		/// Returns the zero-based position the ArrayList assigned, which the typed Add discards.
		/// </summary>
		int System.Collections.IList.Add(object value)
		{
			return m_themes.Add(value);
		}

		#endregion

		#region IList Members


		public bool IsFixedSize
		{
			get
			{
				return m_themes.IsFixedSize;
			}
		}


		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public void CopyTo(System.Array array, int index)
		{
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}

		#endregion
	}
}
