using System;
using System.Collections.Generic;
using Rallato.Common;
using Rallato.Common.RecurringTasks;
using Rallato.Persist.Common;
using Rallato.PORep.RecurringTask;
using Rallato.Common.Broker;

namespace Rallato.POAssist.RecurringTasks
{
	/// <summary>
	/// Wraps a queue record. Its task list is read live from the owning broker's cache, so it
	/// reflects every later broker change.
	/// </summary>
	public class RTaskQueue : IRTaskQueue
	{
		private RecurringTaskQueueRecord _data;
		private RTaskBroker _broker;

		#region INTERNAL CONSTRUCTOR
		internal RTaskQueue(RecurringTaskQueueRecord queRecord, RTaskBroker broker)
		{
			_data = queRecord;
			_broker = broker;
		}
		#endregion

		#region INTERNAL CONSTRUCTOR
		//Create a queue object
		internal RTaskQueue(RTaskBroker broker)
		{
			_data = new RecurringTaskQueueRecord();
			_broker = broker;
		}
		#endregion
		 
		#region PUBLIC PROPERTIES
		/// <summary>
		/// A queue has a valid DBID only if it is in the database
		/// </summary>
		public bool HasValidDBId
		{
			get
			{
				// QueueId 0 means the record was never inserted.
				return _data.QueueId != 0;
			}
		}
		/// <summary>
		/// Description of the queue
		/// </summary>
		public string Description
		{
			get { return _data.Description; }
			set { _data.Description = value; }
		}

		/// <summary>
		/// Pattern information for the queue
		/// </summary>
		public IRecurrencePatternData PatternData
		{
			get { return _data.PatternData; }
			set { _data.PatternData = value; }
		}

		/// <summary>
		/// Queue index for display
		/// </summary>
		public double DisplayIndex
		{
			get { return _data.DisplayIndex; }
			set { _data.DisplayIndex = value; }
		}

		/// <summary>
		/// Returns QueueId
		/// </summary>
		public int QueueId
		{
			get { return _data.QueueId; }
		}

		/// <summary>
		/// Returns all tasks assigned to the queue
		/// </summary>
		public List<IScheduledTaskData> Tasks
		{
			get
			{
				// Builds a new filtered list from the broker cache on each call. Changing that
				// list does not change the cache.
				return _broker.TaskForQueue(this);
			}
		}
		#endregion

		#region PUBLIC METHODS
		public bool UpdateNextRunDate(DateTime asOfNextRunDate)
		{
			// The next run is computed from the given date. The update then uses no connection
			// argument and sends no subscription notice.
			_data.NextRunDate = _data.CalculateNextRunDate(asOfNextRunDate);
			return DbUpdate(null, false);
		}
		#endregion

		#region INTERNAL METHODS
		/// <summary>
		/// Insert a queue object to the database
		/// </summary>
		/// <returns></returns>
		internal bool DbInsert(IConnection con, bool executeSubscrition)
		{
			bool result = Validate(con, EValidationOperation.AddRecord);
			if(result) {
				result = _data.Insert(con);
				if(result) {
					if(executeSubscrition) {
						_broker.Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Add, EEntityType.Unknown), this);
					}
				}
			}
			return result;
		}

		internal bool DbUpdate(IConnection con, bool executeSubscrition)
		{
			bool result = Validate(con, EValidationOperation.UpdateRecord);
			if(result) {
				result = _data.Update(con);
				if(result) {
					if(executeSubscrition) {
						_broker.Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Update, EEntityType.Unknown), this);
					}
				}
			}
			return result;
		}
		internal bool DbDelete(IConnection con)
		{
			// A queue that was never inserted counts as deleted without touching the database, so
			// it needs no validation.
			if(_data.QueueId == 0) {
				//this is a dummy queue, we can't delte this
				return true;
			}

			bool result = false;
			if(Validate(con, EValidationOperation.DeleteRecord)) {
				result = _data.Delete(con);
			}
			return result;
		} 
		#endregion

		#region PRIVATE METHODS
		private bool Validate(IConnection con, EValidationOperation eOperation)
		{
			bool result = false;
			if(_data != null) {

				switch(eOperation) {
					case EValidationOperation.AddRecord:
					case EValidationOperation.UpdateRecord:
					case EValidationOperation.ReloadRecord:
						result = true;
						break;
					case EValidationOperation.DeleteRecord:
						// Delete is allowed only when no cached task uses this queue's name. A
						// queue that still has tasks must have them deleted first, as PurgeQueue
						// does.
						result = _broker.GetListOfTasklessQueues().Contains(this);
						break;
				}
			}
			return result;
		}
		#endregion
	}
}
