/*
 * Keeps an ordered ArrayList of PlayerItem objects behind the IList interface and raises
 * InfoChangedEvent after each change. Add rejects items whose Description is already present and
 * numbers each accepted item with a key that only counts up. AddRange turns events off while it
 * calls Add, then raises one event for the whole batch. Reads such as Count, Contains and the
 * indexer getter go straight to the list and raise no event.
 */
using System;
using System.Collections;
using Rallato.POAssist;

namespace Rallato.Presenter
{
	public class PlayerItemArray : System.Collections.IList
	{
		/// <summary>
		/// Private Information Changed delegate instance
		/// </summary>
		private InfoChanged m_infoChanged = null;

		/// <summary>
		/// Values must be PlayerItem instances, because Add and Insert cast with "as" and then
		/// dereference the result.
		/// </summary>
		private ArrayList m_arrayList = new ArrayList();
    /// <summary>
    /// Set only while AddRange runs. Events raised during that time are dropped, not queued.
    /// </summary>
    private bool m_eventFireSuspended = false;
    /// <summary>
    /// Clear and Remove never reset this, so keys are not reused within one instance.
    /// </summary>
    private int m_nextKey = 0;

    public PlayerItemArray()
		{
		}

    /// <summary>
    /// If "A" is already stored and newItems is {"A","B","B"}, only "B" is added, and one
    /// NewItemsAdded event carries [B]. The event is raised even when nothing was added.
    /// </summary>
    public void AddRange(PlayerItem[] newItems)
    {
      // Events are suspended so the whole batch is announced once, below, with the items that
      // were actually added as ModifiedObjects.
      ArrayList added = new ArrayList();
      m_eventFireSuspended = true;
      foreach (PlayerItem item in newItems)
      {
        // Add returns -1 when the Description is a duplicate, so rejected items stay out of the
        // event.
        if (this.Add(item) != -1)
        {
          added.Add(item);
        }
      }
      m_eventFireSuspended = false;

      POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
      args.ModifiedObjects = (PlayerItem[])added.ToArray(typeof(PlayerItem));
      OnInfoChanged (args);
    }

    public bool IsSynchronized 
		{
			get { return m_arrayList.IsSynchronized; }
		}

		public int Count 
		{
			get { return m_arrayList.Count; }
		}

		public void CopyTo(Array array, int index) 
		{
			m_arrayList.CopyTo(array,index);
		}

		public object SyncRoot 
		{
			get { return m_arrayList.SyncRoot; }
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			return m_arrayList.GetEnumerator();
		}
    #region IList Members

    public bool IsReadOnly 
		{
			get { return m_arrayList.IsReadOnly; }
		}
			

		public object this[int index]
		{
			get 
      { 
        return m_arrayList[index]; 
      }
			set
			{
				// Replaces the item in place without checking for a duplicate Description or
				// giving it a new key.
				m_arrayList[index] = value;

        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
        args.ModifiedObjects = new object[] {value};
        OnInfoChanged (args);
			}
		}

		public void RemoveAt(int index) 
		{
      POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
      // The item is read before it is removed, because it can no longer be reached by index
      // afterward.
      args.ModifiedObjects = new object[] {m_arrayList[index]};
			m_arrayList.RemoveAt(index);

      this.OnInfoChanged(args);
		}


		/// <summary>
		/// Unlike Add, this does not check for a duplicate Description, but it still gives the item
		/// the next key.
		/// </summary>
		public void Insert(int index, object value) 
		{
      (value as PlayerItem).Key = m_nextKey;
      m_nextKey ++;
			m_arrayList.Insert(index,value);

      POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
      args.ModifiedObjects = new object[] {value};
      OnInfoChanged (args);
		}


		public void Remove(object value) 
		{
			// The removal event is raised even when value was not in the list.
			m_arrayList.Remove(value);

      POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
      args.ModifiedObjects = new object[] {value};
      this.OnInfoChanged(args);
		}


		public bool Contains(object value) 
		{
			return m_arrayList.Contains(value);
		}

		public void Clear() 
		{
			m_arrayList.Clear();
			// The event carries no ModifiedObjects.
			this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		public int IndexOf(object value) 
		{
			return m_arrayList.IndexOf(value);
		}

		public int Add(object value) 
		{
			// This linear search compares Descriptions exactly, so "abc" and "ABC" both get added.
			for (int i = 0; i < m_arrayList.Count; i++)
			{
				PlayerItem x = (PlayerItem)m_arrayList[i];
				if ((value as PlayerItem).Description == x.Description)
				{
					return -1;
				}
			}
			// The key is set after the item is stored, so it matches the order of successful adds.
			int index = m_arrayList.Add(value);
      (value as PlayerItem).Key = m_nextKey;
      m_nextKey ++;

      POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
      args.ModifiedObjects = new object[] {value};
      OnInfoChanged (args);
      // Returns the list index of the new item.
      return index;
		}

		public bool IsFixedSize 
		{
			get { return m_arrayList.IsFixedSize; }
		}

		#endregion
		#region Events

		/// <summary>
		/// Event fired when reporting information has changed. 
		/// </summary>
		/// <param name="e">Information about the event</param>
		public void OnInfoChanged(POAEventArgs e)	
		{
			// Nothing is sent when there are no subscribers or while AddRange has events turned
			// off.
			if (m_infoChanged != null &&
				  !m_eventFireSuspended)
			{
				m_infoChanged (this, e);
			}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Event handler that allows users to subscribe to the InfoChanged event.
		/// </summary>
		public event	InfoChanged InfoChangedEvent
		{
			add
			{
				// Locks on this list so subscribe and unsubscribe calls from different threads do
				// not interleave.
				lock(this)
				{
					m_infoChanged += value;
				}
			}
			remove
			{
				lock(this)
				{
					m_infoChanged -= value;
				}
			}
		}

		#endregion
	}
}
