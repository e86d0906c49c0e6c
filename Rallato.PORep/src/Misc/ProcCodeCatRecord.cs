namespace Rallato.PORep.Misc
{
	using Rallato.Persist;

	/// <summary>
	/// A procedure code category (definition type 16); ProcedureCodeRecord.Category holds its DefId.
	/// </summary>
	[TableMapping("DefProcCodeCat_dat")]
	public class ProcCodeCatRecord : Persistent, System.IComparable
	{
		private short m_defId;
		private string m_description;

		public ProcCodeCatRecord()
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

		/// <summary>The default order is by DefId (CodeCategories looks categories up by it).</summary>
		public int CompareTo(object obj)
		{
			return DefId.CompareTo(((ProcCodeCatRecord)obj).DefId);
		}
	}
}
