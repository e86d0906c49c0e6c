/*
 * Wraps one ProviderRecord and exposes its fields as properties, adding display forms such as
 * bracketed ids, inactive markers and a US-style zip. The Select overloads, Clear and Refresh swap
 * the wrapped record; each drops the cached time clock setup and raises InfoChangedEvent so
 * listeners see the new state. The time clock setup is loaded on first request and filled with
 * defaults when no stored row loads. Static helpers build placeholder providers and load lists by
 * id range.
 */
using Rallato.Common;
using Rallato.Common.Controls.Core;
using Rallato.Common.Documents;
using Rallato.Common.Patient;
using Rallato.Common.Progress;
using Rallato.POAssist.Account;
using Rallato.POAssist.Insurance;
using Rallato.POAssist.Repository;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Practice;
using Rallato.PORep.TimeClock;
using Rallato.Shared.Nondb;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;

namespace Rallato.POAssist
{
    public class Provider : IPOAssist, IDocumentAttachmentEntity, IProviderControlData, ITransactionProvider, IPersistentWrapper<ProviderRecord>
    {
        /// <summary>
        /// Used as the id by GetFakeAllGuy, and LoadProvidersByRange treats it like null when both
        /// bounds carry it.
        /// </summary>
        public const string ALL_PLACE_HOLDER = "<ALL>";
        /// <summary>
        /// Backing record that every property reads; ProviderId writes straight into it, so a
        /// record shared through Select changes for every holder.
        /// </summary>
        ProviderRecord _providerRecord;
        /// <summary>
        /// Cached time clock setup, where null means not yet loaded; each method that replaces
        /// _providerRecord resets it so the next TimeClockSetup read loads the row for the new id.
        /// </summary>
        TimeClockSetupRecord _timeClockSetupRecord;

        #region Constructors

        public Provider()
        {
            _providerRecord = new ProviderRecord();
        }

        public Provider( string providerId )
        {
            // Trims, then keeps at most the first four characters, the length IsValid requires;
            // for example "  AB12X " becomes "AB12".
            string idString = providerId.Trim();
            if ( idString.Length > 4 )
                idString = idString.Substring( 0, 4 );
            _providerRecord = new ProviderRecord( idString );
        }

        public Provider( ProviderRecord spRecord )
        {
            _providerRecord = spRecord;
        }
        #endregion

        #region static stuff
        /// <summary>
        /// Returns a new instance on each read: an active, non-person provider with blank names,
        /// title and SSN, whose id is ALL_PLACE_HOLDER.
        /// </summary>
        internal static Provider GetFakeAllGuy
        {
            get
            {
                Provider p = new Provider();
                p._providerRecord.First = String.Empty;
                p._providerRecord.Last = String.Empty;
                p._providerRecord.NonPerson = true;
                p._providerRecord.Title = String.Empty;
                p._providerRecord.SSN = String.Empty;
                p._providerRecord.Inactive = false;
                p.ProviderId = ALL_PLACE_HOLDER;
                return p;
            }
        }

        /// <summary>
        /// Builds a fresh provider with the fixed id "____" and blank address, name and phone
        /// fields; the record's Type takes EResourceType, so EProviderType.None is cast across.
        /// </summary>
        public static Provider GetEmptyPlaceholderProvider()
        {
            Provider p = new Provider();
            p.ProviderId = "____";
            p._providerRecord.Street = String.Empty;
            p._providerRecord.Street2 = String.Empty;
            p._providerRecord.City = String.Empty;
            p._providerRecord.State = String.Empty;
            p._providerRecord.Zip = String.Empty;
            p._providerRecord.First = String.Empty;
            p._providerRecord.Initial = String.Empty;
            p._providerRecord.Last = String.Empty;
            p._providerRecord.Phone = String.Empty;
            p._providerRecord.Type = (EResourceType) EProviderType.None;
            return p;
        }

        #endregion

