using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.CNSupport
{

	#region Clinical Notes Category
	/// <summary>
	/// Clinical note categories. On save a new record takes the lowest free Id, so any Id set before
	/// Save is overwritten.
	/// </summary>
	[TableMapping("DefClinicalTempCat_dat")]
	public class CNCategoryRecord : Persistent
	{
		short m_id;
		short m_imageIndex;
		int m_position;
		string m_description;

		#region constructors
		public CNCategoryRecord() : base()
		{
		}	//CNCategoryRecord()

		public CNCategoryRecord(short id) : base()
		{
			Load(id);
		}
		#endregion constructors

		[ColumnMapping("Id"), KeyColumn]
		public short Id
		{
			get{return m_id;}
			set
			{	
				if (m_id != value)
				{
					KeyValueChanged = true;
					this.Dirty = true;
					m_id = value;
				}
			}
		}	//Id

		[ColumnMapping("ImageIndex")]
		public short ImageIndex
		{
			get{return m_imageIndex;}
			set
			{	
				if (m_imageIndex != value)
				{
					this.Dirty = true;
					m_imageIndex = value;
				}
			}
		}	//ImageIndex

		[ColumnMapping("Position")]
		public int Position
		{
			get{return m_position;}
			set
			{	
				if (m_position != value)
				{
					this.Dirty = true;
					m_position = value;
				}
			}
		}	//Position

		[ColumnMapping("Description")]
		public string Description
		{
			get{return m_description;}
			set
			{	
				if (m_description != value)
				{
					this.Dirty = true;
					m_description = value;
				}
			}
		}	//Description

		#region MetaData
        public static EntityCollection LoadAll()
        {
            Connection conn = new Manager().CreateConnection();
            return conn.GetEntities(typeof(CNCategoryRecord));
        }
		#endregion MetaData

        /// <summary>
        /// Lists show the description, and this returns null if no description is set.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Reads every category before choosing an Id, which costs one full read per save.
        /// </summary>
        public bool Save()
        {
            return this.Save(CNCategoryRecord.LoadAll());
        }

        /// <summary>
        /// Searches ids 1 to 254 for the first one not held by any record in allRecords. For
        /// example, with ids 1, 2 and 4 in use, this record is saved as 3. If all 254 are taken, it
        /// returns false and nothing is saved. A record that was already stored keeps its Id, and
        /// two callers working from the same collection can pick the same Id.
        /// </summary>
        public bool Save( EntityCollection allRecords )
        {
            if (m_id != 0 && !KeyValueChanged)
            {
                return Update();
            }
            short i = 1;
            for (; i < 255; i++)
            {
                bool found = false;
                foreach (CNCategoryRecord record in allRecords)
                {
                    if (record.Id == i)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    break;
                }
            }
            // i reaches 255 only when every id from 1 to 254 is taken.
            if (i < 255)
            {
                Id = i;
                return base.Save();
            }
            return false;
        }

        public static EntityCollection LoadAllTemplateCategories()
        {
            Manager mgr = new Manager();
            Connection conn = mgr.CreateConnection();
            return conn.GetEntities(typeof(CNCategoryRecord));
        }
	}
	#endregion
}
