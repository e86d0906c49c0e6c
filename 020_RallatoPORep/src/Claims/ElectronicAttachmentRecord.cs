using System;
using Rallato.Common;
using Rallato.Common.Claims;
using Rallato.Common.Utilities;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Claims
{
	/// <summary>
	/// Represents an electronic attachment record.
	/// </summary>
	[TableMapping("EAttach_dat")]
	[DefineFilter(LOAD_BY_SOURCEANDID,        "AttachedSource = ? AND EntityId = ?",              new string[] {"@AttachedSource", "@EntityId"})]
	[DefineFilter(LOAD_BY_SOURCEANDIDANDTYPE, "AttachedSource = ? AND EntityId = ? AND Type = ?", new string[] {"@AttachedSource", "@EntityId", "@Type"})]
	public class ElectronicAttachmentRecord : Persistent
	{
		#region Filters
		// These names must match the first argument of the DefineFilter attributes above, since
		// the factory methods look up filters by name.
		internal const string LOAD_BY_SOURCEANDID = "LoadBySourceAndId";
		internal const string LOAD_BY_SOURCEANDIDANDTYPE = "LoadBySourceAndIdAndType";
		#endregion

		#region Constructor
		public ElectronicAttachmentRecord(){}
		public ElectronicAttachmentRecord(int id)
		{
			base.Load(id);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Identifies the current attachment record.
		/// </summary>
		[ColumnMapping("Id")]
		[AutoNumber()]
		public int Id
		{
			get 
			{
				return m_id;
			}
			set
			{
				if(m_id != value)
				{
					// Set on an id change like the other key columns, even though the database
					// generates this id.
					KeyValueChanged = true;  
					Dirty = true; 
					m_id = value;
				}
			}
		}
		/// <summary>
		/// This is set to the source type object, given with the AttachedSource property
		/// </summary>
		[ColumnMapping("EntityId")]
		public int EntityId
		{
			get
			{
				return m_entityId;
			}
			set
			{
				if(m_entityId != value)
				{
					Dirty = true;
					m_entityId = value;
				}
			}
		}
		/// <summary>
		/// Identifies what the EntityId represents.
		/// </summary>
		[ColumnMapping("AttachedSource")]
		public ElectronicAttachmentSource AttachedSource
		{
			get
			{
				return m_attachedSource;
			}
			set
			{
				// A change of source alone marks the record dirty; EntityId keeps its value and is
				// read against the new source.
				if(value != m_attachedSource)
				{
					Dirty = true;
					m_attachedSource = value;
				}
			}
		}
		
		/// <summary>
		/// Can be any one of the EElectronicAttachmentType enumerated values.
		/// </summary>
		[ColumnMapping("Type")]
		public EElectronicAttachmentType Type
		{
			get
			{
				return m_type;
			}
			set
			{
				if(value != m_type)
				{
					Dirty = true;
					m_type = value;
				}
			}
		}
		/// <summary>
		/// The id of the document linked to the attachment.
		/// </summary>
		[ColumnMapping("DocumentId")]
		public int DocumentId
		{
			get
			{
				return m_documentId;
			}
			set
			{
				if(value != m_documentId)
				{
					Dirty = true;
					m_documentId = value;
				}
			}
		}

		/// <summary>
		/// This is the date the attachment record was created
		/// </summary>
		[ColumnMapping("AttachmentDate")]
		public DateTime AttachmentDate
		{
			get
			{
				return m_attachmentDate;
			}
			set
			{
				if(m_attachmentDate != value)
				{
					Dirty = true;
					m_attachmentDate = value;
				}
			}
		}
		/// <summary>
		/// This is the path to the attachment file, or its control number.
		/// </summary>
		[ColumnMapping("Path_CNumber")]
		public string Path_CNumber
		{
			get
			{
				return m_path_CNumber;
			}
			set
			{
				if(m_path_CNumber != value)
				{
					Dirty = true;
					m_path_CNumber = value;
				}
			}
		}
		/// <summary>
		/// This is the definition type of the attachment.
		/// </summary>
		[ColumnMapping("DefType")]
		public short DefType
		{
			get
			{
				return m_defType;
			}
			set
			{
				if(m_defType != value)
				{
					Dirty = true;
					m_defType = value;
				}
			}
		}
		/// <summary>
		/// This is the definition of the attachment.
		/// </summary>
		[ColumnMapping("DefId")]
		public short DefId
		{
			get
			{
				return m_defId;
			}
			set
			{
				if(m_defId != value)
				{
					Dirty = true;
					m_defId = value;
				}
			}
		}

		#region Data Members
		private	int	m_id;
		private int m_entityId;
		private ElectronicAttachmentSource m_attachedSource;
		private EElectronicAttachmentType m_type;
		private int m_documentId;
		private DateTime m_attachmentDate;
		private string m_path_CNumber;
		private short m_defType;
		private short m_defId;
		#endregion

		#endregion

		#region Static (Factory)
		// Arguments bind in declared order to @AttachedSource, @EntityId and @Type, so they must
		// be passed in that order.
		public static EntityCollection LoadAllForSourceAndIdAndSource(ElectronicAttachmentSource esource, int sourceId, EElectronicAttachmentType type)
		{
            Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			return c.GetEntities(typeof (ElectronicAttachmentRecord), LOAD_BY_SOURCEANDIDANDTYPE, esource, sourceId, type);
		}
		public static EntityCollection LoadAllForSourceAndId(ElectronicAttachmentSource esource, int sourceId)
		{
            Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			// Returns all attachment types for the entity, such as every attachment of one claim.
			return c.GetEntities(typeof (ElectronicAttachmentRecord), LOAD_BY_SOURCEANDID, esource, sourceId);
		}
		public static EntityCollection LoadAll()
		{
            Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			return c.GetEntities(typeof (ElectronicAttachmentRecord));
		}
		#endregion
	}
}