        #region properties
        public string ProviderId
        {
            get
            {
                return _providerRecord.ProviderId;
            }
            set
            {
                _providerRecord.ProviderId = value;
            }
        }

        /// <summary>
        /// Prefixes "&lt;I&gt;" when Inactive is set, so "AB12" becomes "&lt;I&gt;AB12"; the next
        /// property puts the marker after the id instead.
        /// </summary>
        public string ProviderIdWithInactiveFlagged
        {
            get
            {
                if ( Inactive == true )
                    return "<I>" + ProviderId;
                return ProviderId;
            }
        }

        public string ProviderIdWithInactiveFlaggedAfter
        {
            get
            {
                if ( Inactive == true )
                    return ProviderId + "<I>";
                return ProviderId;
            }
        }

        public EProviderType Type
        {
            get
            {
                return _providerRecord.ProviderType;
            }
        }

        /// <summary>
        /// Does nothing once a setup is cached. Otherwise it tries to load the row keyed by
        /// ProviderId through con, and if none loads it fills the object in memory: salaried,
        /// included in reports, zero hours, rates and auto-punch timeout. These defaults are not
        /// saved here.
        /// </summary>
        public void LoadOrDefaultTimeClockSetup(IConnection con)
        {
            if ( _timeClockSetupRecord == null )
            {
                _timeClockSetupRecord = new TimeClockSetupRecord();
                if ( !_timeClockSetupRecord.Load<TimeClockSetupRecord>( this.ProviderId, con ) )
                {
                    _timeClockSetupRecord.ProviderId = this.ProviderId;
                    _timeClockSetupRecord.WorkWeekHours = 0;
                    _timeClockSetupRecord.OvertimePayrate = 0;
                    _timeClockSetupRecord.IncludeInReports = true;
                    _timeClockSetupRecord.AutoPunchTimeout = new TimeSpan( );
                    _timeClockSetupRecord.IsSalaried = true;
                    _timeClockSetupRecord.Payrate = 0;
                }
            }
        }

        public TimeClockSetupRecord TimeClockSetup
        {
            get
            {
                // Asks the manager for a new connection on every read, though the connection is
                // used only while no setup is cached.
                LoadOrDefaultTimeClockSetup( Rallato.Persist.Core.Manager.GetNewConnection() );
                return _timeClockSetupRecord;
            }
        }

        public string FirstName
        {
            get
            {
                return _providerRecord.First;
            }
        }

        public string MiddleName
        {
            get
            {
                return _providerRecord.Initial;
            }
        }

        public string LastName
        {
            get
            {
                return _providerRecord.Last;
            }
        }

        public string Title
        {
            get
            {
                return _providerRecord.Title;
            }
        }

        public string Initial
        {
            get
            {
                return _providerRecord.Initial;
            }
        }

        public string Name_FML
        {
            get
            {
                return _providerRecord.Name_FML;
            }
        }

        public string Name_LFM
        {
            get
            {
                return _providerRecord.Name_LFM;
            }
        }

        public string Name_IdLFM
        {
            get
            {
                // Puts the id in brackets before the record's last-first-middle name, as in
                // "[AB12] " followed by that name.
                return String.Format( "[{0}] {1}", ProviderId, _providerRecord.Name_LFM );
            }
        }

        public string Name_FMLT
        {
            get
            {
                return _providerRecord.Name_FMLT;
            }
        }

        public string Name_IdLFMT
        {
            get
            {
                // Despite LFMT in its name, this uses the record's Name_FMLT form after the
                // bracketed id.
                return String.Format( "[{0}] {1}", ProviderId, _providerRecord.Name_FMLT );
            }
        }

        public string Name_IdLFMTStatus
        {
            get
            {
                // Starts from Name_IdLFMT and appends each marker that applies, so an inactive
                // referring provider ends with ", (Secondary), (Inactive)".
                String s = this.Name_IdLFMT;
                if ( _providerRecord.ProviderType == EProviderType.Referring )
                {
                    s += ", (Secondary)";
                }

                if ( _providerRecord.Inactive == true )
                {
                    s += ", (Inactive)";
                }

                return s;
            }
        }

