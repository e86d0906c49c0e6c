/*
 * Maps rows of the DefMedAlert_dat table, each a short DefId key and a description, and loads them
 * all or by DefId through the named filter. Setters act only when the value differs, and changing
 * the key also sets KeyValueChanged.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{

	#region DefMedAlert_dat (relates to the grid Medical Alerts box)
	[TableMapping("DefMedAlert_dat")]
	[DefineFilter( "SelectAll", "*", "" )]
	[DefineFilter("LoadByDefId", "DefId = ?", "@defId")]
	public class DefMedAlertRecord : Persistent
	{
		short m_defId;
		string m_description;

		#region constructors
		public DefMedAlertRecord() : base()
		{
		}	//DefMedAlertRecord()

		public DefMedAlertRecord(short defId) : base()
		{
			Load(defId);
		}
		#endregion constructors

		[ColumnMapping("DefId"), KeyColumn]
		public short DefId
		{
			get{return m_defId;}
			set
			{	
				if (m_defId != value)
				{
					KeyValueChanged = true;
					this.Dirty = true;
					m_defId = value;
				}
			}
		}	//DefId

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
        public static EntityCollection LoadByDefId(Connection con, int DefId)
		{
            // A null connection is replaced by a new one from Manager, so callers without an open
            // connection can pass null; DefId fills the LoadByDefId filter's single parameter.
            if (null == con) {
				Manager mycon = new Manager();
				con = mycon.CreateConnection();
			}
						
			return con.GetEntities(typeof(DefMedAlertRecord), "LoadByDefId", DefId);
		}

		public static EntityCollection LoadAll()
		{
			Manager mycon = new Manager();
			Connection conn = mycon.CreateConnection();			
			return conn.GetEntities(typeof(DefMedAlertRecord));
		}
		#endregion MetaData
	}
	#endregion
}
