using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// Serves as the data access object for the DefTxTemplateName_dat table.
	/// Assignes a simple description to a note template name
	/// </summary>
	[TableMapping("DefTxTemplateName_dat")]
	public class TxTemplateNameRecord : Persistent
	{
		private short	m_noteTemplateId;
		private string	m_description;

		public TxTemplateNameRecord()
		{}

		public TxTemplateNameRecord(short noteTemplateId)
		{
			Load(noteTemplateId);
		}

		[ ColumnMapping("DefId"), KeyColumn]
		public short NoteTemplateId
		{
			get { return m_noteTemplateId; }
			set
			{
				if (m_noteTemplateId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_noteTemplateId = value;
				}
			}
		}

		[ColumnMapping ("Description")]
		public string Description
		{
			get { return m_description; }
			set
			{
				Dirty = true;
				m_description = value;
			}
		}

		public static Rallato.Persist.EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection con = manager.CreateConnection();
			return con.GetEntities(typeof (TxTemplateNameRecord));
		}

		/// <summary>
		/// Adds a new record into this dataset.  The NoteTemplateID will
		/// be assigned the lowest unused number.
		/// </summary>
		public bool Save()
		{
			// Loads all template names so the lowest unused id can be picked.
			return Save(LoadAll());
		}

		/// <summary>
		/// Assigns the next unused NoteTemplateID and
		/// adds this record into the database.
		/// </summary>
		public bool Save(EntityCollection allRecords)
		{
			// Find the next available number
			short i = 1;
			for (; i <= byte.MaxValue; i++)
			{
				bool foundID = false;
				foreach(TxTemplateNameRecord record in allRecords)
				{
					if (record.NoteTemplateId == i)
					{
						foundID = true;
						break;
					}
				}
				if (!foundID)
					break;
			}

			// If every id up to 255 is in use, the record is not saved and false is returned.
			if (i <= byte.MaxValue)
			{
				// Setting the key here also flags a key change before the base save runs.
				NoteTemplateId = i;
				return base.Save();
			}
			return false;
		}
	}
}
