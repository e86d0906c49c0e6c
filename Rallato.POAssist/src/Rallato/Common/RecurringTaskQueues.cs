using System;
using System.Collections.Generic;

namespace Rallato.Common.RecurringTasks
{
    /// <summary>
    /// A queue of recurring tasks: its description, display order, pattern and tasks.
    /// </summary>
    public interface IRTaskQueue
    {
        bool HasValidDBId { get; }
        string Description { get; set; }
        double DisplayIndex { get; set; }
        IRecurrencePatternData PatternData { get; set; }
        int QueueId { get; }
        List<IScheduledTaskData> Tasks { get; }
        bool UpdateNextRunDate(DateTime asOfNextRunDate);
    }

    /// <summary>
    /// One scheduled task: its template, queue, settings and run state.
    /// </summary>
    public interface IScheduledTaskData
    {
        global::Rallato.Common.Misc.ELogStatus LogStatus { get; }
        DateTime? LastRun { get; }
        string QueueName { get; }
        System.Drawing.Bitmap Glyph { get; }
        string Title { get; }
        string Description { get; set; }
        IRTaskQueue Queue { get; }
        int TaskId { get; }
        int QueueId { get; }
        byte[] TaskSettings { get; set; }
        string TemplateGUID { get; }
        bool RunOnce { get; set; }
        bool IsSuspended { get; set; }
        short ConsecutiveFails { get; set; }
    }
}
