using System;
using Rallato.Common;
using Rallato.Common.Claims;
using Rallato.Common.Documents;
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
	[DefineFilter(LOAD_BY_DOCUMENTID, "DocumentId = ?", "@DocumentId")]
	[DefineFilter(LOAD_BY_ATTACHMENTSOURCEANDKEY, "AttachmentSource = ? AND AttachmentKey = ?", "@AttachmentSource", "@AttachmentKey")]
	public class ElectronicAttachmentRecord : Persistent, IAttachmentData
	{
		#region Filters
		// These names must match the first argument of the DefineFilter attributes above, since
		// the factory methods look up filters by name.
		internal const string LOAD_BY_SOURCEANDID = "LoadBySourceAndId";
		internal const string LOAD_BY_SOURCEANDIDANDTYPE = "LoadBySourceAndIdAndType";
		internal const string LOAD_BY_DOCUMENTID = "LoadByDocumentId";
		internal const string LOAD_BY_ATTACHMENTSOURCEANDKEY = "LoadByAttachmentSourceAndKey";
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
		public ElectronicAttachmentTarget AttachedSource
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

		/// <summary>The transmission (claim, DDX or lab case) the attachment belongs to: EntityId.</summary>
		public int TargetId
		{
			get { return EntityId; }
			set { EntityId = value; }
		}

		/// <summary>The X12 attachment type: Type.</summary>
		public EElectronicAttachmentType X12Id
		{
			get { return Type; }
			set { Type = value; }
		}

		/// <summary>When the attached image was taken: AttachmentDate.</summary>
		public DateTime AttachmentAcquireDate
		{
			get { return AttachmentDate; }
			set { AttachmentDate = value; }
		}

		/// <summary>The source the attached item comes from (a GUID naming the program).</summary>
		[ColumnMapping("AttachmentSource")]
		public string AttachmentSource
		{
			get { return m_attachmentSource; }
			set { if (m_attachmentSource != value) { Dirty = true; m_attachmentSource = value; } }
		}

		/// <summary>The key the source gives the attached item.</summary>
		[ColumnMapping("AttachmentKey")]
		public string AttachmentKey
		{
			get { return m_attachmentKey; }
			set { if (m_attachmentKey != value) { Dirty = true; m_attachmentKey = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		[ColumnMapping("Orientation")]
		public EImageOrientation Orientation
		{
			get { return m_orientation; }
			set { if (m_orientation != value) { Dirty = true; m_orientation = value; } }
		}

		[ColumnMapping("Note")]
		public string Note
		{
			get { return m_note; }
			set { if (m_note != value) { Dirty = true; m_note = value; } }
		}

		#region Data Members
		private	int	m_id;
		private int m_entityId;
		private ElectronicAttachmentTarget m_attachedSource;
		private EElectronicAttachmentType m_type;
		private int m_documentId;
		private DateTime m_attachmentDate;
		private string m_path_CNumber;
		private short m_defType;
		private short m_defId;
		private string m_attachmentSource = string.Empty;
		private string m_attachmentKey = string.Empty;
		private string m_description = string.Empty;
		private EImageOrientation m_orientation;
		private string m_note = string.Empty;
		#endregion

		#endregion

		#region Static (Factory)
		// Arguments bind in declared order to @AttachedSource, @EntityId and @Type, so they must
		// be passed in that order.
		public static EntityCollection LoadAllForSourceAndIdAndSource(ElectronicAttachmentTarget esource, int sourceId, EElectronicAttachmentType type)
		{
            Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			return c.GetEntities(typeof (ElectronicAttachmentRecord), LOAD_BY_SOURCEANDIDANDTYPE, esource, sourceId, type);
		}
		public static EntityCollection LoadAllForSourceAndId(ElectronicAttachmentTarget esource, int sourceId)
		{
            Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			// Returns all attachment types for the entity, such as every attachment of one claim.
			return c.GetEntities(typeof (ElectronicAttachmentRecord), LOAD_BY_SOURCEANDID, esource, sourceId);
		}
		/// <summary>The attachments made from a Document Center document.</summary>
		public static EntityCollection<ElectronicAttachmentRecord> LoadAllTiedToDocumentCenterRecord(int documentId)
		{
			return EntityCollection<ElectronicAttachmentRecord>.LoadByFilter(LOAD_BY_DOCUMENTID, documentId);
		}

		/// <summary>The attachment of the item a source names by key, or null when it is attached to nothing.</summary>
		public static ElectronicAttachmentRecord LoadByAttachmentSourceAndKey(string attachmentSource, string attachmentKey)
		{
			return EntityCollection<ElectronicAttachmentRecord>.LoadByFilter(LOAD_BY_ATTACHMENTSOURCEANDKEY, attachmentSource, attachmentKey).Find(r => true);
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
