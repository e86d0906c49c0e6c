using System;
using System.Collections;
using System.Runtime.Serialization;


namespace Rallato.ReportBase 
{
	[Serializable]
    public class CurrentOptionsBase
	{
		/// <summary>
		/// Title starts as null, so ToString returns null until a title is set.
		/// </summary>
		private String m_Title = null;
		/// <summary>
		/// Indicates whether or not the m_Title field is currently set.
		/// </summary>
		private bool m_TitleChanged = false;

		public CurrentOptionsBase()
		{
			m_TitleChanged = false;
		}
        /// <summary>
        /// Lets DeepClone carry over the flag.
        /// </summary>
        public CurrentOptionsBase(bool titleChanged)
		{
			m_TitleChanged = titleChanged;
		}

        public override String ToString()
		{
			return this.Title;
		}

        /// <summary>
        /// Returns a "deep" clone of this object.
        /// </summary>
        /// <returns>A "deep" clone of this object.</returns>
        public virtual CurrentOptionsBase DeepClone()
        {
            // Only the base fields are copied; a subclass must override this to copy its own
            // fields.
            CurrentOptionsBase copy = new CurrentOptionsBase(this.m_TitleChanged);
            copy.m_Title = this.m_Title;
            return copy;
        }

		public String Title
		{	
			get{ return m_Title; }
			// Any assignment, even null or the current value, marks the title as changed.
			set{m_TitleChanged = true;  m_Title = value;}
		}
	
		public bool TitleChanged
		{
			get{return m_TitleChanged;}
		}
	}

	[Serializable]
    public class SaveOptionsCollection : ISerializable, IList
	{
        /// <summary>
        /// Returns a "deep" clone of this object.
        /// </summary>
        /// <returns>A "deep" clone of this object.</returns>
        public SaveOptionsCollection DeepClone()
        {
            SaveOptionsCollection copy = new SaveOptionsCollection();
            // Each element must be a CurrentOptionsBase; another type added through IList.Add
            // makes this cast throw.
            foreach (CurrentOptionsBase current in this)
            {
                copy.Add(current.DeepClone());
            }
            return copy;
        }

		ArrayList m_themes = new ArrayList();
		
        public SaveOptionsCollection()
		{
		}
	
		public int Count
		{
			get {return m_themes.Count; } 
		}

		/// <summary>
		/// Rebuilds the list in the order the entries were stored; the names written by
		/// GetObjectData are not read.
		/// </summary>
		public SaveOptionsCollection(SerializationInfo info, StreamingContext context)
		{
            CurrentOptionsBase curOption;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while(enumerator.MoveNext()) 
			{
                curOption = (CurrentOptionsBase)enumerator.Value;
				this.Add(curOption);
			}
		}

		#region IEnumerable override

		public IEnumerator GetEnumerator()
		{
			return m_themes.GetEnumerator();
		}

		#endregion

		#region IList override

        /// <summary>
        /// Adds an object to the end of the System.Collections.IList.
        /// </summary>
        /// <param name="element">
        /// The object to be added to the end of the System.Collections.IList. The value can be null.
        /// </param>
        public void Add(CurrentOptionsBase element)
		{
			m_themes.Add(element);
		}
		
		public object this[int index]
		{
			get
			{
				return m_themes[index];
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			IEnumerator enumerator = m_themes.GetEnumerator();

			int i = 0;
			while (enumerator.MoveNext())
			{
                CurrentOptionsBase curOpt = (CurrentOptionsBase)enumerator.Current;
				// Entries are keyed "0", "1", ... in list order, and the deserializing constructor
				// restores that order.
				info.AddValue(i.ToString(), curOpt);
				i++;
			}
		}
		
		public bool IsReadOnly
		{ 
			get{return ((IList)m_themes).IsReadOnly;}
		}


		object IList.this[int index]
		{
			get
			{
				return m_themes[index];
			}
			set{m_themes[index] = value;}
		}

		public void RemoveAt(int index)
		{ m_themes.RemoveAt(index); }

		public void Insert(int index, object value)
		{ m_themes.Insert(index, value); }
		
		public void Remove(object value) 
		{ m_themes.Remove(value); }

		public bool Contains(object value)
		{
			return m_themes.Contains(value);
		}

		public void Clear()
		{ m_themes.Clear();}

		public int IndexOf( object value)
		{
			return m_themes.IndexOf(value);
		}

		int IList.Add(object value)
		{
			return m_themes.Add(value);
		}

		public bool IsFixedSize
		{ get { return ((IList)m_themes).IsFixedSize;}}

		#endregion

		#region ICollection override
		public bool IsSynchronized
		{
			get{ return false; }
		}
		/// <summary>
		/// Does nothing, so ICollection.CopyTo leaves the target array unchanged.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get{return null;}
		}
		#endregion
	}
}
