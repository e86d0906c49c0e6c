using System;
using Rallato.Common.Misc;
using Rallato.Persist;

namespace Rallato.POAssist.RecurringTasks
{
    /// <summary>
    /// One run of a recurring task as the log (admin.logfileentry) records it.
    /// </summary>
    public class RTaskErrorLog
    {
        [ColumnMapping("Name")]
        public string Name { get; set; }

        [ColumnMapping("Status")]
        public ELogStatus Status { get; set; }

        [ColumnMapping("CreateTimestamp")]
        public DateTime StartTime { get; set; }

        public DateTime StartDate
        {
            get { return StartTime.Date; }
        }
    }
}
