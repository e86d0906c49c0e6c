/*
 * Keeps an in-memory cache of recurring-task queues, scheduled tasks, task templates and their
 * latest log entries, and writes changes to the database through it. LoadData fills every list
 * from one connection and then sends a Reload notification through the inherited Execute.
 * RTaskQueue objects hold a reference back to this broker: they get their tasks from _allTasks and
 * check here whether they may be deleted. Insert and delete methods change the database first and
 * the cached lists only when that succeeds. Most of them can send Add, Remove or Update
 * notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common;
using Rallato.Common.Broker;
using Rallato.Common.Misc;
using Rallato.Common.RecurringTasks;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep.Misc;
using Rallato.PORep.Partners;
using Rallato.PORep.RecurringTask;

namespace Rallato.POAssist.RecurringTasks
{
	public class RTaskBroker : BaseIntegrationBroker
	{
		/// <summary>
		/// Active templates for this machine, after the region check has added or removed the
		/// runtime templates; LoadLogs builds Logs from this list.
		/// </summary>
		protected List<TaskTemplateRecord> _availableTemplates;
		/// <summary>
		/// Inactive templates, searched after the active ones so that tasks bound to a disabled
		/// template still resolve.
		/// </summary>
		protected List<TaskTemplateRecord> _unavailableTemplates;
		protected List<IRTaskQueue> _existingQueues;
		protected List<ScheduledTaskData> _allTasks;
		/// <summary>
		/// Run-once tasks added by AddTaskTemplateToTemporaryQueue; they are never inserted or
		/// merged into _allTasks, so queue lookups ignore them.
		/// </summary>
		protected List<ScheduledTaskData> _tempTasks = new List<ScheduledTaskData>();
		/// <summary>
		/// Holds at most one entry per template title, the newest log row found for it.
		/// </summary>
		protected List<RTaskErrorLog> Logs;



		/// <summary>
		/// Everything is loaded eagerly, so a new broker runs several queries and sends a Reload
		/// notification before the constructor returns.
		/// </summary>
		public RTaskBroker()
		{
			LoadData();
		}


		private void LoadData()
		{
			using(var c = Manager.GetNewConnection()) {

				// Each queue record is wrapped in an RTaskQueue that points back to this broker,
				// which is how its Tasks property reads _allTasks.
				_existingQueues = new List<IRTaskQueue>();
				var existingQueueRecords = EntityCollection<RecurringTaskQueueRecord>.LoadAll(c);
				foreach(var r in existingQueueRecords) {
					_existingQueues.Add(new RTaskQueue(r, this));
				}

				_availableTemplates = PartnerComponentBaseRecord.GetComponentList<TaskTemplateRecord>(
							Environment.MachineName, Rallato.Common.PartnerComponents.EPartnerComponentType.COMPONENT_TASK_TEMPLATE, true, c);

				// The region check must run before LoadLogs, because LoadLogs makes one log query
				// per entry left in _availableTemplates.
				if(BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.US)
				{
					AddRuntimeTasksTemplate();
				}
				else
				{
					RemoveRuntimeTasksTemplate();
				}
				// This must be set before the task loop, because FindTemplateByGUID walks this
				// list as well as the active one.
				_unavailableTemplates = PartnerComponentBaseRecord.GetInactiveComponentList<TaskTemplateRecord>(
							Environment.MachineName, Rallato.Common.PartnerComponents.EPartnerComponentType.COMPONENT_TASK_TEMPLATE, c);

				//get log entries

				LoadLogs(c);

				_allTasks = new List<ScheduledTaskData>();
				var scheduledTasks = EntityCollection<RecurringTaskRecord>.LoadAll(c);
				foreach(var t in scheduledTasks) {

					if(t.QueueId == -1 && t.RunOnce) {//see if the run now task died mid execution

						// Gives a run-now task a 20-minute grace period, judged by server time.
						// For example, a task last modified at 10:00 is deleted once the server
						// clock passes 10:20. A failed delete is only written to the console.
						if(t.AutoModifiedTime.AddMinutes(20) < c.GetServerTime()) {
							//for some reason task was not deleted from the queue
							try {
								t.Delete(c);
							}
							catch(System.Exception ex) {
								System.Console.WriteLine("Error deleting incomplete run now task. : " + ex.Message);
							}
						}

						// Such tasks are left out of _allTasks whether or not they were deleted.
						continue;
					}

					// In the Germany region, tasks bound to either runtime template are left out
					// of the cache but stay in the database.
					if(BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.Germany &&
						(t.TemplateGUID == "B03B0C0B-21A0-4AE7-B7A3-B0CA69516C77" ||
						 t.TemplateGUID == "E761FE16-B765-4911-B696-4310CBC68159"))
					{
						continue;
					}

					var template = FindTemplateByGUID(t.TemplateGUID);
					// FindTemplateByGUID returns null for an unknown GUID. The title is then null,
					// and the load goes on.
					var templateTitle = template != null ? template.Title : null;

					var newTaskData = new ScheduledTaskData(t, this);

					_allTasks.Add(newTaskData);
				}
			}

			// Sent with a null payload after the connection is disposed, so listeners rebuild from
			// the already-filled lists.
			Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Reload, EEntityType.Unknown), null);
		}

		#region LOGS

		protected void RefreshLogStatusForTemplate(string templateTitle)
		{
			using(var c = Manager.GetNewConnection()) {

				// If no entry has this title, FirstOrDefault gives null, and removing it leaves
				// the list unchanged. A fresh query then adds the newest entry again if one
				// exists.
				Logs.Remove(Logs.FirstOrDefault(l => l.Name == templateTitle));
				AddLogEntryForTemplate(templateTitle, c);
			}
		}

		public void RefreshLogs()
		{
			using(var c = Manager.GetNewConnection()) {
				LoadLogs(c);
			}
		}

		/// <summary>
		/// Replaces Logs with a new list instead of clearing it, so a caller holding the old list
		/// keeps the old entries.
		/// </summary>
		protected void LoadLogs(IConnection con)
		{
			Logs = new List<RTaskErrorLog>();
			foreach(var t in _availableTemplates) {

				AddLogEntryForTemplate(t.Title, con);
			}
		}



		private void AddLogEntryForTemplate(string templateTitle, IConnection con)
		{
			// Reads only log type 2 rows whose name equals the template title. The rows are sorted
			// newest first and only the first one is kept. The title is passed as a parameter, not
			// joined into the SQL.
			var l = con.ExecuteSQLQuerySelect<RTaskErrorLog>(
				"SELECT TOP 1 * FROM admin.logfileentry WHERE logtype = 2 and name = ? order by createtimestamp desc", new SPParamTuple("Name", templateTitle)).FirstOrDefault();
			if(l != null) {
				Logs.Add(l);
			}
		}

		/// <summary>
		/// Returns Unknown when the GUID matches no template or the template has no log entry yet.
		/// </summary>
		public ELogStatus GetLogStatus(string templateGUID)
		{
			ELogStatus result = ELogStatus.Unknown;
			var template = FindTemplateByGUID(templateGUID);
			if(template != null) {
				var log = Logs.FirstOrDefault(l => l.Name == template.Title);
				if(log != null) {
					result = log.Status;
				}
			}
			return result;
		}

		/// <summary>
		/// Gives null in the same cases in which GetLogStatus gives Unknown.
		/// </summary>
		public DateTime? GetLastRunDate(string templateGUID)
		{
			DateTime? result = null;
			var template = FindTemplateByGUID(templateGUID);
			if(template != null) {
				var log = Logs.FirstOrDefault(l => l.Name == template.Title);
				if(log != null) {
					result = log.StartDate;
				}
			}
			return result;
		}

		public bool IsFailureDetectedInLogs()
		{
			// Takes the newest entry per name by StartTime but filters it by StartDate. It counts
			// Warning as a failure and returns false when Logs is empty.
			return Logs.GroupBy(l => l.Name)												// Group by log name
				   .Select(g => g.OrderByDescending(l => l.StartTime).FirstOrDefault())    // Select the latest item from each group
				   .Where(l => IsWithin7Days(l.StartDate))                                  // Filter by date range
				   .Any(l => IsFailureStatus(l.Status));                                    // Check if any item has a failure status
		}

		private bool IsWithin7Days(DateTime date)
		{
			// Compares against server time rather than the local clock. For example, with the
			// server at the 20th, an entry dated the 13th or later counts as recent.
			return date >= Connection.GetTheServerTime().AddDays(-7);
		}

		private bool IsFailureStatus(ELogStatus status)
		{
			switch(status)
			{
				case ELogStatus.Error:
				case ELogStatus.UnExpectedErr:
				case ELogStatus.Warning:
					return true;
			}
			return false;
		}


		#endregion
						
		#region GETTERS
		/// <summary>
		/// Linear search; returns null for an id not in the cache, including 0 for a queue that was
		/// never inserted.
		/// </summary>
		public IRTaskQueue FindQueueById(int id)
		{
			foreach(var q in _existingQueues) {
				if(q.QueueId == id) {
					return q;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the PartnerComponentBaseRecord containing this GUID
		/// </summary>
		/// <param name="GUID"></param>
		/// <returns></returns>
		public TaskTemplateRecord FindTemplateByGUID(String GUID)
		{
			// Active templates are checked first, so a GUID present in both lists resolves to the
			// active record.
			foreach(var rec in _availableTemplates) {
				if(rec.GUID == GUID) {
					return rec;
				}
			}
			foreach(var rec in _unavailableTemplates) {
				if(rec.GUID == GUID) {
					return rec;
				}
			}
			return null;
		}

		#region PROPERTIES

		/// <summary>
		/// Exposes the live cached list itself as a non-generic IList, so changes the broker makes
		/// later are visible through it.
		/// </summary>
		public IList TaskTemplates
		{
			get
			{
				return _availableTemplates;
			}
		}

		public virtual List<IRTaskQueue> Queues
		{
			get
			{
				return _existingQueues;
			}
		}
		#endregion
		#endregion

		protected IRTaskQueue GetUnintializedQueue()
		{
			return new RTaskQueue(this);
		}

		/// <summary>
		/// Returns new queues for which no tasks have been defined
		/// </summary>
		/// <returns></returns>
		public List<IRTaskQueue> GetListOfTasklessQueues()
		{
			// Queues are matched to tasks by name (task QueueName against queue Description), not
			// by id. The query is deferred and re-evaluated for each queue tested.
			var usedNames = _allTasks.Cast<ScheduledTaskData>().Select(data => data.QueueName);

			// RTaskQueue.Validate uses this list to allow a delete only when the queue appears in
			// it.
			var result = new List<IRTaskQueue>(_existingQueues.Cast<IRTaskQueue>().Where(data => !usedNames.Contains(data.Description)));

			return result;
		}

		internal List<IScheduledTaskData> TaskForQueue(IRTaskQueue queue)
		{
			// Builds a new list on each call, so removing tasks from _allTasks while iterating the
			// result does not disturb the iteration.
			var result = new List<IScheduledTaskData>(_allTasks.Cast<IScheduledTaskData>().Where(data => data.QueueId == queue.QueueId));
			return result;
		}

		#region UPDATING DATA

		/// <summary>
		/// Purge all tasks in the queue and remove the queue
		/// </summary>
		/// <param name="queueId"></param>
		/// <returns></returns>
		public bool PurgeQueue(int queueId)
		{
			bool result = false;
			var q = FindQueueById(queueId) as RTaskQueue;
			// Every task delete and the queue delete share this one transaction, so either all of
			// them are committed or none are.
			using(var c = Manager.GetNewConnection()) {

				//we need one big transaction

				c.Open(true);

				result = true;


				//remove tasks

				foreach(var taskData in q.Tasks) {
					// Notifications are turned off per task; the loop stops at the first failed
					// delete.
					result = DeleteTask(taskData as ScheduledTaskData, c, false);
					if(!result)
						break;
				}

				// The tasks must be gone from _allTasks first, or the queue's delete validation
				// finds it is not taskless and refuses.
				if(result) {
					//remove queue
					result = DeleteQueue(q, false, c);
					if(_existingQueues.Contains(q)) {
						_existingQueues.Remove(q);
					}
				}

				if(result) {
					c.Commit();
					// A single Remove notification carrying the queue replaces the per-task ones
					// that were skipped.
					Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Remove, EEntityType.Unknown), (q));
				}
				else {
					c.Rollback();
					// Deleted tasks and the queue were already dropped from the cache before the
					// rollback, so the cache is reloaded from the database to match it again.
					LoadData();	//something bad happened, so refresh everything
				}
			}
			return result;
		}

		/// <summary>
		/// Insert a recurring task
		/// </summary>
		/// <param name="description"></param>
		/// <param name="queueId"></param>
		/// <param name="settingsData"></param>
		/// <returns></returns>
		public virtual IScheduledTaskData InsertTask(string description, int queueId, bool runOnce, byte[] settingsData, string GUID, bool fireSubscription, IConnection con)
		{

			// Stays null if the database insert fails, and the cache is then left unchanged.
			ScheduledTaskData newData = null;
			var newRecord = new RecurringTaskRecord();

			newRecord.Description = description;
			newRecord.QueueId = queueId;
			newRecord.RunOnce = runOnce;
			newRecord.SettingsBytes = settingsData;
			newRecord.TaskIsSuspended = false;
			newRecord.TemplateGUID = GUID;

			if(newRecord.Insert(con)) {
				newData = new ScheduledTaskData(newRecord, this);
				_allTasks.Add(newData);
				if(fireSubscription) {
					Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Add, EEntityType.Unknown), (newData));
				}
			}
			return newData;
		}

		/// <summary>
		/// Insert or update a queue
		/// </summary>
		/// <param name="queue"></param>
		/// <returns></returns>
		public virtual bool UpdateQueue(IRTaskQueue queue, bool executeSubscrition, IConnection con)
		{
			// Throws if the queue is not an RTaskQueue, because the result of the cast is used
			// without a check.
			return (queue as RTaskQueue).DbUpdate(con, executeSubscrition);
		}

		public virtual bool DeleteQueue(IRTaskQueue queue, bool executeSubscrition, IConnection con)
		{
			// For a queue with id 0, DbDelete reports success without touching the database, so
			// such a queue is simply dropped from the cache.
			bool result = (queue as RTaskQueue).DbDelete(con);
			if(result) {
				if(_existingQueues.Contains(queue)) {
					_existingQueues.Remove(queue as RTaskQueue);
				}

				if(executeSubscrition) {
					// The notification payload is the broker, not the deleted queue.
					Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Remove, EEntityType.Unknown), this);
				}
			}
			return result;
		}

		public virtual bool InsertQueue(IRTaskQueue queue, bool executeSubscrition, IConnection con)
		{
			RTaskQueue newQueue;
			if(queue is RTaskQueue) {
				//if not, assume it is a dummy queue and insert real one
				newQueue = queue as RTaskQueue;
			}
			else {
				// A queue of another type is copied into a new RTaskQueue; only description,
				// pattern data and display index are carried over.
				newQueue = new RTaskQueue(this);
				newQueue.Description = queue.Description;
				newQueue.PatternData = queue.PatternData;
				newQueue.DisplayIndex = queue.DisplayIndex;
			}

			// The queue is added to the cache before the insert, so Queues already lists it when
			// DbInsert sends its Add notification. It is taken out again if the insert fails.
			_existingQueues.Add(newQueue);

			bool result = newQueue.DbInsert(con, executeSubscrition);
			if(!result) {
				_existingQueues.Remove(newQueue);
			}
			return result;
		}

		/// <summary>
		/// Update the scheduled task record
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool UpdateTask(IScheduledTaskData data, IConnection con, bool executeSubscrition)
		{
			var realData = data as ScheduledTaskData;
			// Returns false without touching the database for a null or foreign implementation.
			return realData != null && realData.DbUpdate(con, executeSubscrition);
		}

		/// <summary>
		/// Delete a scheduled task record
		/// </summary>
		/// <returns></returns>
		public bool DeleteTask(ScheduledTaskData data, IConnection con, bool executeSubscrition)
		{
			bool result = false;
			if(data != null) {
				result = data.DbDelete(con);
				if(result) {
					if(executeSubscrition) {
						// The Remove notification is sent while the task is still in _allTasks; it
						// is taken out of the cache right after.
						Execute(new SubscriptionKey(EViewOperationType.Integration, EOperationType.Remove, EEntityType.Unknown), (data));
					}
					if(_allTasks.Contains(data)) {
						_allTasks.Remove(data);
					}
				}
			}
			return result;
		}
		
		#region OTHER METHODS
		public bool SetNextRunDateForQueue(int queueId, DateTime asOfDate)
		{
			bool result = false;
			var q = FindQueueById(queueId);
			if(q != null) {
				// The next run date is computed from asOfDate and saved with a null connection and
				// no notification.
				result = (q as RTaskQueue).UpdateNextRunDate(asOfDate);
			}
			return result;
		}

		public void AddTaskTemplateToTemporaryQueue(string description, byte[] settingsData, string GUID)
		{
			ScheduledTaskData taskData = null;
			//create a fake record
			var fakeRecord = new RecurringTaskRecord()
			{
				Description = description,
				QueueId = 0,
				RunOnce = false,
				SettingsBytes = settingsData,
				TaskIsSuspended = false,
				TemplateGUID = GUID
			};
			// The task is built from a record that is never inserted; QueueId 0 ties it to no
			// stored queue.
			taskData = new ScheduledTaskData(fakeRecord, this);
			_tempTasks.Add(taskData);
		}

		
		private void AddRuntimeTasksTemplate()
		{
			// Runs only when the runtime template is not already in the active list for this
			// machine.
			if(!_availableTemplates.Any(t => t.GUID == "B03B0C0B-21A0-4AE7-B7A3-B0CA69516C77"))
			{
				var sql =
				"INSERT INTO admin.partnercomp(machinename, assemblydir, componenttype, componentstate, guid, assemblyname, classname, title, additionalinfo) " +
				"VALUES('~GLOBAL~', '~EXEPATH~', 4, 0, 'B03B0C0B-21A0-4AE7-B7A3-B0CA69516C77', 'AgreementPaymentDueTask.dll', " +
				"'Pelnero.SchedulerTasks.AgreementPaymentDueTask', 'Process Due Payment Agreements'," +
				"'<TaskXLMData>" +
					"<Description>Schedule processing of Due Payments Agreements with attached Saved Credit Card</Description>" +
					"<Category>Ledger Tasks</Category>" +
					"<Version>1</Version>" +
					"<ImageData>iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAB3RJTUUH5wgJFTEJL4FbXAAAAAlwSFlzAAAWIwAAFiMByVFgawAAAARnQU1BAACxjwv8YQUAAAVQSURBVHjanVdZbFVFGP5mzjl3a3tbuiFCgYgYDSR9wAWiIT5UNGkCaCIhKRo1NfHBEB54EoE+0EQTY1weNOIWUWMMrcgDGiVGUKzBjYbUpaZ1SZBIG4rSxXvPMv4zZ5u79N7eTjO935k7Z+ab79/msr0vfCzWLG9GznbAAAjG6Z/nYxBGgBmTA4SFmsNoTiJhYfSPSTy75x45ZXHt5YGzYrHt8j8z9N8Tvf3H5CMW07ntuoqIbdtwHAcuPYd4vu6qdzzM5PK4a/fbOPzENjzaf1wsRgCO4DVGEnuep1iFOGzFWM6BJ2CSKbIZCz37j+Lwvq3oXQQJjoDBfBtWXYBIZFImdh04ileJxCNkjtoIMN9/OOeqy9OHOJoUjCubBZh2juYlLAOZdAoPHhzE6/u2o/fQhwsmEZmgQN55ZNfNJE0gsf8nYHGBRNLAroOkxJPb8FDf4IJIcH2TWk2gdlBEAJcC1GIGqWEqn3iz7z480DdQlQQHi2UOZS9nghLM/bzgClLFFRQZHhzSwiCVrASRODCAI0Ti6be+rEjCDE0QnlqPgHAz+VyMczkby1rrMPjUjgrLe2jIJBeugNzcsiwkk0nVJQ6fi7H8BEkeNpk7bFvLFdTl8p9/91tFAqRA7HSJRAL9b5zCR1+NIZ0yIheRbsaZH7EKR67jqRQ9OTWLc0ceUxuHaxkGzfFc3LlhVRUCWhjKBbtuvQ5rO1pgmkzJI43ByNEYDzCxYCjEM//ly69OSzuuqEJAa47j4bZ1HarX2sLTR4cRAQNUIeBpTihN8NLgNzj1w59IW1zJq04rqyML9KD5Nr10TXM9ntm9pUB23VGVCeg9T1QulCbXnFC2lmwaq5dmiYyh7O4FpVkS8AICMkias4XeXRKqQgFaowYT5PN57Ohar/pCm2maJSaIFEBohkoERMxQXjBODI1iZHwSScsI7Mf8I/PY86FHAX3/70we+x/eXEBCNVpbKliZANMZMvw4PoHPzo5RnJuRCZSszI8Sn0uMGeHJK9OKQEmThY3xKgSKTLC353bVa215O191s+omINnPj13EhYlpmEacB2TB4YG3ekHYpFIW7ujsUKHry41Sc9dsAkqtx079ghNnfqVLhuWHofBTjqoRKiIY8pRcVrbXE4FVMo58E2mL6t6SZ0srEmAvvj8kHr9/o3KgMBcstDnyajjSQzvKeOeBnzKlklTMJEWHRy+h8/pW2KSUUD4TkHPmYLbfGyeiaNF5EksJpvDjF54Hn3o39qTiQKHPzjb6nAIs3RLBd/j9gzgR6dctfUM1v8z1TI5czjXi0GsdaGpuDW8nhUyiTOwfncskpsb85GaYmTgK9I2LSZTDcoE5x8DJ4RVoa2tSY/o9ohpWpZ9ULCjH/hexp+vjxVgaannjNM6/MuQf2IBvClkY3TLmKIczDTIKDE1aXzdLZcFyKVSQj7jRk0uxjxyV7vXv4KfhLzA7N4sNmzb5uwhX8zgiPDejChPnwv+ekbOP7JQKxKeS+fv46VF8+/NFrF3RhNYldSoH5Oi+15C26N4nsGXjmij2PWED6XVUme7GOO+k977Hmb+XoL2tmfYwcGXqKrKNdRTSKWzvWgn91qBWOLezOBM62Lr5Rtx80zJc29YYn9SxaT1DVUSZLSOnNOrBLp2G/SlDNxXH7ltozCLlbOFL3RSYg5r9ifI9iOBViXlaXnwsfySsarLpm6t9TCvCBXkiRb8jDd/+9DMR6gpgi4LaFWGzjA+IHMy/Jq7iufe+9n9wisALo1tMgPXxAFPKgoUbsGd1FrabVkeL7h4ShPcAPUXr2J0Da+nG/4otD9Xj8dJtAAAAAElFTkSuQmCC</ImageData>" +
					"<Priority>3</Priority>" +
				"</TaskXLMData>')";

				using(var con = Manager.GetNewConnection())
				{
					try
					{
						// The row is written for all machines with state 0. On success only a
						// record built from the GUID is cached, not one read back from the
						// database. On failure the error goes to the console and the list is
						// unchanged.
						con.ExecuteSQLNonQuery(sql, null);
						var component = new TaskTemplateRecord("B03B0C0B-21A0-4AE7-B7A3-B0CA69516C77");
						_availableTemplates.Add(component);
					}
					catch (Exception ex)
					{
						System.Console.WriteLine("Error inserting runtime task: " + ex.Message);
					}
				}
			}
		}

		private void RemoveRuntimeTasksTemplate()
		{
			// Changes only the in-memory list; the database rows for both runtime templates stay
			// as they are.
			_availableTemplates.RemoveAll(t => t.GUID == "B03B0C0B-21A0-4AE7-B7A3-B0CA69516C77");

			_availableTemplates.RemoveAll(t => t.GUID == "E761FE16-B765-4911-B696-4310CBC68159");
		}

		#endregion
		
		#endregion
	}
}
