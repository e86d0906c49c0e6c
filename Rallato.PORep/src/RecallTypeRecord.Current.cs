/*
 * Maps RecType_dat rows to RecallTypeRecord objects keyed by the pair RecallId and PatId. Each row
 * holds a recall type's name, interval, provider and display values for one patient. The key
 * setters mark KeyValueChanged and Dirty only when the value differs, while the other setters mark
 * Dirty on every assignment. DateFromInterval turns the stored Unit and Qty into a due date, and
 * SelectByRecallId loads every row that shares one recall id.
 */
using System;
using System.Drawing;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	[TableMapping("RecType_dat")]
	[DefineFilter("SelectByRecallId", "RecallId = ?", "@RecallId")]
	public class RecallTypeRecord : Persistent
	{
		/// <summary>
		/// Flags, Color, Time and Status are plain ints stored as given; no code here reads their
		/// bits or units.
		/// </summary>
		int m_recallId, m_patId, m_flags, m_color, m_time, m_status;
		short m_unit, m_qty, m_provType;
		string m_name, m_description, m_providerId;

		public RecallTypeRecord()
		{
		}

		public RecallTypeRecord(int recallId, int patId)
		{
			// Loads the row whose composite key is (recallId, patId).
			Load(recallId, patId);
		}

		[KeyColumn, ColumnMapping("RecallId")]
		public int RecallId
		{
			get
			{
				return m_recallId;
			}
			set
			{
				if (m_recallId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_recallId = value;
				}
			}
		}

		[ColumnMapping("PatId"), KeyColumn]
		public int PatId
		{
			get
			{
				return m_patId;
			}
			set
			{
				if (m_patId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_patId = value;
				}
			}
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				Dirty = true;
				m_name = value;
			}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				Dirty = true;
				m_description = value;
			}
		}

		[ColumnMapping("Flags")]
		public int Flags
		{
			get
			{
				return m_flags;
			}
			set
			{
				Dirty = true;
				m_flags = value;
			}
		}

		[ColumnMapping("Color")]
		public int Color
		{
			get
			{
				return m_color;
			}
			set
			{
				Dirty = true;
				m_color = value;
			}
		}

		[ColumnMapping("Unit")]
		public short Unit
		{
			get
			{
				return m_unit;
			}
			set
			{
				Dirty = true;
				m_unit = value;
			}
		}

		/// <summary>
		/// The date the recall falls due counted from the given day: Qty units of Unit (0 days,
		/// 1 weeks, 2 months, 3 years).
		/// </summary>
		public DateTime DateFromInterval(DateTime fromDate)
		{
			// Unit 2, and any value outside 0 to 3, fall to the default and count months. Example:
			// Unit 1 with Qty 2 adds 14 days, and a negative Qty moves the date back.
			switch (Unit)
			{
				case 0: return fromDate.AddDays(Qty);
				case 1: return fromDate.AddDays(7 * Qty);
				case 3: return fromDate.AddYears(Qty);
				default: return fromDate.AddMonths(Qty);
			}
		}

		[ColumnMapping("Qty")]
		public short Qty
		{
			get
			{
				return m_qty;
			}
			set
			{
				Dirty = true;
				m_qty = value;
			}
		}

		[ColumnMapping("ProvType")]
		public short ProvType
		{
			get
			{
				return m_provType;
			}
			set
			{
				Dirty = true;
				m_provType = value;
			}
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get
			{
				return m_providerId;
			}
			set
			{
				Dirty = true;
				m_providerId = value;
			}
		}

		[ColumnMapping("Time")]
		public int Time
		{
			get
			{
				return m_time;
			}
			set
			{
				Dirty = true;
				m_time = value;
			}
		}

		[ColumnMapping("Status")]
		public int Status
		{
			get
			{
				return m_status;
			}
			set
			{
				Dirty = true;
				m_status = value;
			}
		}
	
		/// <summary>
		/// The recall type recallId (one row per patient the type was set up for).
		/// </summary>
		public static EntityCollection<RecallTypeRecord> SelectByRecallId(Rallato.Persist.Common.IConnection con, int recallId)
		{
			// recallId fills the filter's one parameter, and con is passed straight through to
			// LoadByFilter.
			return EntityCollection<RecallTypeRecord>.LoadByFilter(con, "SelectByRecallId", recallId);
		}
	}
}
