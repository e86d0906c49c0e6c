/*
 * Keeps the document list filter and turns it into entities and then into the attachments each
 * entity shows. FilteredEntities picks entities by mode: the default entity, that patient's
 * family, or a name-range lookup through the manager that is cached until the mode or a range
 * bound changes. FilteredAttachmentsForEntity loads an entity's attachments through the manager
 * and applies the date and category test unless every bound is at its default. For patients it
 * also adds electronic consent attachments built from treatment cases. FilterDescription builds a
 * text label for the current mode, and GetXMLVersion and FromXML carry the attributed members to
 * and from XML.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Rallato.Common.Documents;
using Rallato.POAssist.Progress.TxCases;
using Rallato.XMLEngine;
using Rallato.Persist;


namespace Rallato.POAssist.Documents
{
    /// <summary>
    /// Holds the document list filter and is stored as XML; only the members marked with attributes
    /// persist, so the filter mode and default entity must be set again after FromXML.
    /// </summary>
    [XMLDocument( "FilterSettings" )]
    public class DCFilterSettings
    {


        /// <summary>
        /// Marks an open range bound. The description compares it ignoring case, while
        /// FilteredEntities compares it exactly when deciding whether to add the "z" suffix.
        /// </summary>
        internal const string ALL_PLACE_HOLDER = "<ALL>";
        private EAdditionalPatientAttachmentTypes _additionalAttachmentTypes;
        private EFilterMode _filterMode;
        private IDocumentAttachmentEntity _defaultEntity;
        /// <summary>
        /// Cache of the last name-range lookup; null means it must be loaded again on the next
        /// ByEntitySearchRange call to FilteredEntities.
        /// </summary>
        private System.Collections.Generic.List<IDocumentAttachmentEntity> _EntitiesByRange;
        private EAttachmentEntityType _entityType;
        private string _beginNameRange;  
        private string _endNameRange;
        /// <summary>
        /// MaxValue here and MinValue below mean the dates are unbounded; NoFilterPassNeeded tests
        /// against exactly these values.
        /// </summary>
        private DateTime _toDate = DateTime.MaxValue;
        private DateTime _fromDate = DateTime.MinValue;  
        /// <summary>
        /// An empty list means no category restriction, both in NoFilterPassNeeded and in
        /// IsValidFilteredAttachment.
        /// </summary>
        private System.Collections.Generic.List<int> _filteredCategories = new System.Collections.Generic.List<int>();
        public DCFilterSettings()
        {
        }


        public DCFilterSettings(EAttachmentEntityType entityType)
        {
            _entityType = entityType;
        }
        
        /// <summary>
        /// Returns an empty string when the mode matches no case or the default entity is missing
        /// or invalid.
        /// </summary>
        public string FilterDescription
        {
            get
            {
                string returnValue = string.Empty;
                switch( _filterMode )
                {
                    default:
                    {
                        System.Console.WriteLine( "Unable to generate DCFilter description " );
                        break;
                    }
                    case EFilterMode.BySingleEntity :
                    {
                        if( _defaultEntity != null && _defaultEntity.IsValid )
                        {
                            // Patient and ProviderOrStaffMember have no case here, so they get no
                            // prefix and the label is just the entity's title-bar name.
                            switch( _entityType )
                            {
                                case EAttachmentEntityType.Employer :
                                    returnValue = "Employer: "; break;
                                case EAttachmentEntityType.ReferringEntity:
                                    returnValue = "Referred BY: "; break;
                                case EAttachmentEntityType.ReferredToEntity:
                                    returnValue = "Referred TO: "; break;
                                case EAttachmentEntityType.ClaimEstimate:
                                    returnValue = "Dental Insurance: "; break;
                                case EAttachmentEntityType.MedicalClaim:
                                    returnValue = "Medical Insurance: "; break;
                            }
                            returnValue += _defaultEntity.Name_TitleBar;
                        }
                        break;
                    }
                    case EFilterMode.ByFamily :
                    {
                        // Shows the guarantor's title-bar name, reached by casting the default
                        // entity to Patient.
                        if( _defaultEntity != null && _defaultEntity.IsValid )
                            returnValue = (_defaultEntity as Patient).Guarantor.Name_TitleBar;

                        break;
                    }
                    case EFilterMode.ByEntitySearchRange :
                    {
                        // Patient and any type not listed share the "Patient Range" label. The
                        // other labels already end in a space, so with begin "A" and end "C" an
                        // employer range reads "Employer Range  [A - C]", with two spaces.
                        switch( _entityType )
                        {
                            case EAttachmentEntityType.Patient :
                            default :
                                returnValue = GenerateFilterDescriptionForRange( "Patient Range"); break;
                            case EAttachmentEntityType.ProviderOrStaffMember :
                                returnValue = GenerateFilterDescriptionForRange( "Provider and Staff Range "); break;
                            case EAttachmentEntityType.Employer :
                                returnValue = GenerateFilterDescriptionForRange( "Employer Range "); break;
                            case EAttachmentEntityType.ReferringEntity:
                                returnValue = GenerateFilterDescriptionForRange( "Referred BY Range "); break;
                            case EAttachmentEntityType.ReferredToEntity:
                                returnValue = GenerateFilterDescriptionForRange( "Referred TO Range "); break;
                            case EAttachmentEntityType.ClaimEstimate:
                                returnValue = GenerateFilterDescriptionForRange( "Dental Insurance Range "); break;
                            case EAttachmentEntityType.MedicalClaim:
                                returnValue = GenerateFilterDescriptionForRange( "Medical Insurance Range "); break;
                        }
                        break;
                    }
                }
                return returnValue;
            }
        }
        /// <summary>
        /// An empty or "&lt;ALL&gt;" start shows only "&lt;ALL&gt;"; the end is then left out even
        /// if one is set. Example: begin "B", end empty gives "Patient Range [B - &lt;ALL&gt;]".
        /// </summary>
        private string GenerateFilterDescriptionForRange( string baseReturnValue )
        {
            string returnValue = baseReturnValue + " [";
            bool allUsed = false;
            // A null begin counts the same as an empty one or the placeholder in any letter case.
            if( _beginNameRange == null || _beginNameRange.Length == 0 || String.Compare( _beginNameRange, ALL_PLACE_HOLDER, true ) == 0 )
            {
                allUsed = true;
                returnValue += ALL_PLACE_HOLDER;
            }
            else
            {
                returnValue += _beginNameRange;                
            }
            // With begin "A" and end "C" this adds " - C", giving "Patient Range [A - C]".
            if( _endNameRange == null || _endNameRange.Length == 0 || string.Compare( _endNameRange, ALL_PLACE_HOLDER, true ) == 0 )
            {
                if( allUsed == false )
                        returnValue += " - <ALL>";
            }
            else
                returnValue += " - " + _endNameRange;

            returnValue += "]";
            return returnValue;
        }
        /// <summary>
        /// "ET" is the node name under which this value is written to and read from the XML; the
        /// other attributed members use the short names shown.
        /// </summary>
        [XMLSingleNodeAttribute( "ET" )]
        public EAttachmentEntityType EntityType
        {
            set { _entityType = value; }
            get { return _entityType; }
        }
        internal IDocumentAttachmentEntity DefaultEntity
        {
            get
            {
                return _defaultEntity;
            }
            set
            {
                // A value of a different entity type is ignored without any error; a null value
                // throws.
                if(  value.AttachmentKey.Type == _entityType)
                    _defaultEntity = value;
            }
        }
        public EFilterMode Mode
        {
            get { return _filterMode; }
            // Changing the mode or either name bound clears the cached range result, so
            // FilteredEntities queries again.
            set 
            {            
                // The assignment runs even when the value is unchanged, which has no effect; only
                // a real change drops the cache.
                if( _filterMode != value )                                    
                    _EntitiesByRange = null;
                _filterMode = value; 
            }
        }
        [XMLSingleNodeAttribute( "TD" )]
        public DateTime ToDate
        {
            set { _toDate = value; }
            get { return _toDate; }
        }
        [XMLSingleNodeAttribute( "FD" )]
        public DateTime FromDate
        {
            set { _fromDate = value; }
            get { return _fromDate; }
        }
        [XMLSingleNodeAttribute( "AAT")]
        public EAdditionalPatientAttachmentTypes AdditionalAttachmentsTypes
        {
            get { return _additionalAttachmentTypes; }
            set { _additionalAttachmentTypes = value; }
        }
        /// <summary>
        /// The setter stores the given list itself, so later changes to that list by the caller
        /// change this filter too.
        /// </summary>
        [XMLListAttribute("CATS")]
        public System.Collections.Generic.List<int> CategoryIds
        {
            get { return _filteredCategories; }
            set { _filteredCategories = value; }
        }
        [XMLSingleNodeAttribute( "RS" )]
        public string BeginNameRange
        {
            get { return _beginNameRange; }
            set
            {
                if( _beginNameRange != value )
                    _EntitiesByRange = null;
                _beginNameRange = value;
            }
        }
        [XMLSingleNodeAttribute( "RE" )]
        public string EndNameRange
        {
            get { return _endNameRange; }
            set
            {
                if( _endNameRange != value )
                    _EntitiesByRange = null;
                _endNameRange = value;
            }
        }
        /// <summary>
        /// Each call returns a new list, so callers can change it without touching the cached range
        /// result. A mode with no case returns an empty list.
        /// </summary>
        public System.Collections.Generic.List<IDocumentAttachmentEntity> FilteredEntities( DocumentManager manager )
        {   
            System.Collections.Generic.List<IDocumentAttachmentEntity> returnEntities = new System.Collections.Generic.List<IDocumentAttachmentEntity>();
            switch( _filterMode )
            {
                case EFilterMode.BySingleEntity :
                {
                    if( _defaultEntity != null && _defaultEntity.IsValid )
                        returnEntities.Add( _defaultEntity );
                    break;
                }
                case EFilterMode.ByFamily :
                {
                    // Unlike FilterDescription, this branch checks that the default entity is a
                    // Patient before reading its family list.
                    if( _defaultEntity != null && _defaultEntity.IsValid && (_defaultEntity is Patient) )
                        returnEntities.AddRange( (_defaultEntity as Patient).FamilyList.ToArray() );
                    break;
                }
                case EFilterMode.ByEntitySearchRange :
                {
                    // The lookup result is kept in the cache even when empty, so an empty range is
                    // not queried again until the mode or a bound changes.
                    if( _EntitiesByRange == null )
                    {
                        // "z" is added so the end bound takes in every name that starts with it.
                        // Example: end "Sm" becomes "Smz", which includes "Smith".
                        _EntitiesByRange = manager.LoadByNameRange( BeginNameRange, EndNameRange + (string.IsNullOrEmpty(EndNameRange) || EndNameRange == ALL_PLACE_HOLDER ? string.Empty : "z"), EntityType );
                    }
                    if( _EntitiesByRange.Count != 0 )
                        returnEntities.AddRange( _EntitiesByRange );
                    break;
                }
            }
            return returnEntities;
        }
        internal System.Collections.Generic.List< DCDocumentAttachment > FilteredAttachmentsForEntity( DocumentManager manager, IDocumentAttachmentEntity entity )
        {
            System.Collections.Generic.List< Rallato.POAssist.Documents.DCDocumentAttachment > returnAttachments = 
                new System.Collections.Generic.List< Rallato.POAssist.Documents.DCDocumentAttachment >();
            // An invalid entity gives an empty list, skipping both the loaded attachments and any
            // consents.
            if( IsValidFilteredEntity( entity ) )
            {
                // With no date or category bounds every loaded attachment is kept as is, without
                // resolving each one's document.
                if( NoFilterPassNeeded )
                {
                    returnAttachments.AddRange( manager.LoadAttachmentsForEntity( entity.AttachmentKey ));
                }
                else
                    foreach( DCDocumentAttachment attachment in manager.LoadAttachmentsForEntity( entity.AttachmentKey ) )
                    {
                        if( IsValidFilteredAttachment( attachment ) )
                            returnAttachments.Add( attachment );
                    }

                // Consents are added after the loaded attachments, so they appear at the end of
                // the returned list.
                if( entity is Patient )
                {
                    // Electronic consents are built from treatment cases instead of loaded as
                    // attachments. They are included only when no category filter is set or the
                    // filter contains the consent category, and only ones not already cached are
                    // added, so repeated calls do not list them twice.
                    if( _filteredCategories.Count == 0 || _filteredCategories.Contains(manager.GetEConsentCategory().Key) )
                    {
                        foreach( TxCase caseRecord in (entity as Patient).Progress.TreatmentCases.AllCases )
                        {
                            foreach( ElectronicTxConsent mod in caseRecord.ElectronicConsents )
                            {
                                EConsentAttachment att = new EConsentAttachment( manager, mod );
                                if( manager.IsAttachmentCached( att.AttachmentKey ) == false )
                                {
                                    // Each new consent goes into the manager cache even when the
                                    // filter then rejects it, so a later call with a wider filter
                                    // will not return it.
                                    manager.AddAttachmentToCache( att );
                                    if( NoFilterPassNeeded )
                                        returnAttachments.Add(att);
                                    else if( IsValidFilteredAttachment( att ) )
                                        returnAttachments.Add(att);
                                }
                            }
                        }
                    }
                }
            }
            return returnAttachments;
        }
        private bool IsValidFilteredEntity( IDocumentAttachmentEntity entity)
        {
            if( entity.IsValid )
                return true;
            return false;
        }
        private bool NoFilterPassNeeded
        {
            get
            {
                // The default bounds (MinValue, MaxValue) and an empty category list mean every
                // attachment passes, so the per-document checks can be skipped.
                if( ToDate.Date < DateTime.MaxValue.Date || FromDate != DateTime.MinValue || _filteredCategories.Count != 0 )
                    return false;
                return true;
            }
        }
        private bool IsValidFilteredAttachment( DCDocumentAttachment attachment )
        {       
            // The comparisons use dates only, so both bounds are inclusive for the whole day.
            if( attachment.Document.ReferenceDate.Date <= ToDate.Date )
                if( attachment.Document.ReferenceDate.Date >= FromDate.Date )
                    if( _filteredCategories.Count == 0 || _filteredCategories.Contains( attachment.Document.Category.Key ) )
                                return true;          
            return false;
        }
        /// <summary>
        /// Only members carrying XML attributes are written; the filter mode, default entity and
        /// range cache are not part of the string.
        /// </summary>
        public string GetXMLVersion()
        {
            XLMGenerator generator = new XLMGenerator();
            return generator.ToXML( this );
        }
        /// <summary>
        /// The returned object has no default entity and the default mode, so callers must set both
        /// before calling FilteredEntities.
        /// </summary>
        public static DCFilterSettings FromXML( string xml )
        {
            XLMGenerator generator = new XLMGenerator();
            return (DCFilterSettings)generator.ToClass( typeof( DCFilterSettings ), xml );
        }
        /// <summary>
        /// Only a default entity that implements IPOAssist is refreshed; a null default entity or
        /// any other type is left as it is.
        /// </summary>
        internal void RefreshDefaultEntity()
        {
            if(_defaultEntity is IPOAssist )
                ((IPOAssist) _defaultEntity).Refresh();
        }
    }
}
