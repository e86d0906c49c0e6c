/*
 * Keeps one filter-settings object per attachment entity type and exposes the active one through
 * date, name-range, category, mode and default-entity properties that a document view reads and
 * edits. Settings for a type are loaded from saved app settings the first time that type is
 * selected, then kept in a cache for later switches. Each effective change raises InfoChanged,
 * which is either delivered to subscribers or cached by the suspender while events are suspended.
 * Change events from the DocumentManager are relayed to this filter's subscribers unless they only
 * concern document-category attachments. The filtered-entity and filtered-attachment queries
 * detach that relay and suspend the manager while the active settings compute results against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common.Documents;
using Rallato.XMLEngine;
using Rallato.Shared.Nondb;
using Rallato.Persist.Core;


namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// Wraps a DocumentManager with per-entity-type filter settings and re-raises the manager's
    /// change events as its own, subject to suspension.
    /// </summary>
    [XMLDocument("DocFilter")]
    public class DocumentFilter: IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IPOSuspendEnabled
    {
        /// <summary>
        /// The manager whose InfoChangedEvent this filter subscribes to; the handler is detached
        /// and re-attached around queries and suspension.
        /// </summary>
        private DocumentManager _manager;
        
        /// <summary>
        /// Cache of settings by entity type, filled by the FilterType setter; entries are only
        /// added, never removed, so edits made under one type survive switching to another and
        /// back.
        /// </summary>
        private SortedList<EAttachmentEntityType, DCFilterSettings> _subFilterSettings = new SortedList<EAttachmentEntityType, DCFilterSettings>();

        /// <summary>
        /// The settings for the current FilterType, or null while no type has been selected; most
        /// getters throw in that case.
        /// </summary>
        private DCFilterSettings _activeSubFilter;

        /// <summary>
        /// Tracks whether events are suspended and holds events raised meanwhile until
        /// ResumeEvents.
        /// </summary>
        private POEventSuspender _suspender;
       
        /// <summary>
        /// Settings section name shared by the saved filters of every entity type; GetSaveKey
        /// supplies the key within it.
        /// </summary>
        private const string PATIENTKEY = "DocCenter";

        private EAttachmentEntityType _filterType;

        /// <summary>
        /// Leaves every field unset, including the manager and the suspender.
        /// </summary>
        private DocumentFilter()
        {
        }

        public DocumentFilter(DocumentManager manager, EAttachmentEntityType filterType)
        {
            // The suspender must exist before FilterType is assigned, because the setter calls
            // OnInfoChanged, which reads it.
            this._suspender = new POEventSuspender(this);
            this._manager = manager;
            this._manager.InfoChangedEvent += new InfoChanged(Manager_InfoChangedEvent);
            // Goes through the setter, which loads or creates the settings for this type. If
            // filterType equals the field's default value, the setter's change check fails and
            // _activeSubFilter stays null.
            FilterType = filterType;
        }

        /// <summary>
        /// Decides whether a manager event is relayed. Only SpecificDataModified events with at
        /// least one modified object can be held back, and only when every object is a
        /// DCDocumentAttachment keyed to a document category. For example, two category attachments
        /// are dropped, while a category attachment followed by any other object is relayed; every
        /// other reason, and an empty array, is relayed.
        /// </summary>
        private void Manager_InfoChangedEvent(object changedObject, POAEventArgs e)
        {
            bool forward = true;
            if (e.Reason == EInfoChangedReason.SpecificDataModified)
            {
                if (e.ModifiedObjects.Length > 0)
                {
                    forward = false;
                    foreach (object o in e.ModifiedObjects)
                    {
                        if(o is DCDocumentAttachment)
                        {
                            DCDocumentAttachment attached = (DCDocumentAttachment)o;
                            if (attached.DocumentAttachmentKey.Type != EAttachmentEntityType.DocumentCategory)
                            {
                                forward = true;
                                break;
                            }
                            continue;//document category changed no need to refresh the list
                        }
                        // Any object that is not a document attachment counts as a real change and
                        // ends the scan.
                        forward = true;
                        break;
                    }
                }
            }
            if (forward)
            {
                OnInfoChanged(e);
            }
        }

        public DocumentManager Manager 
        {
            get
            {
                return _manager;
            }
        }

        public EAttachmentEntityType FilterType
        {
            get
            {
                return this._filterType;
            }
            set
            {
                // Re-selecting the current type does nothing: no reload, no clear and no event.
                if (value != _filterType)
                {
                    if (_subFilterSettings.ContainsKey(value))
                    {
                        this._subFilterSettings.TryGetValue(value, out this._activeSubFilter);
                    }
                    else
                    {
                        // Load also assigns _activeSubFilter itself; the assignment here stores
                        // the same object, which is then cached so later switches reuse it.
                        _activeSubFilter = Load(value);
                        this._subFilterSettings.Add(value, _activeSubFilter);
                    }
                    this._filterType = value;
                    // Drops the manager's data without its own event, so subscribers get the
                    // single SpecificDataModified raised next.
                    this.Manager.Clear(false);
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }
     
        /// <summary>
        /// Reports Invalid when no type is selected. The setter compares through this getter, so
        /// with no active settings any value other than Invalid still raises an event though
        /// nothing is stored.
        /// </summary>
        public EFilterMode Mode 
        {
            get 
            {
                if (this._activeSubFilter != null)
                {
                    return this._activeSubFilter.Mode;
                }
                return EFilterMode.Invalid;
            }
            set
            {
                if (this.Mode != value)
                {
                    if (_activeSubFilter != null)
                    {
                        _activeSubFilter.Mode = value;
                    }
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        public string FilterDescription
        {
            get
            {
                if (_activeSubFilter != null)
                {
                    return _activeSubFilter.FilterDescription;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The getter throws when no type is selected. The setter reads the getter first, so
        /// setting it in that state throws the same exception; equal values raise no event.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                if(this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");
                
                return this._activeSubFilter.ToDate;
            }
            set
            {
                if (this.ToDate != value)
                {
                    this._activeSubFilter.ToDate = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// Lower end of a name range held by the active settings; same guard and change check as
        /// ToDate, with string equality by value.
        /// </summary>
        public string BeginNameRange
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");

                return this._activeSubFilter.BeginNameRange;
            }
            set
            {
                if (this.BeginNameRange != value)
                {
                    this._activeSubFilter.BeginNameRange = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// Upper end of the name range; same guard and change-only event as BeginNameRange.
        /// </summary>
        public string EndNameRange
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");

                return this._activeSubFilter.EndNameRange;
            }
            set
            {
                if (this.EndNameRange != value)
                {
                    this._activeSubFilter.EndNameRange = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// Start date of the active settings; same guard and change-only event as ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");

                return this._activeSubFilter.FromDate;
            }
            set
            {
                if (this.FromDate != value)
                {
                    this._activeSubFilter.FromDate = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// Flag set of related entities whose attachments GetAdditionalAttachments adds for a
        /// patient; same guard and change-only event as the date properties.
        /// </summary>
        public EAdditionalPatientAttachmentTypes AdditionalAttachmentsTypes
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");

                return this._activeSubFilter.AdditionalAttachmentsTypes;
              
            }
            set
            {
                
                if(this.AdditionalAttachmentsTypes != value)
                {
                    this._activeSubFilter.AdditionalAttachmentsTypes = value;
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// An empty id list stands for "all categories" and returns the manager's full array.
        /// Otherwise each stored id is resolved through the manager's category cache, in stored
        /// order.
        /// </summary>
        public DCDocumentCategory[] Categories
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");
                
                if (this._activeSubFilter.CategoryIds.Count > 0)
                {
                    List<DCDocumentCategory> catList = new List<DCDocumentCategory>();
                    foreach (int id in this._activeSubFilter.CategoryIds)
                    {
                        catList.Add(Manager.GetCachedCategory(id));
                    }
                    return catList.ToArray();
                }
                return Manager.Categories;
            }
            // Compares the new selection with the stored ids. Null or empty clears the ids
            // (meaning all) and raises an event only if some were stored. An array as long as the
            // manager's full list is always rewritten and always raises an event. A different
            // count rewrites, and an equal count rewrites only if some key is missing. For
            // example, stored {1,2,3} and new {1,2,4}: key 4 is missing, so the ids become {1,2,4}
            // and one event fires.
            set
            {
                bool setEvent = false;
                //lets check for changes
                if (value == null || value.Length == 0)
                {
                    if (this._activeSubFilter.CategoryIds.Count > 0)
                    {
                        this._activeSubFilter.CategoryIds.Clear();
                        setEvent = true;
                    }
                }
                else if (value.Length == Manager.Categories.Length)
                {
                    //set all filters regardless of if its a change or not
                    this._activeSubFilter.CategoryIds.Clear();
                    foreach (DCDocumentCategory cat in value)
                    {
                        this._activeSubFilter.CategoryIds.Add(cat.Key);
                    }
                    setEvent = true;
                }
                else if (this._activeSubFilter.CategoryIds.Count != value.Length)
                {
                    this._activeSubFilter.CategoryIds.Clear();
                    //repopulate the list
                    foreach (DCDocumentCategory cat in value)
                    {
                        this._activeSubFilter.CategoryIds.Add(cat.Key);
                    }
                    setEvent = true;
                }
                else
                {
                    //check to see if we have a different selection
                    foreach (DCDocumentCategory cat in value)
                    {
                        if (!this._activeSubFilter.CategoryIds.Contains(cat.Key))
                        {
                            this._activeSubFilter.CategoryIds.Clear();
                            foreach (DCDocumentCategory cat2 in value)
                            {
                                this._activeSubFilter.CategoryIds.Add(cat2.Key);
                            }
                            setEvent = true;
                            break; //bail loop
                        }
                    }
                }
                if (setEvent)
                {
                    OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified));
                }
            }
        }

        /// <summary>
        /// Setting an entity switches FilterType to the entity's own type, stores it and forces
        /// single-entity mode. Events are suspended throughout, so the FilterType, Mode and
        /// NewObjectSelected events are cached and delivered by ResumeEvents. A null value changes
        /// nothing apart from the fallback below.
        /// </summary>
        public IDocumentAttachmentEntity DefaultEntity
        {
            get
            {
                if (this._activeSubFilter == null)
                    throw new Exception("A filter type must be selected first");

                return this._activeSubFilter.DefaultEntity;
            }
            set
            {
                SuspendEvents();
                try
                {
                    if (this._activeSubFilter == null)
                    {
                        // Fallback settings for when no type is selected yet; they are not added
                        // to the cache, and the FilterType assignment below replaces them when the
                        // entity's type differs from the current type.
                        this._activeSubFilter = new DCFilterSettings(EAttachmentEntityType.Patient);
                    }
                    if (value != null)
                    {
                        // Must run before the entity is stored, because switching type swaps
                        // _activeSubFilter to another settings object.
                        FilterType = value.AttachmentKey.Type;
                        _activeSubFilter.DefaultEntity = value;
                        Mode = EFilterMode.BySingleEntity; //must be in single entity mode if setting the default entity;
                        OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
                    }
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("An error occurred in the attempt set the default entity in the document filter. :" + ex.Message);
                }
                ResumeEvents();
            }

        }


        /// <summary>
        /// Returns an empty list when no type is selected or the settings throw. The manager
        /// handler is detached and manager events suspended while the settings work, so manager
        /// activity caused by the query is not relayed to this filter's subscribers.
        /// </summary>
        public List<IDocumentAttachmentEntity> FilteredEntities
        {
            get
            {
                List<IDocumentAttachmentEntity> entities = new List<IDocumentAttachmentEntity>();

                if (this._activeSubFilter != null)
                {
                    this._manager.InfoChangedEvent -= Manager_InfoChangedEvent;
                    try
                    {
                        this._manager.SuspendEvents();
                        try
                        {
                            entities = this._activeSubFilter.FilteredEntities(Manager);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error getting filtered document entities:" + ex.Message);

                        }
                        this._manager.ResumeEvents();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error getting filtered document entities:" + ex.Message);
                    }
                    this._manager.InfoChangedEvent += Manager_InfoChangedEvent;
                }
                return entities;
            }
        }

        /// <summary>
        /// Same detach, suspend, resume, re-attach sequence as FilteredEntities, but asks the
        /// active settings for one entity's attachments; failures yield an empty list.
        /// </summary>
        public List<DCDocumentAttachment> GetFilteredAttachments(IDocumentAttachmentEntity entity)
        {
            List<DCDocumentAttachment> attachments = new List<DCDocumentAttachment>();
            if (this._activeSubFilter != null)
            {
                this._manager.InfoChangedEvent -= Manager_InfoChangedEvent;
                try
                {
                    this._manager.SuspendEvents();
                    try
                    {
                        attachments = this._activeSubFilter.FilteredAttachmentsForEntity(Manager, entity);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error getting filtered document entities:" + ex.Message);

                    }
                    this._manager.ResumeEvents();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error getting filtered document entities:" + ex.Message);
                }
                this._manager.InfoChangedEvent += Manager_InfoChangedEvent;
            }
            return attachments;
        }

        /// <summary>
        /// Applies only when the active settings are for patients, some additional type flag is set
        /// and the entity is a Patient; otherwise the list is empty. Each set flag appends that
        /// related entity's attachments filtered by the same settings. Unlike the two queries
        /// above, no handler is detached and exceptions reach the caller.
        /// </summary>
        public List<DCDocumentAttachment> GetAdditionalAttachments(IDocumentAttachmentEntity entity)
        {
            List<DCDocumentAttachment> attachments = new List<DCDocumentAttachment>();
            if (this._activeSubFilter != null && this._activeSubFilter.EntityType == EAttachmentEntityType.Patient && this._activeSubFilter.AdditionalAttachmentsTypes != EAdditionalPatientAttachmentTypes.None)
            {
                //additional attachments apply
                if (entity is Patient)
                {
                    Patient patient = (Patient)entity;
                    EAdditionalPatientAttachmentTypes filter = this._activeSubFilter.AdditionalAttachmentsTypes;
                    if ((filter & EAdditionalPatientAttachmentTypes.Employer) != 0)
                    {
                        attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.PatientEmployer));
                    }
                    if ((filter & EAdditionalPatientAttachmentTypes.Provider) != 0)
                    {
                        attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.PrimaryProvider));
                    }
                    if ((filter & EAdditionalPatientAttachmentTypes.DentalCarrier) != 0)
                    {
                        if (patient.HasPrimaryDentalIns && patient.PrimaryDentalInsurance != null)
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.PrimaryDentalInsurance));
                        }
                        // The secondary carrier is queried only when it differs from the primary
                        // carrier. For example, primary and secondary dental both with CarrierId 7
                        // add the primary's attachments once; with 7 and 9 both are added.
                        if (patient.HasSecondaryDentalIns && patient.SecondaryDentalInsurance != null && (patient.PrimaryDentalInsurance == null || patient.SecondaryDentalInsurance.CarrierId != patient.PrimaryDentalInsurance.CarrierId))
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.SecondaryDentalInsurance));
                        }
                    }
                    if ((filter & EAdditionalPatientAttachmentTypes.MedicalCarrier) != 0)
                    {
                        if (patient.HasPrimaryMedicalInsurance && patient.PrimaryMedicalInsurance != null)
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.PrimaryMedicalInsurance));
                        }
                        if (patient.HasSecondaryMedicalInsurance && patient.SecondaryMedicalInsurance != null && (patient.PrimaryMedicalInsurance == null || patient.SecondaryMedicalInsurance.CarrierId != patient.PrimaryMedicalInsurance.CarrierId))
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, patient.SecondaryMedicalInsurance));
                        }
                    }
                    if ((filter & EAdditionalPatientAttachmentTypes.ReferredBy) != 0)
                    {
                        // Adds the attachments of every entity that referred this patient, in the
                        // order the referral list holds them.
                        foreach (ReferredEntityBase refBy in patient.ByReferrals.Referrals)
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, refBy));
                        }
                    }
                    if ((filter & EAdditionalPatientAttachmentTypes.ReferredTo) != 0)
                    {
                        foreach (ReferredEntityBase refTo in patient.ToReferrals.Referrals)
                        {
                            attachments.AddRange(this._activeSubFilter.FilteredAttachmentsForEntity(Manager, refTo));
                        }
                    }
                }
            }
            return attachments;
        }

        /// <summary>
        /// Saves the current document filter as the default to be loaded the next time a client class loads.
        /// FilterType, Mode, DefaultEntity, Categories, Dates are all saved.
        /// </summary>
        public bool SaveAsDefault()
        {
            // Returns false and writes nothing when no type has been selected; otherwise the
            // active settings are serialized to XML and stored under the key for the current type.
            if (this._activeSubFilter != null)
            {
                XLMGenerator gen = new XLMGenerator();
                string xml = gen.ToXML(_activeSubFilter);
                string key = GetSaveKey(FilterType);
                RegFuncs.WriteAppSettings(PATIENTKEY, key, xml);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps an entity type to the key its saved settings use inside the PATIENTKEY section;
        /// types not listed, such as DocumentCategory, map to an empty key.
        /// </summary>
        private string GetSaveKey(EAttachmentEntityType type)
        {
            switch(type)
            {
                case EAttachmentEntityType.Patient:
                    return "PATIENTFILTER";
                case EAttachmentEntityType.Provider:
                    return "PROVIDERFILTER";
                case EAttachmentEntityType.Employer:
                    return "EMPLOYERFILTER";
                case EAttachmentEntityType.ReferredFrom:
                    return "BYREFERRALFILTER";
                case EAttachmentEntityType.ReferredTo:
                    return "TOREFERRALFILTER";
                case EAttachmentEntityType.DentalCarrier:
                    return "DENTALCARRIERFILTER";
                case EAttachmentEntityType.MedicalCarrier:
                    return "MEDICALCARRIERFILTER";
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the saved XML for the type and rebuilds settings from it, or creates fresh
        /// settings for the type when nothing was saved. Sets _activeSubFilter as a side effect
        /// besides returning it.
        /// </summary>
        private DCFilterSettings Load(EAttachmentEntityType type)
        {
            string defaultString = string.Empty;
            string key = GetSaveKey(type);
            string xml = RegFuncs.GetAppSettingsString(PATIENTKEY, key, defaultString);
            if (xml != string.Empty)
            {
                XLMGenerator gen = new XLMGenerator();
                this._activeSubFilter = (DCFilterSettings)gen.ToClass(typeof(DCFilterSettings), xml);
            }
            else
            {
                this._activeSubFilter = new DCFilterSettings(type);
            }
            return this._activeSubFilter;
        }

        /// <summary>
        /// Clears the info in the filter and manager.
        /// </summary>
        /// <param name="FireClearEvent">Determines whether the InfoChanged event will be called</param>
        public void Clear(bool FireClearEvent)
        {
            // Only the manager is cleared; the filter's cached settings and active selection stay
            // as they are.
            this.Manager.Clear(FireClearEvent);
        }

        /// <summary>
        /// since much of the attachment data is filled on demand from the database. some changes to this data will not be known
        /// to the manager (i.e. tooth numbers and surfaces).  A manual refresh will then be required in order for the refresh to register in this filter.
        /// 
        /// Also calls the manager refresh to refresh the attachments as well.
        /// </summary>
        public void Refresh(Connection con)
        {
            // Events are suspended so anything raised while refreshing the default entity and the
            // manager is cached and delivered once by ResumeEvents. Errors are written to the
            // console and swallowed, so events always resume.
            SuspendEvents();
            try
            {
                if (this._activeSubFilter != null)
                {
                    _activeSubFilter.RefreshDefaultEntity();
                }
                Manager.Refresh(con);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error attempting to refresh the filter : " + ex.Message);
            }
            ResumeEvents();
        }

        public void Refresh()
        {
            // Passes a null connection on to the connection overload.
            Refresh(null);
        }

        #region IPOAssist Members

        public event InfoChanged InfoChangedEvent;

        /// <summary>
        /// With no subscribers the event is dropped, even while suspended, so nothing is cached for
        /// a later resume. While suspended the event goes to the suspender instead of the
        /// subscribers.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                if (_suspender.IsSupsended)
                {
                    _suspender.CacheEvent(e);
                }
                else
                {
                    InfoChangedEvent(this, e);
                }
            }
        }

        #endregion

        #region IPOAssistInfoChanging Members

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        /// <summary>
        /// Raised directly to subscribers; unlike InfoChanged it is not affected by suspension.
        /// </summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
            {
                InfoChangingEvent(this, e);
            }
        }

        #endregion

        #region IPOSuspendEnabled Members

        public void SuspendEvents()
        {
            // Detaches the manager handler only on the transition into suspension, so repeated
            // calls detach it once. Manager events arriving while suspended are lost, not cached.
            if (!_suspender.IsSupsended)
            {
                _manager.InfoChangedEvent -= Manager_InfoChangedEvent;
            }
            _suspender.SuspendEvents();
        }

        /// <summary>
        /// Re-attaches the manager handler only once the suspender reports that it is no longer
        /// suspended. If resuming throws, the handler is still re-attached under the same condition
        /// and the exception is rethrown.
        /// </summary>
        public void ResumeEvents()
        {
            try
            {
                _suspender.ResumeEvents();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error resuming document center filter : " + ex.Message);
                if (!_suspender.IsSupsended)
                {
                    _manager.InfoChangedEvent += Manager_InfoChangedEvent;
                }
                throw ex;
            }

            if (!_suspender.IsSupsended)
            {
                _manager.InfoChangedEvent += Manager_InfoChangedEvent;
            }
        }

        #endregion
    }

   
}
