using System.Data.SqlClient;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc {
	/// <summary>
	/// Represents a question category
	/// </summary>
	[DefineFilter("SelectAll", "*", "")]
	[DefineFilter("LoadByDefId", "DefId = ?", "@defId")]
	[TableMapping("DefQuestCat_dat")]
	public class DefQuestCatRecord : Persistent{
		#region Properties
		/// <summary>
		/// This represents the question Category ID
		/// </summary>
		private	short m_defId;
		/// <summary>
		/// This gets and sets the question Category ID
		/// </summary>
		[ColumnMapping("DefId")]
		[KeyColumn()]
		public short DefId
		{
			// Getters return the stored value without going to the database.
			get 
			{ 
				return m_defId; 
			}
			set 
			{ 
				// Only a real change marks the record dirty, so setting the same value again does
				// not cause a save.
				if(m_defId != value)
				{
					// Changing the key also sets KeyValueChanged, which the persistence layer uses
					// to tell a new key from an update of an existing row.
					KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true; 
					m_defId = value;
				}
			}
		}

		/// <summary>
		/// This represents the question Category description
		/// </summary>
		private	string		m_description;
		/// <summary>
		/// This gets and sets the question Category description
		/// </summary>
		[ColumnMapping("Description")]
		public string Description
		{
			get 
			{ 
				return m_description; 
			}
			set 
			{ 
				if(m_description != value)
				{
					Dirty = true; 
					m_description = value;
				}
			}
		}

		#endregion /// properties

		#region Constructor
		/// <summary>
		/// This is the default constructor for the entity.  This is used typically with the Load
		/// method.
		/// </summary>
		public DefQuestCatRecord()
		{
		}

		/// <summary>
		/// This is the literate constructor for the entity.  This will automatically load the
		/// record if it happens to already be in the database.
		/// </summary>
		public DefQuestCatRecord(short defId)
		{
			// Loads the row with this key into the new instance; the instance still exists if no
			// such row is found.
			base.Load(defId);
		}
		#endregion /// Constructor

		#region Static (Factory)

        /// <summary>
        /// This is where we specially handle returning the list of DefQuestCatRecords.	
        /// </summary>
        public static EntityCollection LoadByDefId(Connection con, int DefId)
        {        
            // A caller may pass its own connection to share it; with null, a fresh connection is
            // made for this one query.
            if(con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }
            // The int argument fills the single "@defId" parameter of the LoadByDefId filter
            // declared on the class.
            return con.GetEntities(typeof(DefQuestCatRecord), "LoadByDefId", DefId);
        } 
	
		/// <summary>
		/// This is where we specially handle returning all the question categories.  
		/// </summary>
		public static EntityCollection LoadAll() 
		{
			// Uses no filter, so every row in DefQuestCat_dat is returned.
			Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			return c.GetEntities(typeof (DefQuestCatRecord));
		}
		#endregion /// Factory

	}
}
