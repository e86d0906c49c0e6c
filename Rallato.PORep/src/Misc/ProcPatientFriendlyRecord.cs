using Rallato.Persist;

namespace Rallato.PORep.Misc
{
	/// <summary>
	/// Serves as the data access object for the Proc_Co2_dat table.
	/// This is a patient friendly translation of procedures *Should* be used
	/// in place of the more detailed descriptions when the patient will be
	/// viewing the result, or at simple conferences
	/// </summary>
	[TableMapping("Proc_Co2_dat")]
	public class ProcPatientFriendlyRecord : Persistent
	{
		private int    m_codeId;
		private int    m_category;
		private string m_laymanDescription;

		public ProcPatientFriendlyRecord()
		{}

		public ProcPatientFriendlyRecord(int codeId)
		{
			Load(codeId);
		}

		[ColumnMapping("CodeId"), KeyColumn]
		public int CodeId
		{
			get { return m_codeId;}
			set
			{
				if (m_codeId != value)
				{
					// The code id is the key, so changing it is flagged as a key change for the
					// persistence layer.
					KeyValueChanged = true;
					Dirty = true;
					m_codeId = value;
				}
			}
		}

		[ColumnMapping("Category")]
		public int Category
		{
			get { return m_category;}
			set
			{
				Dirty = true;
				m_category = value;
			}
		}

		[ColumnMapping("LaymanDescription")]
		public string LaymanDescription
		{
			get { return m_laymanDescription;}
			set
			{
				Dirty = true;
				m_laymanDescription = value;
			}
		}
	}
}
