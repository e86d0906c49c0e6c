using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Documents
{
	/// <summary>
	/// Document Category table
	/// </summary>
	[TableMapping("DCDocCat_dat")]
	public class DocCategoryRecord : Persistent
	{
		private int m_key;
		private string m_name;

		public DocCategoryRecord()
		{
		}

			/// <summary>
			/// Loads the category with the given id right away.
			/// </summary>
			public DocCategoryRecord(int key)
			{
				Load(key);
			}

		[ColumnMapping("Id"), AutoNumber]
		public int Key
		{
			get { return m_key; }
			set { if(m_key != value) {KeyValueChanged = true; Dirty = true; m_key = value; } }
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set { if(m_name != value) { Dirty = true; m_name = value; } }
		}

		/// <summary>A category the program keeps for itself; documents are not loaded for it.</summary>
		[ColumnMapping("IsReserved")]
		public bool IsReserved
		{
			get { return m_isReserved; }
			set { if (m_isReserved != value) { Dirty = true; m_isReserved = value; } }
		}
		private bool m_isReserved;

		/// <summary>The X12 attachment definition the category's documents are sent as.</summary>
		[ColumnMapping("X12DefId")]
		public byte X12DefId
		{
			get { return m_x12DefId; }
			set { if (m_x12DefId != value) { Dirty = true; m_x12DefId = value; } }
		}
		private byte m_x12DefId;

		/// <summary>The claim attachment the category's documents stand for.</summary>
		[ColumnMapping("ClaimAttachReq")]
		public Rallato.Common.Claims.EAttachmentRequirement ClaimAttachmentRequirement
		{
			get { return m_claimAttachmentRequirement; }
			set { if (m_claimAttachmentRequirement != value) { Dirty = true; m_claimAttachmentRequirement = value; } }
		}
		private Rallato.Common.Claims.EAttachmentRequirement m_claimAttachmentRequirement;

		/// <summary>Every document category, read on the connection (a new one when none is given).</summary>
		public static EntityCollection<DocCategoryRecord> LoadAll(Rallato.Persist.Common.IConnection connection)
		{
			return (connection ?? Manager.GetNewConnection()).GetEntities<DocCategoryRecord>();
		}

		/// <summary>
		/// Loads every document category.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Rallato.Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PORep.Documents.DocCategoryRecord));
		}

		/// <summary>
		/// Returns the name, so list controls display it; this is null when the name is unset.
		/// </summary>
		public override string ToString()
		{
			return m_name;
		}
	}
}
