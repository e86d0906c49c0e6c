using Rallato.PORep;
using Rallato.Persist;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivino.Logging;
using Rallato.Imaging;
using Rallato.Common.Claims;
using Rallato.Common.Progress;
using Rallato.Common.Referral;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Progress.Items
{
    /// <summary>
    /// Abstracts away different types of container classes that may exist for progress notes.
    /// </summary>
    public class ProgressItems : IPOAssist, IPOAssistInfoChanged,  IPOAssistInfoChanging, IPOSuspendEnabled
    {
        #region Constructors
        /// <summary>
        /// Constructor for the progress notes item.
        /// </summary>
        /// <param name="pg"><see cref="Rallato.POAssist.Progress.PatientProgress"/> object for the PO Tree.</param>
        public ProgressItems(PatientProgress pg)
        {
            // The patient link is read on every load, so the PatientProgress passed in must carry
            // a Patient before any category is queried.
            _patProgLink = pg;
            // Suspension state is held per instance; OnInfoChanged checks it before raising
            // InfoChangedEvent.
            _suspender = new POEventSuspender(this);
        }

        #endregion
        #region Public Members
        /// <summary>
        /// The patient-progress object for this progress patient.
        /// </summary>
        public PatientProgress PatientProgress
        {
            get
            {
                return _patProgLink;
            }
        }
        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        /// <param name="newItem">Item to add.</param>
        public void Add(IProgressItemContainer newItem)
        {
            this.AddRange(new IProgressItemContainer[] { newItem });
        }
        
        /// <summary>
        /// Adds range of given items to the current collection.
        /// </summary>
        /// <param name="newItems">Items to add.</param>
        public void AddRange(IProgressItemContainer[] newItems)
        {
            bool eventFired = false;
            foreach (IProgressItemContainer pic in newItems)
            {
                // A procedure is only tracked once procedures have been loaded. Before that it is
                // ignored here, because the next load pulls it from the database anyway.
                if (pic is ProcedureContainer && _loadedProcedures != null)
                    if (!_loadedProcedures.Contains(pic))
                    {
                        _loadedProcedures.Add(pic);
                        eventFired = true;
                    }

                // The same rule applies to clinical notes: a null cache means not loaded yet, so
                // the add is skipped and no event is raised for it.
                if (pic is ClinicalNoteContainer && _clinicalNotes != null)
                {
                    if (!_clinicalNotes.Contains(pic))
                    {
                        _clinicalNotes.Add(pic);
                        eventFired = true;
                    }
                }
            }
            //If the event fired, then fire the event to refresh
            //the patient tree since they have another subnode.
            //if it's already there, then who cares.
            if (eventFired)
            {
                POAEventArgs eArgs = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                    EPOAEventSpecifics.NewItemsAdded);
                // The whole input array is reported as modified, including items that were already
                // present and not added.
                eArgs.ModifiedObjects = newItems;
                this.OnInfoChanged(eArgs);
            }
        }

        /// <summary>
        /// Remove an item from the list and the database.
        /// </summary>
        /// <param name="newItem">Item to remove.</param>
        public void Remove(IProgressItemContainer newItem)
        {
            this.RemoveRange(new IProgressItemContainer[] { newItem });
        }
        
        /// <summary>
        /// Removes a range of items from the database and local progress book.
        /// </summary>
        /// <param name="newItems">Items to remove.</param>
        public void RemoveRange(IProgressItemContainer[] newItems)
        {
            bool eventFired = false;

            foreach (IProgressItemContainer pic in newItems)
            {
                if (pic is ProcedureContainer && _loadedProcedures != null)
                {
                    // As in AddRange, a procedure or a note is skipped here when its category has
                    // not loaded yet.
                    if (_loadedProcedures.Contains(pic))
                    {
                        _loadedProcedures.Remove(pic);
                        eventFired = true;
                    }
                    else
                    {
                        //Check matching by key (if it is different in memory).
                        foreach (ProcedureContainer pcCompare in _loadedProcedures)
                        {
                            // This falls back to a key match for a separate in-memory copy of the
                            // same record. Only the first match is removed, and the loop breaks
                            // before the enumeration can fail from the list being modified.
                            if (pcCompare.UniqueIdentifier == pic.UniqueIdentifier)
                            {
                                _loadedProcedures.Remove(pcCompare);
                                eventFired = true;
                                break;
                            }
                        }
                    }
                }
                if (pic is ClinicalNoteContainer && _clinicalNotes != null)
                {
                    if (_clinicalNotes.Contains(pic))
                    {
                        _clinicalNotes.Remove(pic);
                        eventFired = true;
                    }
                    else
                    {
                        //Check matching by key (if it is different in memory).
                        foreach (ClinicalNoteContainer pcCompare in _clinicalNotes)
                        {
                            // Breaking straight after Remove is what keeps the foreach from
                            // throwing on a modified collection.
                            if (pcCompare.UniqueIdentifier == pic.UniqueIdentifier)
                            {
                                eventFired = true;
                                _clinicalNotes.Remove(pcCompare);
                                break;
                            }
                        }
                    }
                }
            }

            if (eventFired)
            {
                POAEventArgs eArgs = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                    EPOAEventSpecifics.ExistingItemRemoved);
                eArgs.ModifiedObjects = newItems;
                this.OnInfoChanged(eArgs);
            }
        }

        /// <summary>
        /// Root note for the collections of conditions.
        /// </summary>
        public IProgressItemContainer[] Conditions
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.Conditions).ToArray();
            }
        }
        /// <summary>
        /// Root node for the collection of perio-exams.
        /// </summary>
        public IProgressItemContainer[] PerioExams
        {
            get
            {
                //Load
                // When the patient id is zero, Load skips loading and an empty array is returned.
                return this.LoadByFilter(EProgressFilterMask.PerioExams).ToArray();
            }
        }
        /// <summary>
        /// Root node for the collection of clinical notes.
        /// </summary>
        public IProgressItemContainer[] ClinicalNotes
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.ClinicalNotes).ToArray();
            }
        }
        /// <summary>
        /// Root node for the collection of completed procedures.
        /// </summary>
        public IProgressItemContainer[] Completed
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.Completed).ToArray();
            }
        }
        /// <summary>
        /// Root node for collection of existing work procedures.
        /// </summary>
        public IProgressItemContainer[] Existing
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.Existing).ToArray();
            }
        }
        /// <summary>
        /// Root node for collection of existing other work procedures.
        /// </summary>
        public IProgressItemContainer[] ExistingOther
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.ExistingOther).ToArray();
            }
        }
        /// <summary>
        /// Root node for collection of pre-authorizations.
        /// </summary>
        public IProgressItemContainer[] PreAuth
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.PreAuth).ToArray();
            }
        }
        /// <summary>
        /// Root node for collection of treatment plan procedures (Tx).
        /// </summary>
        public IProgressItemContainer[] TreatmentPlan
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.TreatmentPlan).ToArray();
            }
        }
        /// <summary>
        /// Root node for all unfiltered collections of progress items.
        /// </summary>
        public IProgressItemContainer[] All
        {
            get
            {
                return this.LoadByFilter(EProgressFilterMask.All).ToArray();
            }
        }
        /// <summary>
        /// Same as calling All, except it allows you to filter on a non-enumerated properly.
        /// </summary>
        /// <param name="efilter"></param>
        /// <returns></returns>
        public ProgressItemContainerArray LoadByFilter(EProgressFilterMask emask)
        {
            return this.LoadByFilter(null, emask);
        }
        /// <summary>
        /// Same as calling the general version of this method, but you want the option of specifying a connection.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="emask"></param>
        /// <returns></returns>
        public ProgressItemContainerArray LoadByFilter(Connection con, EProgressFilterMask emask)
        {
            ProgressItemContainerArray pica = new ProgressItemContainerArray();
            // Load only fetches categories whose bits are not already in _emask. The filtering
            // below then works on the cached lists.
            this.Load(con, emask);

            if (_loadedProcedures != null)
                foreach (ProcedureContainer pc in _loadedProcedures)
                {
                    // Each procedure is mapped to its single category bit. For example, a
                    // TxPresented procedure maps to TreatmentPlan, so it is included when emask
                    // contains TreatmentPlan.
                    if ((emask & ConvertToFilterMask(pc.ChartStatus)) != EProgressFilterMask.None)
                        pica.Add(pc);
                }
            if (_perioExams != null && (emask & EProgressFilterMask.PerioExams) != EProgressFilterMask.None)
                pica.AddRange(_perioExams);
            if (_clinicalNotes != null && (emask & EProgressFilterMask.ClinicalNotes) != EProgressFilterMask.None)
                pica.AddRange(_clinicalNotes);

            return pica;
        }
        /// <summary>
        /// Will reload the clinical notes at the next query.
        /// </summary>
        public void RefreshClinicalNotes()
        {
            if (_clinicalNotes != null)
            {
                // Setting this to null marks the notes as not loaded. The next ClinicalNotes query
                // reloads them from the database.
                _clinicalNotes = null;
                this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
            }
        }
        #endregion
        #region Protected/Internal/Private members
        /// <summary>
        /// This is the union of every mask requested since the last Clear. It decides which
        /// procedure categories are already cached.
        /// </summary>
        private EProgressFilterMask _emask = EProgressFilterMask.None;
        private PatientProgress _patProgLink;
        /// <summary>
        /// All procedure-based categories share this one list and are told apart by ChartStatus.
        /// </summary>
        private ProgressItemContainerArray _loadedProcedures = null; //Includes conditions, completed, ext work, other work, etc.
        private ProgressItemContainerArray _perioExams;
        private ProgressItemContainerArray _clinicalNotes;

        private POEventSuspender _suspender;
        /// <summary>
        /// Add loads items based on the enum below.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="emask"></param>
        /// <param name="pg"></param>
        private void Load(Connection con, EProgressFilterMask emask)
        {
            int patId = _patProgLink.Patient.PatientId;
            int intGetLoadedItemCnt = this.GetLoadedItemCount();

            // A zero patient id or an empty mask loads nothing. The mask is still merged into
            // _emask at the end, so those categories then count as loaded.
            if (patId != 0 && emask != EProgressFilterMask.None)
            {
                if (con == null)
                {
                    // When the caller gives no connection, a new one is created here for this
                    // load.
                    Manager m = new Manager();
                    con = m.CreateConnection();
                }
                
                //If we need to load Perio exam items...
                if ((emask & EProgressFilterMask.PerioExams) != EProgressFilterMask.None)
                    //If we've not already loaded them...
                    if (_perioExams == null)
                    {
                        _perioExams = new ProgressItemContainerArray(PORep.Progress.PerioRecord.LoadAllForPatient(con, patId));
                    }
                //If we need to load Clinical Note items...
                if ((emask & EProgressFilterMask.ClinicalNotes) != EProgressFilterMask.None)
                    //If we've not already loaded them...
                    if (_clinicalNotes == null)
                    {
                        _clinicalNotes = new ProgressItemContainerArray(PORep.Progress.ClinicalNoteRecord.LoadAllForPatient(con, patId));
                    }
                //if We are loading a collection of all progress notes...
                if ((emask & EProgressFilterMask.AllProcedureBased) == EProgressFilterMask.AllProcedureBased &&
                    (_emask & EProgressFilterMask.AllProcedureBased) == EProgressFilterMask.None)
                {
                    _loadedProcedures = new ProgressItemContainerArray(Rallato.PORep.Progress.ProcedureRecord.LoadAllForPatient(con, patId));
                }
                else //..this should really not be necessary, but it IS for the way it is implemented.
                {

                    //If we need to load Conditions...
                    if ((emask & EProgressFilterMask.Conditions) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.Conditions) == EProgressFilterMask.None)
                        {
                            // Progress notes are attached to these records only when the
                            // ProgressNotes bit is set in this request.
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadByChartStatusForPatient(con, patId, EChartStatus.Condition);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }
                    //If we need to load completed work...
                    if ((emask & EProgressFilterMask.Completed) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.Completed) == EProgressFilterMask.None)
                        {
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadByChartStatusForPatient(con, patId, EChartStatus.Completed);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }
                    //If we need to load existing work...
                    if ((emask & EProgressFilterMask.Existing) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.Existing) == EProgressFilterMask.None)
                        {
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadByChartStatusForPatient(con, patId, EChartStatus.Existing);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }
                    //If we need to load existing work...
                    if ((emask & EProgressFilterMask.ExistingOther) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.ExistingOther) == EProgressFilterMask.None)
                        {
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadByChartStatusForPatient(con, patId, EChartStatus.ExistingOther);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }

                    //If we need to load Tx. Plan Treatment...
                    if ((emask & EProgressFilterMask.TreatmentPlan) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.TreatmentPlan) == EProgressFilterMask.None)
                        {
                            // Treatment plans use their own loader rather than a single chart
                            // status.
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadAllTxPlansForPatient(con, patId);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }

                    //If we need to load pre-authorizations...
                    if ((emask & EProgressFilterMask.PreAuth) != EProgressFilterMask.None)
                        //If we've not already loaded them...
                        if ((_emask & EProgressFilterMask.PreAuth) == EProgressFilterMask.None)
                        {
                            EntityCollection<PORep.Progress.ProcedureRecord> pprs = PORep.Progress.ProcedureRecord.LoadByChartStatusForPatient(con, patId, EChartStatus.PreAuth);
                            if ((emask & EProgressFilterMask.ProgressNotes) != EProgressFilterMask.None)
                                PORep.Progress.ProcedureRecord.LoadProgressNotes(con, pprs);
                            if (_loadedProcedures == null)
                                _loadedProcedures = new ProgressItemContainerArray(pprs);
                            else
                                _loadedProcedures.AddEntityCollectionElements(pprs);
                        }
                }
            }
            // The merge happens even when nothing was loaded, for example when the patient id is
            // zero.
            _emask |= emask;
        }

        private int GetLoadedItemCount()
        {
            int intTotal = 0;
            if (_perioExams != null)
                intTotal += _perioExams.Count;
            if (_clinicalNotes != null)
                intTotal += _clinicalNotes.Count;
            if (_loadedProcedures != null)
                intTotal += _loadedProcedures.Count;
            return intTotal;
        }

        private bool TxFilter(object o)
        {
            //Possibly add all adacodes to this filter, that include the word "Tx", such as "Tx Plan", "Tx Presented", "Tx Phase 1"...
            //The below codes are exclusive to Tx Plans.

            if (o is PORep.Progress.ProcedureRecord)
            {
                EChartStatus ecs = (o as PORep.Progress.ProcedureRecord).ChartStatus;

                // Four Tx statuses count as treatment plan, matching ConvertToFilterMask.
                if (ecs == EChartStatus.TxCompleted || ecs == EChartStatus.TxPresented || ecs == EChartStatus.TxRejected || ecs == EChartStatus.TxPlan)
                    return true;
            }
            return false;
        }
        private bool PreAuthFilter(object o)
        {
            return this.GenericProcedureFilter(o, EChartStatus.PreAuth);
        }
        private bool ExistingOtherFilter(object o)
        {
            return this.GenericProcedureFilter(o, EChartStatus.ExistingOther);
        }
        private bool ExistingFilter(object o)
        {
            return this.GenericProcedureFilter(o, EChartStatus.Existing);
        }
        private bool CompletedFilter(object o)
        {
            return this.GenericProcedureFilter(o, EChartStatus.Completed);
        }
        private bool GenericProcedureFilter(object o, EChartStatus efilterValue)
        {
            if (o is PORep.Progress.ProcedureRecord)
                if ((o as PORep.Progress.ProcedureRecord).ChartStatus == efilterValue)
                    return true;
            return false;
        }

        internal static EProgressFilterMask ConvertToFilterMask(EChartStatus estatus)
        {
            switch (estatus)
            {
                case EChartStatus.PreAuth: return EProgressFilterMask.PreAuth;
                case EChartStatus.ExistingOther: return EProgressFilterMask.ExistingOther;
                case EChartStatus.Existing: return EProgressFilterMask.Existing;
                case EChartStatus.Completed: return EProgressFilterMask.Completed;
                case EChartStatus.TxCompleted:
                case EChartStatus.TxPlan:
                case EChartStatus.TxPresented:
                case EChartStatus.TxRejected: return EProgressFilterMask.TreatmentPlan;
                case EChartStatus.PerioExam: return EProgressFilterMask.PerioExams;
                case EChartStatus.Condition: return EProgressFilterMask.Conditions;

                case EChartStatus.MultiPrevious:
                case EChartStatus.None:
                case EChartStatus.Referral:
                case EChartStatus.ClinicalNote:
                // Statuses listed here have no procedure filter bit, so LoadByFilter never returns
                // such procedures.
                default: return EProgressFilterMask.None;
            }
        }
        /// <summary>
        /// The refresh only happens when the container is a distinct copy of a cached procedure,
        /// matched by UniqueIdentifier. It returns true only when the cached instance reloaded
        /// successfully.
        /// </summary>
        internal bool ReloadIfUpdatedContainerIsCopy(Rallato.Persist.Common.IConnection con, ProcedureContainer pc)
        {
            bool isDupe = false;
            if (_loadedProcedures != null)
                if (!_loadedProcedures.Contains(pc))
                    foreach (ProcedureContainer cpc in _loadedProcedures)
                        if (cpc.UniqueIdentifier == pc.UniqueIdentifier)
                        {
                            if (cpc.Reload((Connection)con, this.PatientProgress.Patient).Result != EDBResult.Success)
                                break;
                            isDupe = true;
                            break;
                        }
            return isDupe;
        }
        #endregion

        /// <summary>
        /// Used specifically for photo notes.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="providerId"></param>
        /// <param name="note"></param>
        public DBOpResult AppendToTodaysClinicalNote(Connection con, string providerId, string note)
        {
            //We're going to quickly query if such a match exists, then append to it.

            //Example:
            //Append to a clinical note, but only if... the size is less than 32,000

            DBOpResult dr = new DBOpResult(EDBResult.GenericOperationFailure);

            // This finds today's newest unsigned note by this provider that can still take the
            // text while staying under 32,000. The check is DATALENGTH plus note.Length, so with
            // 31,000 bytes stored a 1,500-character note fails and a new note is made. The
            // provider id has its single quotes doubled before being placed in the SQL.
            int? intTodaysNote = (int?)con.ExecuteSQLScalarQuery(
                string.Format("SELECT TOP 1 cnotesid FROM admin.ClinicalNote WHERE patid = {0} AND provid = '{1}' AND signatureid = 0 AND CAST(EntryDateTime AS DATE) = SYSDATE AND DATALENGTH(notetext) + {2} < {3} ORDER BY createdatetime DESC",
                PatientProgress.Patient.PatientId,
                (providerId ?? string.Empty).Replace("'", "''"),
                note.Length, 32000  //Attempt to not push clinical note above 32,000 characters.
                ));
            if (intTodaysNote != null)
                if (intTodaysNote != 0)
                    //If we've already got it loaded...
                    foreach (ClinicalNoteContainer cnc in this.ClinicalNotes)
                        if (cnc.Key == intTodaysNote)
                        {
                            // A blank line separates the new text only when the existing note has
                            // content.
                            if (!string.IsNullOrWhiteSpace(cnc.Note.Trim()))
                                cnc.Note += Environment.NewLine + Environment.NewLine;//Use paragraph margin between existing note and append.
                            cnc.Note += note;//Append data to existing in-memory note.
                            dr = cnc.DbUpdate(con, PatientProgress.Patient);
                            break;
                        }

            //We haven't reported back success from the database yet.
            if (dr.Result != EDBResult.Success && dr.Result != EDBResult.SuccessWithInfo)
            {
                //We haven't loaded clinical notes yet.
                if (_clinicalNotes == null)
                    this.LoadByFilter(con, EProgressFilterMask.ClinicalNotes);
                
                //Create a new clinical note now...
                ClinicalNoteContainer cnc = new ClinicalNoteContainer(new PORep.Progress.ClinicalNoteRecord());
                cnc.Note = note;
                cnc.ProviderId = providerId;
                cnc.PatientId = PatientProgress.Patient.PatientId;
                // Server time is used so the date agrees with the server-side date check in the
                // query above.
                cnc.Date = con.GetServerTime();//Only need the date portion anyway (not the time). Consistency is important here.
                dr = cnc.DbAdd(con, PatientProgress.Patient);
                // The note is added to the cache even when DbAdd failed.
                this.Add(cnc);
            }

            return dr;
        }

        #region Events
        /// <summary>
        /// Fired when information within this object has changed.
        /// </summary>
        public event InfoChanged InfoChangedEvent;
        /// <summary>
        /// Fires the InfoChangedEvent event.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                // While events are suspended, they are handed to the suspender rather than raised.
                if (_suspender.IsSupsended)
                {
                    _suspender.CacheEvent(e);
                    return;
                }
                else
            InfoChangedEvent(this, e);
            }
        }
        /// <summary>
        /// Clears cached data.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            _perioExams = null;
            _clinicalNotes = null;
            _loadedProcedures = null;
            // Resetting the mask matters: without it, Load would treat categories as cached while
            // their lists are null.
            _emask = EProgressFilterMask.None;


            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
        }
        /// <summary>
        /// Will force refresh for all loaded data.
        /// </summary>
        public void Refresh()
        {
            Refresh(null);
        }
        /// <summary>
        /// Will refresh based on a specific connection.
        /// </summary>
        /// <param name="con">Connection to refresh with, if any.</param>
        public void Refresh(Connection con)
        {
            // The mask is captured before Clear resets it, so the same categories are reloaded.
            EProgressFilterMask emask = _emask;
            this.Clear(false);
            this.Load(con, emask);

            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        /// <summary>
        /// Select the node at the parent-class-level. Causes loading and caching data.
        /// </summary>
        internal void Select()
        {
            EProgressFilterMask emask = _emask;

            this.Clear(false);
            this.Load(null, emask);

            OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }
        /// <summary>
        /// This event is fired when information is about to change in the POA object. If
        /// this event is cancelled (from within the handler) then information in the POA
        /// object that would've changed, will not be changed.
        /// </summary>
        public event CancelablePOAssistEventHandler InfoChangingEvent;
        /// <summary>
        /// Fires the InfoChanging event.
        /// </summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this, e);
        }
        /// <summary>
        /// Will suspend firing of events.
        /// </summary>
        public void SuspendEvents()
        {
            _suspender.SuspendEvents();
        }
        /// <summary>
        /// Will resume firing of events.
        /// </summary>
        public void ResumeEvents()
        {
            _suspender.ResumeEvents();
        }

        #endregion
    }
}
