using System;
using System.Data.SqlClient;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.DefRecord
{
	/// <summary>
	/// Type and DefId together form the key, so each definition is identified by its type plus its
	/// id within that type.
	/// </summary>
	[TableMapping("Def_dat")]
	[DefineFilter("SearchDefinitionByType", "Type =  ?", "@defType")]
	public class DefRecord : Persistent 
	{
		#region Constructor
		public DefRecord()
		{
		}
		#endregion

		#region Public Properties
		[ColumnMapping("Type")]
		[KeyColumn()]
		public short Type
		{
			get {return m_type;}
			set {
				if (m_type != value) {
					// Either key part changing sets KeyValueChanged, because the pair is what
					// locates the row.
					base.KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true;
					m_type = value;
				}
			}
		}
	
		[KeyColumn()]
		[ColumnMapping("DefId")]
		public short DefId
		{
			get {return m_defId;}
			set {
				if (m_defId != value) {
					base.KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true;
					m_defId = value;
				}
			}
		}
		
		[ColumnMapping("Description")]
		public string Description
		{
			get {return m_description;}
			set {
				if (m_description != value) {
					Dirty = true;
					m_description = value;
				}
			}
		}

		#region Data Members
		private	short		m_type;
		private	short		m_defId;
		private	string		m_description;
		#endregion

		#endregion

		#region Static (Factory)


        public static EntityCollection LoadByType(EDefType defType) 
        {
            // The enum is cast to short to match the short Type column used by the filter.
            short defTypeShort = (short)defType;
            Manager m = new Manager ();
            Connection c = m.CreateConnection ();
            // Returns every definition whose Type equals the given enum value; an unknown type
            // gives an empty collection.
            return c.GetEntities(typeof(DefRecord), "SearchDefinitionByType", defTypeShort);
        }
		#endregion
	}
}
