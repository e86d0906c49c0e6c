/*
 * Keeps one patient's insurance estimate and rebuilds it on demand. Reading InsuranceEstimator
 * calls LoadE, which creates an EstimateHelper from the filter's case and guestimate option on
 * first use, or recalculates the existing one with the current filter values on every later read.
 * LoadE also subscribes, once, to the patient's progress items change event. ClearE unsubscribes
 * and drops the estimator, so the next read builds a fresh one. Clear, Refresh, filter changes and
 * some progress item changes all go through ClearE, and most of them then raise an event so
 * listeners re-read.
 */
namespace Rallato.POAssist.Estimate
{
    using Rallato.Common.Progress;
    using Rallato.Persist.Core;
    using Rallato.POAssist.Account;
    using Rallato.POAssist.Progress.Items;
    using InsEstimator;
    using GuesEnums = Rallato.Guestimate.GuesEnums;

    public class Estimator : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        public Patient _patient;
        private IInsuranceEstimator _insEstimator;
        private ProcedureEstData _procedureEstData;
        /// <summary>
        /// True only while Items_InfoChangedEvent is attached to the patient's progress items, so
        /// the handler is added at most once and removed only if it was added.
        /// </summary>
        private bool _progressEventHooked;
        
        private EstimateFilter _filter;
        public EstimateFilter Filter
        {
            get { return _filter; }
        }

        internal Estimator(Patient patient)
        {
            // The filter keeps a back reference so that changing its option can call Refresh here;
            // the case id and option start at their default values.
            this._filter = new EstimateFilter(this);
            this._patient = patient;
        }

        private void LoadE()
        {
            // A missing estimator is built from the current filter. An existing one is not rebuilt
            // but recalculated, so a case id changed through the CaseId setter still takes effect
            // here.
            if (this._insEstimator == null)
            {
                this._insEstimator = new EstimateHelper(_patient.PatientId, this.Filter.CaseId, Filter.GuestimateOption);
            }
            else
            {
                this._insEstimator.RecalculateEstimates(this.Filter.CaseId, this.Filter.GuestimateOption);
            }
            if (!this._progressEventHooked)
            {
                this._progressEventHooked = true;
                this._patient.Progress.Items.InfoChangedEvent += new InfoChanged(this.Items_InfoChangedEvent);
            }
        }

        private void ClearE()
        {
            if (this._progressEventHooked)
            {
                this._progressEventHooked = false;
                // Removing a new delegate works because delegates compare equal when their target
                // and method match.
                this._patient.Progress.Items.InfoChangedEvent -= new InfoChanged(this.Items_InfoChangedEvent);
            }
            this._insEstimator = null;
        }

        public IInsuranceEstimator InsuranceEstimator
        {
            get
            {
                this.LoadE();
                return this._insEstimator;
            }
        }

        /// <summary>
        /// A group estimator over a new estimate of the patient for the case, to which the caller
        /// adds the procedures whose totals it wants.
        /// </summary>
        public Rallato.Guestimate.ProcGroupEstimator ProcedureGroupEstimator(int caseId, bool useDentalPlanMaximums)
        {
            // The estimator built here is separate from the cached one: it does not use the filter
            // and does not touch the event subscription.
            return new Rallato.Guestimate.ProcGroupEstimator(
                new Rallato.Guestimate.InsuranceEstimator(null, _patient.PatientId, caseId, useDentalPlanMaximums));
        }

        public ProcedureEstData GetProcedureEstData()
        {
            return this._procedureEstData;
        }

        /// <summary>
        /// Will clear the Estimator from memory, so the next time a property is accessed the object refetches from the database.
        /// <para>Use it to refresh the patient's estimate, when the case is changed for example.</para>
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            this.ClearE();
            if (FireClearEvent)
            {
                this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
            }
        }

        public void Refresh()
        {
            this.Refresh(null);
        }

        public void Refresh(Connection con)
        {
            // Unlike Clear, the estimate is dropped without raising ObjectCleared; listeners get
            // ObjectRefreshed, and the estimate is rebuilt on the next InsuranceEstimator read.
            this.ClearE();
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        // InfoChanged event logistics
        public event InfoChanged InfoChangedEvent;

        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                InfoChangedEvent(this, e);
            }
        }

        // InfoChanging event logistics
        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
            {
                InfoChangingEvent(this, e);
            }
        }

        private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
        {
            switch (e.Reason)
            {
                // Plain add, delete and modify notices leave the cached estimate as it is.
                case EInfoChangedReason.ObjectAdded:
                case EInfoChangedReason.ObjectDeleted:
                case EInfoChangedReason.ObjectModified:
                    break;
                case EInfoChangedReason.SpecificDataModified:
                    // An empty list of modified objects is taken as a change of unknown scope, so
                    // the estimate is dropped and listeners are told.
                    if (e.ModifiedObjects.Length == 0)
                    {
                        this.ClearE();
                        this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
                    }
                    else
                    {
                        foreach (object o in e.ModifiedObjects)
                        {
                            // Only procedure containers affect the estimate; the break stops at
                            // the first one, so listeners get one event however many containers
                            // changed.
                            if (o is ProcedureContainer)
                            {
                                this.ClearE();
                                this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
                                break;
                            }
                        }
                    }
                    break;
                default:
                    // Any other reason drops the estimate silently; it is rebuilt on the next
                    // read, but no event is raised.
                    this.ClearE();
                    break;
            }
        }
    
        public class EstimateFilter
        {
            Estimator _estimator;
            int _caseId;
            GuesEnums.GuestimateOptions _gOption;

            internal EstimateFilter(Estimator estimator)
            {
                this._estimator = estimator;
            }

            public int CaseId
            {
                get { return this._caseId; }
                // Changing the case alone triggers no Refresh and no event; the new value is used
                // the next time LoadE runs.
                set
                {
                    if (this._caseId != value)
                    {
                        this._caseId = value;
                    }
                }
            }

            public GuesEnums.GuestimateOptions GuestimateOption
            {
                get { return this._gOption; }
                // A changed option drops the estimate through Refresh, and Refresh raises
                // ObjectRefreshed.
                set
                {
                    if (value != this._gOption)
                    {
                        this._gOption = value;
                        this._estimator.Refresh();
                    }
                }
            }
            
            /// <summary>
            /// A call to this function sets both vars, but fires only one change event.
            /// The change event is triggered if at least one of the properties have changed their values.
            /// </summary>
            /// <param name="caseId"></param>
            /// <param name="option"></param>
            public void SetFilterVars(int caseId, GuesEnums.GuestimateOptions option)
            {
                // The fields are written directly, skipping the GuestimateOption setter's own
                // Refresh, so at most one refresh happens. For example, with the case at 3 and the
                // option unchanged, SetFilterVars(5, option) refreshes once.
                if (caseId != this.CaseId || option != this.GuestimateOption)
                {
                    this._caseId = caseId;
                    this._gOption = option;
                    this._estimator.Refresh();
                }
            }
        }
    }
}