        public string Name_AttachmentNode
        {
            get
            {
                return Name_IdLFMT;
            }
        }

        public string Name_TitleBar
        {
            get
            {
                return Name_IdLFMT;
            }
        }

        public string Phone
        {
            get
            {
                return _providerRecord.Phone;
            }
        }

        public string Extension
        {
            get
            {
                return _providerRecord.Ext;
            }
        }

        public string Street
        {
            get
            {
                return _providerRecord.Street;
            }
        }

        public string Street2
        {
            get
            {
                return _providerRecord.Street2;
            }
        }

        public string City
        {
            get
            {
                return _providerRecord.City;
            }
        }

        public string State
        {
            get
            {
                return _providerRecord.State;
            }
        }

        public string Zip
        {
            get
            {
                string zip = _providerRecord.Zip;

                // Only the US region is reformatted: a value longer than five characters gets a
                // dash after the fifth, so "123456789" shows as "12345-6789", while shorter values
                // and other regions pass through.
                if ( RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.US )
                {
                    if ( zip.Length > 5 )
                        zip = zip.Substring( 0, 5 ) + "-" + zip.Substring( 5 );
                }
                return zip;
            }
        }

        bool ITransactionProvider.IsInactive
        {
            get { return this.Inactive; }
        }

        public string StatusString
        {
            get
            {
                return _providerRecord.StatusString;
            }
        }

        public string SSN
        {
            get
            {
                return _providerRecord.SSN;
            }
        }

        public short FeeScheduleId
        {
            get
            {
                // The returned id is one above the stored value: a stored 0 gives 1, and a stored
                // 4 gives 5.
                return (short) ( _providerRecord.FeeSchedule + 1 );
            }
        }

        public string AdaId
        {
            get
            {
                return _providerRecord.AdaId;
            }
        }

        public string DrugId
        {
            get
            {
                return _providerRecord.DrugId;
            }
        }

        public string NPI
        {
            get
            {
                return _providerRecord.NationalInsurancePlanId;
            }
        }

        public string StateId
        {
            get
            {
                return _providerRecord.StateId;
            }
        }

        public bool Inactive
        {
            get
            {
                return _providerRecord.Inactive;
            }
        }

        public bool IsExternalStaff
        {
            get
            {
                return _providerRecord.ProviderType == EProviderType.ExternalStaff;
            }
        }

        public bool IsNonPerson
        {
            get
            {
                return _providerRecord.NonPerson;
            }
        }

        public string OtherId
        {
            get
            {
                return _providerRecord.OtherId;
            }
        }

        public string RxPrescriberNum
        {
            get
            {
                return _providerRecord.RxPrescriberNum;
            }
        }

        public byte ClaimSign
        {
            get
            {
                return _providerRecord.ClaimSignature;
            }
        }

        #endregion

        #region IPOAssist Members

        public event InfoChanged InfoChangedEvent;

        /// <summary>
        /// Each Select overload swaps the backing record, clears the time clock cache and raises
        /// NewObjectSelected; this one keeps the given record object itself.
        /// </summary>
        public void Select( ProviderRecord sp )
        {
            _providerRecord = sp;
            _timeClockSetupRecord = null;
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
        }

        public void Select( string providerId )
        {
            // Builds the record from the id as given, without the trim and four-character cut the
            // string constructor applies.
            _providerRecord = new ProviderRecord( providerId );
            _timeClockSetupRecord = null;
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
        }

        public void Select( Provider p )
        {
            // A null argument is ignored, with no state change and no event. Otherwise both
            // providers then share one record object.
            if ( p != null )
            {
                _providerRecord = p._providerRecord;
                _timeClockSetupRecord = null;
                OnInfoChanged( new POAEventArgs( EInfoChangedReason.NewObjectSelected ) );
            }
        }

