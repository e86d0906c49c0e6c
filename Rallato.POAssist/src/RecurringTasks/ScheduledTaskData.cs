/*
 * Wraps one RecurringTaskRecord together with an RTaskBroker and exposes them through
 * IScheduledTaskData. Plain fields are read from and written to the record directly, while queue,
 * template, log status and last-run date are looked up through the broker, keyed by the record's
 * QueueId or TemplateGUID. The template is cached after its first lookup that is not null. Setters
 * change only the in-memory record; DbUpdate writes it and can then raise a broker subscription,
 * and ChangeQueueId combines both steps.
 */
using Rallato.Common.RecurringTasks;
using Rallato.PORep.RecurringTask;
using System;

namespace Rallato.POAssist.RecurringTasks
{
    public class ScheduledTaskData : IScheduledTaskData
    {
        #region Fields (3)
        /// <summary>
        /// Holds every stored field; the setters below change it only in memory until DbUpdate
        /// writes it.
        /// </summary>
        private RecurringTaskRecord _taskRec;
        private RTaskBroker _broker;
        /// <summary>
        /// Lazy cache for Template; it stays null until the first lookup that finds a template.
        /// </summary>
        private TaskTemplateRecord _template;
        #endregion Fields

        #region Constructors (1)
        /// <summary>
        /// Internal, so only code in this assembly can pair a record with its broker.
        /// </summary>
        internal ScheduledTaskData(RecurringTaskRecord taskRec , RTaskBroker broker)
        {
            _taskRec = taskRec;
            _broker = broker;
        } 
        #endregion Constructors


        #region Implementation of IScheduledTaskData
        public virtual global::Rallato.Common.Misc.ELogStatus LogStatus
        {
            get
            {
                // Asks the broker on each read, using the record's TemplateGUID, so the value is
                // never cached here.
                return _broker.GetLogStatus(this._taskRec.TemplateGUID);
            }
        }

        public DateTime? LastRun
        {
            get
            {
                return _broker.GetLastRunDate(this._taskRec.TemplateGUID);
            }
        }

        public virtual string QueueName
        {
            get
            {
                // Queue may be null or its lookup may throw; any exception returns the fallback
                // text instead of propagating.
                try
                {
                    return this.Queue.Description;
                }
                catch
                {
                    return "Missing Queue Information";
                }
            }
        }

        public virtual System.Drawing.Bitmap Glyph
        {
            get
            {
                // When Template is null, reading IconImage throws and the catch turns that into a
                // null image.
                try
                {
                    return this.Template.IconImage;
                }
                catch
                {
                    return null;
                }
            }
        }

        public virtual string Title
        {
            get
            {
                // A missing template makes the Title read throw, and the catch returns the
                // fallback text.
                try
                {
                    return this.Template.Title;
                }
                catch
                {
                    return "Missing Template Information";
                }
            }
        }

        public virtual string Description
        {
            get
            {
                return _taskRec.Description;
            }
            set
            {
                _taskRec.Description = value;
            }
        }

        public virtual IRTaskQueue Queue
        {
            get
            {
                // Asks the broker again on every access, unlike Template, which is cached.
                return _broker.FindQueueById(_taskRec.QueueId);
            }
        }

        public virtual int TaskId
        {
            get
            {
                return _taskRec.TaskId;
            }
        }

        public virtual byte[] TaskSettings
        {
            get
            {
                return _taskRec.SettingsBytes;
            }
            set
            {
                _taskRec.SettingsBytes = value;
            }
        }

        public virtual string TemplateGUID
        {
            get
            {
                return _taskRec.TemplateGUID;
            }
        }

        public virtual Boolean RunOnce
        {
            get
            {
                return _taskRec.RunOnce;
            }
            set
            {
                _taskRec.RunOnce = value;
            }
        }

        public Boolean IsSuspended
        {
            get
            {
                // A missing record is reported as not suspended rather than throwing.
                if (_taskRec == null)
                    return false;

                return _taskRec.TaskIsSuspended;
            }
            set
            {
                _taskRec.TaskIsSuspended = value;
            }
        }

        public Int16 ConsecutiveFails
        {
            get
            {
                return this._taskRec.ConsecutiveFails;
            }
            set
            {
                this._taskRec.ConsecutiveFails = value;
            }
        }
        #endregion Implementation of IScheduledTaskData

        #region Properties (3)
        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <value>The template.</value>
        public TaskTemplateRecord Template
        {
            get
            {
                // A null lookup result is not cached, so the broker is queried again on the next
                // access until a template is found.
                if (_template == null)
                    _template = _broker.FindTemplateByGUID(TemplateGUID);
                return _template;
            }
        }

        /// <summary>
        /// Gets the queue id.
        /// </summary>
        /// <value>The queue id.</value>
        public int QueueId
        {
            get
            {
                return _taskRec.QueueId;
            }
        }

        /// <summary>
        /// Returns the priority.  If the template is missing, we return 0, the default.
        /// </summary>
        public int Priority
        { 
            get
            {
                return (this.Template != null) ? this.Template.Priority : 0;
            }
        } 
        #endregion Properties

        #region Methods (3)
        public bool ChangeQueueId(int queueId, Persist.Common.IConnection con, bool executeSubscription)
        {
            // The new id is set on the record before the update, so DbUpdate writes it; if the
            // update returns false, the in-memory record still holds the new id.
            this._taskRec.QueueId = queueId;
            return this.DbUpdate(con, executeSubscription);
        }

        /// <summary>
        /// Saves the state of the object into the database.
        /// executeSubscription determines whether we want to manually trigger the subscription or not, so that
        /// the db task and the subscription task can be de-coupled.
        /// </summary>
        /// <returns>Whether the operation was successful.</returns>
        internal bool DbUpdate(Rallato.Persist.Common.IConnection con, bool executeSubscription)
        {
            bool success;
            success = _taskRec.Update(con);

            if (success)
            {
                // The subscription runs only after a successful update, so listeners are never
                // told of a change that was not stored.
                if (executeSubscription)
                {
                    _broker.Execute(new Rallato.Common.Broker.SubscriptionKey(Rallato.Common.Broker.EViewOperationType.Update,
                        Rallato.Common.Broker.EOperationType.Modify, Rallato.Common.Broker.EEntityType.GenericData),
                        new object[] { this });
                }
            }
            return success;
        }

        internal bool DbDelete(Rallato.Persist.Common.IConnection con)
        {
            // Deletes through the record only; no subscription is raised here.
            return _taskRec.Delete(con);
        } 
        #endregion Methods
    }
}
