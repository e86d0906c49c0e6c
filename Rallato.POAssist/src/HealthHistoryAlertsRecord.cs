/*
 * Persistent record for one health history alert of a patient, with each stored property bound to
 * a table column through ColumnMapping, plus ReporteddateStr as a display form of the reported
 * date.
 */
using Rallato.Common;
using Rallato.Common.Misc;
using Rallato.Persist;
using System;

namespace Rallato.POAssist
{
	public class HealthHistoryAlertsRecord : Persistent
	{
        [ColumnMapping("Patid")]
        public Int32 Patid { get; set; }

        [ColumnMapping("Description")]
        public string Description { get; set; }

        [ColumnMapping("Hhtype")]
        public HHTYPE Hhtype { get; set; }

        [ColumnMapping("Reporteddate")]
		public DateTime Reporteddate { get; set; }

		public string ReporteddateStr
		{
			get
			{
				// Dates earlier than SqlDateTime.MinValue, such as an unset DateTime.MinValue,
				// give an empty string instead of a date in the region's format.
				return (Reporteddate >= System.Data.SqlTypes.SqlDateTime.MinValue ? Reporteddate.ToString(RegionSpecificStringGetter.GetDateFormat()) : "");
			}
		}

        [ColumnMapping("Note")]
        public string Note { get; set; }

        [ColumnMapping("Popup")]
		public bool Popup { get; set; }

        [ColumnMapping("Critical")]
        public bool Critical { get; set; }
	}
}