        /// <summary>
        /// Calls every InfoChangedEvent subscriber synchronously; with none attached it does
        /// nothing.
        /// </summary>
        public void OnInfoChanged( POAEventArgs e )
        {
            if ( InfoChangedEvent != null )
                InfoChangedEvent( this, e );
        }

        /// <summary>
        /// Replaces the record with an empty one, drops the time clock cache and raises
        /// ObjectCleared.
        /// </summary>
        public void Clear( bool FireClearEvent )
        {
            _providerRecord = new ProviderRecord();
            _timeClockSetupRecord = null;
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectCleared ) );
        }

        public void Refresh()
        {
            Refresh( (Connection) null );
        }

        public void Refresh( Connection con )
        {
            // Loads into a separate record so that a failed load leaves the current data in place,
            // and only a successful load replaces it. The time clock cache is dropped and
            // ObjectRefreshed is raised either way.
            ProviderRecord pr = new ProviderRecord();
            _timeClockSetupRecord = null;            
            if ( pr.Load<ProviderRecord>( _providerRecord.ProviderId, con ) )
            {
                _providerRecord = pr;
            }
            else
            {
                Console.WriteLine( "Unable to reload provider record, original data cache kept" );
            }
            OnInfoChanged( new POAEventArgs( EInfoChangedReason.ObjectRefreshed ) );
        }
        #endregion

        #region IPOAssistInfoChanging Members

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        /// <summary>
        /// Handlers all receive the same args object, so whatever they set on it is visible to the
        /// caller after this returns.
        /// </summary>
        public void OnInfoChanging( POAssistCancelEventArgs e )
        {
            if ( InfoChangingEvent != null )
                InfoChangingEvent( this, e );
        }

        #endregion

        #region IDocumentAttachmentCore
        public DocumentAttachmentKey AttachmentKey
        {
            get
            {
                // An invalid provider gets foreign key 0, and a valid one gets the integer the
                // helper derives from its four-character id; the type is always Provider.
                DocumentAttachmentKey k = new DocumentAttachmentKey();
                if ( IsValid == true )
                    k.ForiegnKey = ProviderEnumsExtensionHelper.ConvertProviderIdToInt( ProviderId );
                else
                    k.ForiegnKey = 0;
                k.Type = EAttachmentEntityType.Provider;
                return k;
            }
        }
        #endregion

        #region IProviderControlData Members

        public bool IsValid
        {
            get
            {
                // Valid only when a record exists and its id is exactly four characters; a null
                // record, a null id or any other length is invalid.
                if ( _providerRecord == null || _providerRecord.ProviderId == null || _providerRecord.ProviderId.Length != 4 )
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        public static List<Provider> LoadProvidersByRange( string rangeStart, string rangeEnd )
        {
            List<Provider> providers = new List<Provider>();
            // All providers load when both bounds are null or both equal ALL_PLACE_HOLDER; any
            // other pair, including one placeholder with a different bound, goes to the id range
            // query.
            if ( ( rangeStart == ALL_PLACE_HOLDER || rangeStart == null ) && rangeEnd == rangeStart )
            {
                // we want all the providers 
                foreach ( ProviderRecord pr in EntityCollection<ProviderRecord>.LoadAll() )
                {
                    providers.Add( new Provider( pr ) );
                }
            }
            else
            {
                foreach ( ProviderRecord pr in ProviderRecord.LoadByProviderIDRange( rangeStart, rangeEnd ) )
                {
                    providers.Add( new Provider( pr ) );
                }
            }
            return providers;
        }

        /// <summary>
        /// Hands out the live backing record, so changes made to it show through this wrapper.
        /// </summary>
        ProviderRecord IPersistentWrapper<ProviderRecord>.GetPersistent()
        {
            return this._providerRecord;
        }

        #region IProviderControlData Members


        public string Email_Address
        {
            get
            {
                // Always empty; no e-mail field is read from the record.
                return string.Empty;
            }
        }

        #endregion
    }
}
