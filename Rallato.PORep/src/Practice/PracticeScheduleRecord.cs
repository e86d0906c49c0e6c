/*
 * Holds three persistent records that together describe when work can happen: the practice's
 * default week, dated exceptions to it, and each provider's week. Both weekly records keep their
 * seven day flags in a bool array indexed by DayOfWeek (Sunday 0 through Saturday 6). Each mapped
 * column therefore reads and writes one slot, and a day lookup is a single index. The static
 * getters take a connection or, when given null, open a new one through Manager. The two exception
 * helpers split the work: one loads a date range once, and the other searches that loaded list for
 * a single day without another query.
 */
namespace Rallato.PORep.Practice
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The practice's default week: which days of the week the office is open.
	/// </summary>
	[TableMapping("PracSched_dat"),
	DefineFilter("LoadDefault", "IsDefault = ?", "@isDefault")]
	public class PracticeSchedule : Persistent
	{
		private int m_schedId;
		private bool m_isDefault;
		/// <summary>
		/// Seven slots, one per DayOfWeek value, allocated at full size so that every index cast
		/// from a DayOfWeek is in range.
		/// </summary>
		private bool[] m_openDays = new bool[7];

		public PracticeSchedule()
		{
		}

		[AutoNumber, ColumnMapping("SchedId")]
		public int ScheduleId
		{
			get { return m_schedId; }
			set { if (m_schedId != value) { KeyValueChanged = true; Dirty = true; m_schedId = value; } }
		}

		[ColumnMapping("IsDefault")]
		public bool IsDefault
		{
			get { return m_isDefault; }
			set { if (m_isDefault != value) { Dirty = true; m_isDefault = value; } }
		}

		/// <summary>
		/// Each day property maps its own column onto one array slot, and the setters route through
		/// SetOpen so the dirty check lives in one place.
		/// </summary>
		[ColumnMapping("SundayOpen")]
		public bool SundayOpen { get { return m_openDays[0]; } set { SetOpen(DayOfWeek.Sunday, value); } }
		[ColumnMapping("MondayOpen")]
		public bool MondayOpen { get { return m_openDays[1]; } set { SetOpen(DayOfWeek.Monday, value); } }
		[ColumnMapping("TuesdayOpen")]
		public bool TuesdayOpen { get { return m_openDays[2]; } set { SetOpen(DayOfWeek.Tuesday, value); } }
		[ColumnMapping("WednesdayOpen")]
		public bool WednesdayOpen { get { return m_openDays[3]; } set { SetOpen(DayOfWeek.Wednesday, value); } }
		[ColumnMapping("ThursdayOpen")]
		public bool ThursdayOpen { get { return m_openDays[4]; } set { SetOpen(DayOfWeek.Thursday, value); } }
		[ColumnMapping("FridayOpen")]
		public bool FridayOpen { get { return m_openDays[5]; } set { SetOpen(DayOfWeek.Friday, value); } }
		[ColumnMapping("SaturdayOpen")]
		public bool SaturdayOpen { get { return m_openDays[6]; } set { SetOpen(DayOfWeek.Saturday, value); } }

		private void SetOpen(DayOfWeek day, bool open)
		{
			// Only a real change marks the record dirty; setting a day to the value it already
			// holds leaves the record clean.
			if (m_openDays[(int)day] != open) { Dirty = true; m_openDays[(int)day] = open; }
		}

		/// <summary>Whether the office is open on that day of the week.</summary>
		public bool PracticeOpenOnDay(DateTime theDay)
		{
			// Only the weekday of theDay is used; a dated exception falling on that day is not
			// consulted here.
			return m_openDays[(int)theDay.DayOfWeek];
		}

		/// <summary>The default schedule, or null when the practice has none.</summary>
		public static PracticeSchedule GetDefaultPracticeSchedule(Rallato.Persist.Common.IConnection con)
		{
			if (con == null)
				con = Manager.GetNewConnection();
			// The filter receives true, so only rows with IsDefault set come back; if several do,
			// the first in the returned order is taken.
			EntityCollection<PracticeSchedule> schedules = con.GetEntities<PracticeSchedule>("LoadDefault", true);
			return schedules.Count > 0 ? schedules[0] : null;
		}
	}

	/// <summary>
	/// A day on which the practice departs from its default schedule (Closed_flag 1: closed).
	/// </summary>
	[TableMapping("PracSchedExcept_dat"),
	DefineFilter("LoadByDateRange", "ExceptDate >= ? AND ExceptDate <= ?", new string[] { "@startDate", "@endDate" })]
	public class PracticeScheduleException : Persistent
	{
		private int m_exceptId;
		private DateTime m_exceptDate;
		private short m_closedFlag;

		public PracticeScheduleException()
		{
		}

		[AutoNumber, ColumnMapping("ExceptId")]
		public int ExceptionId
		{
			get { return m_exceptId; }
			set { if (m_exceptId != value) { KeyValueChanged = true; Dirty = true; m_exceptId = value; } }
		}

		[ColumnMapping("ExceptDate")]
		public DateTime ExceptionDate
		{
			get { return m_exceptDate; }
			set { if (m_exceptDate != value) { Dirty = true; m_exceptDate = value; } }
		}

		[ColumnMapping("Closed_flag")]
		public short Closed_flag
		{
			get { return m_closedFlag; }
			set { if (m_closedFlag != value) { Dirty = true; m_closedFlag = value; } }
		}

		/// <summary>The exceptions from the start day through the end day.</summary>
		public static EntityCollection<PracticeScheduleException> GetPracticeScheduleExceptions(Rallato.Persist.Common.IConnection con, DateTime startDate, DateTime endDate)
		{
			if (con == null)
				con = Manager.GetNewConnection();
			// Both bounds are cut to their date part and the filter includes both ends. So a
			// Monday-to-Friday range, whatever the hours, asks for ExceptDate from Monday 00:00
			// through Friday 00:00.
			return con.GetEntities<PracticeScheduleException>("LoadByDateRange", startDate.Date, endDate.Date);
		}

		/// <summary>The exception of the list that falls on the day, or null.</summary>
		public static PracticeScheduleException GetPracticeScheduleException(DateTime theDay, EntityCollection<PracticeScheduleException> exceptions)
		{
			foreach (PracticeScheduleException exception in exceptions)
			{
				// Times of day are ignored on both sides; the first match in list order wins, and
				// an empty list gives null.
				if (exception.ExceptionDate.Date == theDay.Date)
					return exception;
			}
			return null;
		}
	}

	/// <summary>
	/// The week a provider works: which days of the week.
	/// </summary>
	[TableMapping("ProvSched_dat"),
	DefineFilter("LoadByProvider", "ProviderId = ?", "@providerId")]
	public class ProviderSchedule : Persistent
	{
		private int m_schedId;
		private string m_providerId = string.Empty;
		/// <summary>
		/// Same day layout as the practice schedule: index 0 is Sunday and index 6 is Saturday.
		/// </summary>
		private bool[] m_workDays = new bool[7];

		public ProviderSchedule()
		{
		}

		[AutoNumber, ColumnMapping("SchedId")]
		public int ScheduleId
		{
			get { return m_schedId; }
			set { if (m_schedId != value) { KeyValueChanged = true; Dirty = true; m_schedId = value; } }
		}

		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { Dirty = true; m_providerId = value; } }
		}

		[ColumnMapping("SundayWork")]
		public bool SundayWork { get { return m_workDays[0]; } set { SetWork(DayOfWeek.Sunday, value); } }
		[ColumnMapping("MondayWork")]
		public bool MondayWork { get { return m_workDays[1]; } set { SetWork(DayOfWeek.Monday, value); } }
		[ColumnMapping("TuesdayWork")]
		public bool TuesdayWork { get { return m_workDays[2]; } set { SetWork(DayOfWeek.Tuesday, value); } }
		[ColumnMapping("WednesdayWork")]
		public bool WednesdayWork { get { return m_workDays[3]; } set { SetWork(DayOfWeek.Wednesday, value); } }
		[ColumnMapping("ThursdayWork")]
		public bool ThursdayWork { get { return m_workDays[4]; } set { SetWork(DayOfWeek.Thursday, value); } }
		[ColumnMapping("FridayWork")]
		public bool FridayWork { get { return m_workDays[5]; } set { SetWork(DayOfWeek.Friday, value); } }
		[ColumnMapping("SaturdayWork")]
		public bool SaturdayWork { get { return m_workDays[6]; } set { SetWork(DayOfWeek.Saturday, value); } }

		private void SetWork(DayOfWeek day, bool works)
		{
			if (m_workDays[(int)day] != works) { Dirty = true; m_workDays[(int)day] = works; }
		}

		/// <summary>Whether the provider works on that day of the week.</summary>
		public bool ProviderWorksOnDay(DateTime theDay)
		{
			// As with PracticeOpenOnDay, only the weekday of theDay matters.
			return m_workDays[(int)theDay.DayOfWeek];
		}

		/// <summary>
		/// The provider's schedule; a provider with none of his own works every day the practice
		/// is open, so the schedule returned then has every day set.
		/// </summary>
		public static ProviderSchedule GetDefaultProviderSchedule(Rallato.Persist.Common.IConnection con, string providerId)
		{
			if (con == null)
				con = Manager.GetNewConnection();
			EntityCollection<ProviderSchedule> schedules = con.GetEntities<ProviderSchedule>("LoadByProvider", providerId);
			// When the provider has rows, the first one is returned, just as the default practice
			// schedule takes its first match.
			if (schedules.Count > 0)
				return schedules[0];
			// The fallback exists only in memory: it is neither loaded nor saved here, and its
			// ScheduleId stays 0. Its fields are written directly, bypassing the setters and so
			// their Dirty marking.
			ProviderSchedule everyDay = new ProviderSchedule();
			everyDay.m_providerId = providerId;
			for (int i = 0; i < 7; i++)
				everyDay.m_workDays[i] = true;
			return everyDay;
		}
	}
}
