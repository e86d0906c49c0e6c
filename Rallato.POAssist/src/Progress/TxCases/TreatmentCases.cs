/*
 * Keeps a patient's treatment cases and the alternate case sets that link them. Both are loaded
 * from the database on first access and dropped by Clear, so the next access reloads them. The
 * collection listens to the patient's item collection: a changed procedure with no case but a
 * planned or active chart status is attached to the default case, which is created if needed, and
 * the change is passed on; selection or refresh events clear everything. Change events go out
 * through OnInfoChanged, which caches them while suspended, and SuspendEvents and ResumeEvents
 * also suspend the item collection, so callers wrap multi-step changes in the pair.
 * AlternateCaseSet calls back here to look up cases, pick a link color and register or remove
 * itself.
 */
using System;
using System.Collections.Generic;

using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.Persist.Core;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
	public class TreatmentCases : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IDisposable, IPOSuspendEnabled
    {
		private PatientProgress _patientProgress;
		/// <summary>
		/// Built on first need from the loaded cases; null means not built yet.
		/// </summary>
		private AlternateCaseSetArray _alternateCaseSets;
		/// <summary>
		/// Null until InsureCasesLoaded runs, and null again after Clear.
		/// </summary>
		private TxCaseArray    _txCases;
        private TxCaseFilter _caseFilter;
        private TxProcedureFilter _procedureFilter;
        /// <summary>
        /// Holds events raised while this collection is suspended.
        /// </summary>
        private POEventSuspender _suspender;

        public GenerateCaseInfoString CaseInfoOverrideDelegate;

		/// <summary>
		/// Subscribes to the patient's item events so that procedure changes can update cases.
		/// </summary>
		internal TreatmentCases(PatientProgress patProg)
		{
			_patientProgress = patProg;
            _suspender = new POEventSuspender(this);
			patProg.Items.InfoChangedEvent +=new InfoChanged(Items_InfoChangedEvent);
		}

        #region IDispose Members

        public void Dispose()
		{
			if (_txCases != null)
				_txCases.Clear();
			_txCases = null;
			if (_alternateCaseSets != null)
				_alternateCaseSets.Clear();
			_alternateCaseSets = null;
            _patientProgress = null;
		}

		#endregion

		#region Public Properties

		public PatientProgress Progress
		{
			get{ return _patientProgress; }
		}

        /// <summary>
        /// Assigning a different filter clears both caches and raises NewObjectSelected through
        /// Select, because every filtered view must be rebuilt; assigning the same filter does
        /// nothing.
        /// </summary>
        public TxCaseFilter CaseFilter
        {
            get { return _caseFilter; }
            set
            {
                if (_caseFilter != value)
                {
                    _caseFilter = value;
                    Select();
                }
            }
        }

        public TxProcedureFilter ProcedureFilter
        {
            get { return _procedureFilter; }
            set
            {
                if (_procedureFilter != value)
                {
                    _procedureFilter = value;
                    Select();
                }
            }
        }

        /// <summary>
        /// Each read returns a new snapshot: a plain array when there is no filter, or a read-only
        /// list of the cases the filter accepts.
        /// </summary>
        public IList<TxCase> AllCases
        {
            get
            {
                InsureCasesLoaded();
                if (_caseFilter == null)
                    return _txCases.ToArray();
                return _txCases.ToArray(_caseFilter);
            }
        }

        private void InsureCasesLoaded()
        {
            if (_txCases == null)
                _txCases = new TxCaseArray(this); 
        }
        #endregion

		#region Find functions

		/// <summary>
		/// Searches AllCases in order, so the case filter applies and a case it excludes gives
		/// null; the first match wins.
		/// </summary>
		public TxCase FindCaseById (int caseId)
		{
			TxCase result = null;
			foreach(TxCase txCase in AllCases)
				if (txCase.CaseId == caseId)
				{
					result = txCase;
					break;
				}
			return result;
		}

        /// <summary>
        /// Builds the set list on first use from all loaded cases, then returns the first set whose
        /// resolved cases include an equal CaseId. Null input or no match gives null.
        /// </summary>
        public AlternateCaseSet FindAlternativeCaseSet(TxCase txcase)
        {
            AlternateCaseSet result=null;
            if (txcase != null)
            {
                InsureCasesLoaded();

                if (_alternateCaseSets == null)
                    _alternateCaseSets = new AlternateCaseSetArray(this, _txCases);

                foreach (AlternateCaseSet curSet in _alternateCaseSets)
                    foreach (TxCase curCase in curSet.Cases)
                        if (curCase.CaseId == txcase.CaseId)
                            return curSet;
            }
            return result;
        }

        /// <summary>
        /// The first filtered case flagged as default, or null when there is none; SetDefaultCase
        /// clears the flag on the other cases it sees before setting it on one.
        /// </summary>
        public TxCase DefaultCase
        {
            get
            {
                foreach (TxCase curCase in AllCases)
                    if (curCase.IsDefaultCase)
                        return curCase;
                return null;
            }
        }

        /// <summary>
        /// Lists the other cases of useMe's set by description, separated by commas, and stars the
        /// recommended one when asked. Example: a set of A, B and C with C recommended, called for
        /// A with marking on, gives "B, *C"; a case in no set gives an empty string.
        /// </summary>
        public string GetAlternateCaseString(TxCase useMe, bool markRecommeded)
        {
            string result = String.Empty;
            AlternateCaseSet set = useMe.AlternateCaseSet;
            if (set != null)
            {
                foreach (TxCase innercase in set.Cases)
                {
                    if (innercase.CaseId != useMe.CaseId)
                    {
                        if (result.Length > 0)
                            result += ", ";
                        if (set.RecomendedCase != null && set.RecomendedCase.CaseId == innercase.CaseId && markRecommeded)
                            result += "*";
                        result += innercase.Description;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares without regard to case against the descriptions of the filtered cases.
        /// </summary>
        public bool IsCaseDescriptionInUse (string newCaseName)
        {
            bool result = false;
            foreach (TxCase curCase in AllCases)
            {
                if (String.Compare(newCaseName, curCase.Description, true) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
       
        /// <summary>
        /// Returns the first palette color that no loaded set uses, trying colors in palette order.
        /// Once all ten are taken, it returns a random color whose red, green and blue each lie
        /// between 10 and 239, which may repeat a color already in use.
        /// </summary>
        internal System.Drawing.Color NextAvailableLinkColor
        {
            get
            {
                InsureCasesLoaded();
                if (_alternateCaseSets == null)
                    _alternateCaseSets = new AlternateCaseSetArray(this, _txCases);


                foreach (System.Drawing.Color testMe in Helpers.LinkColors)
                {
                    bool alreadyInUse = false;
                    foreach (AlternateCaseSet set in _alternateCaseSets)
                    {
                        if (set.Color == testMe)
                        {
                            alreadyInUse = true;
                            break;
                        }
                    }
                    if (alreadyInUse == false)
                        return testMe;
                }
                Random rand = new Random();
                return System.Drawing.Color.FromArgb(rand.Next(10, 240), rand.Next(10, 240), rand.Next(10, 240));
            }
        }
		#endregion

		#region Add and delete cases
        /// <summary>
        /// A new case gets its description from GetUniqueCaseDescripion, not from the caller.
        /// </summary>
        public TxCase CreateNewCase(string comment, DateTime financeExpDate, TxTemplateNameRecord noteRecord, TxCase insertBefore)
		{
            return TxCase.CreateBrandNewCase(this, GetUniqueCaseDescripion(), financeExpDate, noteRecord, comment, insertBefore);
		}

        /// <summary>
        /// This creates a new case and sets is as the default.
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="financeExpDate"></param>
        /// <param name="noteRecord"></param>
        /// <returns></returns>
        public TxCase CreateNewDefaultCase(string comment, DateTime financeExpDate, TxTemplateNameRecord noteRecord)
        {
            TxCase result = null;
            // Creation and the default-flag change happen while events are suspended. ResumeEvents
            // after the catch runs even when an exception is caught, and a failed creation returns
            // null.
            SuspendEvents();
            try
            {
                result = CreateNewCase(comment, financeExpDate, noteRecord, null);
                if (result != null)
                    this.SetDefaultCase(result);
            }
            catch (Exception ex) { Console.WriteLine("error creating default case: " + ex.Message); }
            ResumeEvents();
            return result;
        }

        /// <summary>
        /// Returns false and changes nothing when the case cannot be default. Otherwise every other
        /// default-flagged case in AllCases is cleared and saved, then the target is flagged.
        /// Success needs an exact Success from the target's update, or the target to be default
        /// already.
        /// </summary>
        public bool SetDefaultCase(TxCase setToDefault)
        {
            bool success = false;
            SuspendEvents(); //this in turn supspends the item events
            try
            {
                if (setToDefault.CanBeDefault)
                {
                    foreach (TxCase curCase in AllCases)
                        if (curCase.IsDefaultCase && curCase != setToDefault)
                        {
                            curCase.SetDefaultFlag(false);
                            curCase.DbUpdate();
                        }

                    if (!setToDefault.IsDefaultCase)
                    {
                        setToDefault.SetDefaultFlag(true);
                        if (setToDefault.DbUpdate().Result == EDBResult.Success)
                            success = true;
                    }
                    else
                        success = true;
                }
            }
            catch (Exception ex) { Console.WriteLine("error setting default case: " + ex.Message); }
            ResumeEvents(); //this in turn resumes the item events
            return success;
        }

        /// <summary>
        /// Tries "Treatment Plan", then "Treatment Plan (1)", "(2)" and so on until a name is free.
        /// Example: with "Treatment Plan" and "Treatment Plan (1)" taken, the result is "Treatment
        /// Plan (2)".
        /// </summary>
        private string GetUniqueCaseDescripion()
		{
			string testCaseName = "Treatment Plan";
			int count = 0;
			while (IsCaseDescriptionInUse(testCaseName) == true)
			{
				count++;
				testCaseName = string.Format("Treatment Plan ({0})", count);
			}
			return testCaseName;
		}
		#endregion

		#region Protected Properties
		/// <summary>
		/// Unfiltered loaded list, unlike AllCases.
		/// </summary>
		internal TxCaseArray TxCaseArray
		{
			get{ 
                InsureCasesLoaded();
                return _txCases; }
		}
		#endregion

		#region Set and remove properties

		/// <summary>
		/// Needs the set list already built; NextAvailableLinkColor, called while a new set is
		/// filled in, builds it before DbAdd gets here.
		/// </summary>
		internal void AddAlternateCaseSet(AlternateCaseSet addMe)
		{
			_alternateCaseSets.Add(addMe);
		}

		internal void RemoveAlternateCaseSet(AlternateCaseSet removeMe)
		{
			_alternateCaseSets.Remove(removeMe);
		}
		#endregion

        #region Add and remove cases
        /// <summary>
        /// Works on _txCases directly without loading, so the case list must already be loaded.
        /// </summary>
        internal void AddCase(TxCase addMe)
        {
            _txCases.Add(addMe);
        }

        internal void RemoveCase(TxCase removeMe)
        {
            _txCases.Remove(removeMe);
        }
        #endregion

        #region POAAssist Control Compatability
        /// <summary>
        /// Since the case represents and actual table in the database we need to insure that if the change is to an actual DB item
        /// that the cached list is appropriately refreshed. This is done here since it is easier to catch a client side item being
        /// changed here than anywhere else. Also, if a pair of event's on a related object are cought it also fires an info changed event
        /// here. For example if a procedures' status it changed this emits an info changed event on the items collection and that in turn
        /// produces an info changed event here if the procedure in question is a client item for TXCase object.
        /// </summary>
        /// <param name="changedObject"></param>
        /// <param name="e"></param>
        private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
        {
            POAEventArgs eout = new POAEventArgs(e.Reason);
            if (e.Reason == EInfoChangedReason.SpecificDataModified)
            {
                TxCaseArray refreshOnEvents = new TxCaseArray();
                foreach (object modifiedObject in e.ModifiedObjects)
                {
                    if (modifiedObject is ProcedureContainer)
                    {
                        ProcedureContainer procacc = (ProcedureContainer)modifiedObject;
                        // A procedure with no case (id 0) whose chart status is
                        // RecomendedTreatment, Alternative, InitiatedroadRoad or Complete is
                        // attached to the default case. When there is no default case, one is
                        // created first with a finance date one year out.
                        if (procacc.TxCaseId == 0)
                        {
                            if (procacc.ChartStatus == PORep.EChartStatus.RecomendedTreatment || procacc.ChartStatus == PORep.EChartStatus.Alternative || procacc.ChartStatus == PORep.EChartStatus.InitiatedroadRoad || procacc.ChartStatus == PORep.EChartStatus.Complete)
                            {
                                if (DefaultCase == null)
                                    CreateNewDefaultCase("Case created as a result of newly added procedure", DateTime.Now.AddYears(1), null);
                                TxCase defaultCase = this.DefaultCase;
                                if (defaultCase != null)
                                    procacc.TxCaseId = defaultCase.CaseId;
                            }
                        }
                        // Collects each distinct case that owns a modified procedure.
                        TxCase refreshCase = FindCaseById(procacc.TxCaseId);
                        if (refreshCase != null)
                            if (!refreshOnEvents.Contains(refreshCase))
                                refreshOnEvents.Add(refreshCase);
                    }
                }
                // For added, modified or removed items, the incoming event is raised again from
                // this collection, so its listeners also see item changes; other specifics raise
                // nothing here.
                switch (e.Specifics)
                {
                    case EPOAEventSpecifics.ExistingItemModified:
                    case EPOAEventSpecifics.ExistingItemRemoved:
                    case EPOAEventSpecifics.NewItemsAdded:
                        eout.Specifics = EPOAEventSpecifics.ExistingItemModified;
                        eout.ModifiedObjects = refreshOnEvents.ToArray();
                        this.OnInfoChanged(e); //inner events like item changes should still emit so they can be catgched by whoever else may be watching
                        return;
                }
            }
            else if (e.Reason == EInfoChangedReason.NewObjectSelected || e.Reason == EInfoChangedReason.ObjectRefreshed)
            {
                Refresh();  //for events in this catagory since the hierarcichal model it is necissary to completely refresh.
            }
        }
        #endregion

        #region IPOAssist Members

        /// <summary>
        /// Drops both caches so the next access reloads from the database. The ObjectCleared event
        /// is optional because Refresh and Select raise their own event instead.
        /// </summary>
        public void Clear(bool FireClearEvent)
		{
            if (_txCases != null)
            {
                _txCases.Clear();
                _txCases = null;
            }
            if (_alternateCaseSets != null)
            {
                _alternateCaseSets.Clear();
                _alternateCaseSets = null;
            }
            if (FireClearEvent == true)
				OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
		}

		public void Refresh()
		{
			Refresh(null);
		}

		public void Refresh(Connection con)
		{
			Clear(false); 
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));	
		}	
		/// <summary>
		/// Like Refresh, but reports NewObjectSelected; the filter setters use it.
		/// </summary>
		internal void Select()
		{
			Clear(false); 
			OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }

		#region Event Declarations

		public event InfoChanged InfoChangedEvent;
		/// <summary>
		/// With no subscribers the event is dropped, even while suspended; with subscribers, a
		/// suspended collection caches the event instead of raising it.
		/// </summary>
		public void OnInfoChanged(POAEventArgs e)
		{
			if (InfoChangedEvent != null)
			{
				if (_suspender.IsSupsended == true)
				{
					_suspender.CacheEvent(e);
					return;
				}
				else
					InfoChangedEvent(this, e);
			}
        }

        public event CancelablePOAssistEventHandler InfoChangingEvent;
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this, e);
        }

		#endregion

		/// <summary>
		/// The item collection is suspended along with this one, so events from procedure changes
		/// are held too; each call needs a matching ResumeEvents.
		/// </summary>
		public void SuspendEvents()
		{
            _patientProgress.Items.SuspendEvents();
            _suspender.SuspendEvents();
		}

		public void ResumeEvents()
		{
            _patientProgress.Items.ResumeEvents();
            _suspender.ResumeEvents();
		}
		#endregion
	}
}
