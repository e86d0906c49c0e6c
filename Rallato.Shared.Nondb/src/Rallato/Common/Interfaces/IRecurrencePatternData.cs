namespace Rallato.Common.RecurringTasks
{
	/// <summary>
	/// The recurrence pattern of a recurring-task queue; the queue keeps it serialized.
	/// </summary>
	public interface IRecurrencePatternData
	{
		/// <summary>The first run of the pattern after the date.</summary>
		System.DateTime GetNextRunDate(System.DateTime asOfDate);
	}
}
