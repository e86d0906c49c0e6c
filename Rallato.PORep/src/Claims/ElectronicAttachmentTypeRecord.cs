namespace Rallato.PORep.Claims
{
	using Rallato.Persist;

	/// <summary>
	/// An electronic attachment type (definition type 26, attachment codes): the X12 report type a
	/// document category is sent as.
	/// </summary>
	[TableMapping("DefAttachmentCode_dat")]
	public class ElectronicAttachmentTypeRecord : Persistent
	{
		private short m_defId;
		private string m_description;

		public ElectronicAttachmentTypeRecord()
		{
		}

		[ColumnMapping("DefId"), KeyColumn]
		public short DefId
		{
			get { return m_defId; }
			set { if (m_defId != value) { KeyValueChanged = true; Dirty = true; m_defId = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		/// <summary>
		/// The type defId, or null when there is none.
		/// </summary>
		public static ElectronicAttachmentTypeRecord LoadById(short defId)
		{
			ElectronicAttachmentTypeRecord rec = new ElectronicAttachmentTypeRecord();
			return rec.Load(defId) ? rec : null;
		}
	}
}
