using System;
using System.Collections;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.PatientEd
{
	/// <summary>
	/// Serves as the data access object for the DefPatEdCat_dat table.
	/// This is used as a category title for patient education handouts.
	/// </summary>
	[TableMapping("DefPatEdCat_dat")]
	public class DefPatEdCatRecord : Persistent
	{
		private short		m_defId;
		private string		m_description;

		public DefPatEdCatRecord()
		{}

		public DefPatEdCatRecord(short defId)
		{
			Load(defId);
		}

		[ColumnMapping("DefId"), KeyColumn]
		public short DefId
		{
			get { return m_defId; }
			set
			{
				if (m_defId != value)
				{
					Dirty = true;
					m_defId = value;
				}
			}
		}
		
		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set
			{
				if (m_description != value)
				{
					Dirty = true;
					m_description = value;
				}
			}
		}

		public static Rallato.Persist.EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection con = manager.CreateConnection();
			return con.GetEntities(typeof (DefPatEdCatRecord));
		}

		/// <summary>
		/// Adds a new record into this dataset.  The PatEdCatID will
		/// be assigned the lowest unused number.
		/// </summary>
		public bool Save()
		{
			// Reads the whole table first so the free id search sees every existing category.
			return Save(LoadAll());
		}

		/// <summary>
		/// Assigns the next unused PatEdCatId and
		/// adds this record into the database.
		/// </summary>
		public bool Save(EntityCollection allRecords)
		{
			bool saveSuccessfull = false;

			// Find the next available number
			short i = 1;
			// Each candidate scans the full collection; for ids 1, 2, 4 already used, the result
			// is 3.
			for (; i <= byte.MaxValue; i++)
			{
				bool foundID = false;
				foreach(DefPatEdCatRecord record in allRecords)
				{
					if (record.DefId == i)
					{
						foundID = true;
						break;
					}
				}
				if (!foundID)
					break;
			}

			// When 1 through 255 are all taken the loop ends at 256, nothing is saved and false is
			// returned.
			if (i <= byte.MaxValue)
			{
				DefId = i;
				saveSuccessfull = base.Save();
			}
			return saveSuccessfull;
		}
	}

	/// <summary>
	/// Enables alphabetic sorting of DefPatEdCatRecords
	/// </summary>
	public class DefPatEdCatRecordSorter : System.Collections.IComparer
	{
		public int Compare(Object x, Object y)
		{
			DefPatEdCatRecord record1 = x as DefPatEdCatRecord;
			DefPatEdCatRecord record2 = y as DefPatEdCatRecord;
			// Orders by Description only; anything passed in that is not a DefPatEdCatRecord
			// becomes null here.
			return string.Compare(record1.Description, record2.Description);
		}
	}
}
