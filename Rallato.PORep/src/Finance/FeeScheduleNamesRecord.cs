/*
 * Maps one row of the fee-schedule name table to a persistent record keyed by its short id, and
 * gathers every row into a dictionary by id, optionally dropping unnamed ones.
 */
namespace Rallato.PORep.Finance
{
	using System.Collections.Generic;
	using Rallato.Persist;

	/// <summary>
	/// The name of a fee schedule.
	/// </summary>
	[TableMapping("FeeSchedNames_dat")]
	public class FeeScheduleNamesRecord : Persistent
	{
		private short m_feeScheduleId;
		private string m_name;

		public FeeScheduleNamesRecord()
		{
		}

		public FeeScheduleNamesRecord(short feeScheduleId)
		{
			Load(feeScheduleId);
		}

		[ColumnMapping("FeeScheduleId"), KeyColumn]
		public short FeeScheduleId
		{
			get { return m_feeScheduleId; }
			// Changing the key sets both KeyValueChanged and Dirty, so the persistence layer sees
			// that the row's identity moved; assigning the same value leaves both flags untouched.
			set { if (m_feeScheduleId != value) { KeyValueChanged = true; Dirty = true; m_feeScheduleId = value; } }
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set { if (m_name != value) { Dirty = true; m_name = value; } }
		}

		/// <summary>
		/// Every fee schedule by id; without includeBlankSchedules those with no name are left out.
		/// </summary>
		public Dictionary<int, FeeScheduleNamesRecord> LoadAll(bool includeBlankSchedules)
		{
			Dictionary<int, FeeScheduleNamesRecord> schedules = new Dictionary<int, FeeScheduleNamesRecord>();
			foreach (FeeScheduleNamesRecord rec in EntityCollection<FeeScheduleNamesRecord>.LoadAll())
			{
				// With the flag off, null and empty names are skipped; storing through the indexer
				// lets a later row with the same id replace an earlier one rather than throw.
				if (includeBlankSchedules || !string.IsNullOrEmpty(rec.Name))
					schedules[rec.FeeScheduleId] = rec;
			}
			return schedules;
		}
	}
}
