using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Rallato.PORep
{
	/// <summary>
	/// Summary description for DUGMetaData.
	/// </summary>
	[Serializable]
	public class DUGMetaData:IEnumerable, ISerializable, IComparer
	{
		/// <summary>
		/// Holds DUGMetaDataElement items only; the indexer, enumeration and comparers cast to that
		/// type.
		/// </summary>
		private ArrayList m_metaData = new ArrayList();
		private string m_key = "unset"; //used for serialization

		public DUGMetaData() //default constructor
		{
		}
		public DUGMetaData(string key)
		{
			this.Key = key;
		}
		/// <summary>
		/// Rebuilds the collection from the pairs GetObjectData wrote; every entry except
		/// "MetaDataKey" is read as an element.
		/// </summary>
		public DUGMetaData(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			while(infoEnum.MoveNext())
			{
				string name = infoEnum.Name;
				if(name == "MetaDataKey")
				{
					m_key = (string)infoEnum.Value;
				}
				else
				{
					Add((DUGMetaDataElement)infoEnum.Value);
				}
			}
		}
		public string Key {
			get
			{
				return m_key;				
			}
			set
			{
				m_key = value;
			}
		}
		/// <summary>
		/// Orders elements by OriginX using this class as the comparer.
		/// </summary>
		public void Sort() //in case the meta data file doesn't come back sorted.
		{
			m_metaData.Sort(this); // icomparer
		}

		public void Sort(IComparer sortingClass)  //maybe to sort by sorting ordinal
		{
			m_metaData.Sort(sortingClass); 
		}

		public int Count
		{
			get
			{
				return m_metaData.Count;
			}
		}

		public void Add(DUGMetaDataElement element)
		{
			m_metaData.Add(element);
		}

		public object this[int index]
		{
			get
			{
				return m_metaData[index];
			}
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_metaData.GetEnumerator();
		}

		#endregion

		public DUGMetaData DeepClone()
		{
			DUGMetaData retVal = new DUGMetaData();
			retVal.Key = this.Key;

			foreach(DUGMetaDataElement elem in this)
			{
				retVal.Add((DUGMetaDataElement) elem.Clone());
			}

			return retVal;
		}

		/// <summary>
		/// Returns the first element with that column name, or null when none matches.
		/// </summary>
		public DUGMetaDataElement GetElementByColumnName(string dataColumnName)
		{
			foreach(DUGMetaDataElement elem in m_metaData)
			{
				if(elem.DataColumnName == dataColumnName)
				{
					return elem;
				}
			}
			return null;
		}

		#region ISerializable Members

		/// <summary>
		/// Each element is stored under its DataColumnName, and SerializationInfo rejects a
		/// repeated name, so column names must be unique and none may be "MetaDataKey".
		/// </summary>
		public void GetObjectData(
			SerializationInfo info,  //holds the serialized object data 
			StreamingContext context)  //describes the source and dest
			// info holds key-value pairs, use him
		{
			IEnumerator e = m_metaData.GetEnumerator();

			//Property X; value is X
			//X is the key, so it is requied to be unique
			//the key must be a string type.
			info.AddValue("MetaDataKey", m_key); 
			while(e.MoveNext())
			{
				DUGMetaDataElement elem = (DUGMetaDataElement)e.Current;
				info.AddValue(elem.DataColumnName, elem);
			}
		}

		#endregion

		#region IComparer Members

		public int Compare(object x, object y)
		{
			int ix = ((DUGMetaDataElement)x).OriginX;
			int iy = ((DUGMetaDataElement)y).OriginX;
			if(ix < iy)
				return -1;
			if(ix > iy)
				return 1;
			return 0;
		}

		#endregion
	}

	/// <summary>
	/// Orders by SortingOrdinal with NOT_SORTED treated as Int32.MaxValue, so unsorted columns go
	/// after every sorted one.
	/// </summary>
	public class DUGMetaDataSortOrdinalSorter : IComparer  //used to sort by SortOrdinal
	{
		#region IComparer Members

		public int Compare(object x, object y)
		{
			int ix = ((DUGMetaDataElement)x).SortingOrdinal;
			int iy = ((DUGMetaDataElement)y).SortingOrdinal;
			if(ix == DUGMetaDataElement.NOT_SORTED)
				ix = Int32.MaxValue;
			if(iy == DUGMetaDataElement.NOT_SORTED)
				iy = Int32.MaxValue;
			if(ix < iy)
				return -1;
			if(ix > iy)
				return 1;
			return 0;
		}

		#endregion
	}
}
