namespace Rallato.PORep.Misc
{
	using Rallato.Persist;
	using Rallato.Persist.Common;
	using Rallato.Persist.Core;

	/// <summary>
	/// An adjustment type (definition type 9). A description starting with "+" is a charge, any other
	/// a credit.
	/// </summary>
	[TableMapping("DefAdjustment_dat")]
	public class DefAdjustmentRecord : Persistent
	{
		private byte m_defId;
		private string m_description;

		public DefAdjustmentRecord()
		{
		}

		public DefAdjustmentRecord(byte defId) : this(defId, null)
		{
		}

		/// <summary>
		/// Loads the type defId through con, or a new connection when con is null.
		/// </summary>
		public DefAdjustmentRecord(byte defId, IConnection con)
		{
			Load<DefAdjustmentRecord>(defId, con);
		}

		[ColumnMapping("DefId"), KeyColumn]
		public byte DefId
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

		public static EntityCollection<DefAdjustmentRecord> LoadAll()
		{
			return EntityCollection<DefAdjustmentRecord>.LoadAll();
		}
	}
}
