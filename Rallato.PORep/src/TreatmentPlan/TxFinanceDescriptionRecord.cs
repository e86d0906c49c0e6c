using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// Serves as the data access object for the DefTxFinanceDesc_dat table.
	/// This is an explanitory name for the financial options for a TxCase.
	/// This is typically an insurance type or large payment type
	/// </summary>
	[TableMapping("DefTxFinanceDesc_dat")]
	public class TxFinanceDescriptionRecord : Persistent
	{
		private short  m_financeId;
		private string m_description;

		public TxFinanceDescriptionRecord()
		{}

		public TxFinanceDescriptionRecord(short financeId)
		{
			Load(financeId);
		}

		[ColumnMapping("DefId")]
		[KeyColumn]
		public short FinanceId
		{
			get { return m_financeId;}
			set
			{
				if (m_financeId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_financeId = value;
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
			return con.GetEntities(typeof (TxFinanceDescriptionRecord));
		}

		/// <summary>
		/// Adds a new record into this dataset.  The TxFinanceDescID will
		/// be assigned the lowest unused number.
		/// </summary>
		public bool Save()
		{
			// Loads all existing finance descriptions so the lowest unused id can be picked.
			return Save(LoadAll());
		}

		/// <summary>
		/// Assigns the next unused TxFinanceDescID and
		/// adds this record into the database.
		/// </summary>
		public bool Save(EntityCollection allRecords)
		{
			// Find the next available number
			short i = 1;
			for (; i <= byte.MaxValue; i++)
			{
				bool foundID = false;
				foreach(TxFinanceDescriptionRecord record in allRecords)
				{
					if (record.FinanceId == i)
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
				FinanceId = i;
				return base.Save();
			}
			return false;
		}
	}
}
