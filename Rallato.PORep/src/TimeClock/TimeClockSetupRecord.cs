/*
 * Maps one row of TimeClockSetup_dat per provider, keyed by the string ProviderId. The row holds
 * pay rates, weekly hours, an automatic punch-out timeout and whether the person is included in
 * reports. Each setter raises the inherited Dirty flag only when the value actually changes.
 */
namespace Rallato.PORep.TimeClock
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The time clock setup of a provider or staff member: pay, overtime, work week and automatic punch-out.
	/// </summary>
	[TableMapping("TimeClockSetup_dat")]
	public class TimeClockSetupRecord : Persistent
	{
		/// <summary>
		/// The key; it starts as an empty string rather than null, and changing it also raises
		/// KeyValueChanged.
		/// </summary>
		private string m_providerId = string.Empty;
		private bool m_isSalaried;
		private decimal m_payrate;
		private decimal m_overtimePayrate;
		/// <summary>
		/// A decimal, so fractional hours such as 37.5 are kept exactly.
		/// </summary>
		private decimal m_workWeekHours;
		private TimeSpan m_autoPunchTimeout;
		private bool m_includeInReports;

		public TimeClockSetupRecord()
		{
		}

		[ColumnMapping("ProvId"), KeyColumn]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { KeyValueChanged = true; Dirty = true; m_providerId = value; } }
		}

		[ColumnMapping("IsSalaried")]
		public bool IsSalaried
		{
			get { return m_isSalaried; }
			set { if (m_isSalaried != value) { Dirty = true; m_isSalaried = value; } }
		}

		[ColumnMapping("Payrate")]
		public decimal Payrate
		{
			get { return m_payrate; }
			// Payrate and OvertimePayrate are stored separately; neither is derived from the other
			// here.
			set { if (m_payrate != value) { Dirty = true; m_payrate = value; } }
		}

		[ColumnMapping("OvertimePayrate")]
		public decimal OvertimePayrate
		{
			get { return m_overtimePayrate; }
			set { if (m_overtimePayrate != value) { Dirty = true; m_overtimePayrate = value; } }
		}

		[ColumnMapping("WorkWeekHours")]
		public decimal WorkWeekHours
		{
			get { return m_workWeekHours; }
			set { if (m_workWeekHours != value) { Dirty = true; m_workWeekHours = value; } }
		}

		[ColumnMapping("AutoPunchTimeout")]
		public TimeSpan AutoPunchTimeout
		{
			get { return m_autoPunchTimeout; }
			set { if (m_autoPunchTimeout != value) { Dirty = true; m_autoPunchTimeout = value; } }
		}

		[ColumnMapping("IncludeInReports")]
		public bool IncludeInReports
		{
			get { return m_includeInReports; }
			set { if (m_includeInReports != value) { Dirty = true; m_includeInReports = value; } }
		}
	}
}
