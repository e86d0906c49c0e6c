/*
 * Holds process-wide, lazily created caches of practice data, users, procedure codes, code
 * categories and clinical note templates. Most are built on first access of their static property.
 * Procedure codes are instead loaded on a background thread, guarded by a three-state flag and a
 * lock so that only one load starts. Callers either poll until it finishes or register a callback
 * that fires when it does. Refresh reloads whichever caches already exist and then raises
 * InfoChangedEvent so listeners can update.
 */
using System.Threading;
using Rallato.Persist.Common;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.POACollection;
using Rallato.POAssist.RecurringTasks;

namespace Rallato.POAssist
{
    public sealed class RallatoSysCache
    {
        // SYSTEM WIDE CACHED VARIABLES
        private static Practice _practice;
        private static ProcedureCodes _procedureCodes;
        private static CodeCategories _CodeCategories;
        private static ClinicalNoteTemplates _cnTemplates;
        private static RTaskBroker _rTaskBroker;
        private static Users _users;

        /// <summary>
        /// Private constructor; all shared state is static.
        /// </summary>
        private RallatoSysCache()
        {
        }
        #region Static Properties

        public static Practice Practice
        {
            get
            {
                if (_practice == null)
                    _practice = new Practice();
                return _practice;
            }
        }
        public static Users Users
        {
            get
            {
                if (_users == null)
                    _users = new Users();
                return _users;
            }
        }

        public RTaskBroker RecurringTaskBroker
        {
            get
            {
                if (_rTaskBroker == null)
                    _rTaskBroker = new RTaskBroker();
                return _rTaskBroker;
            }
        }

        /// <summary>
        /// Moves from unloaded to loading when AysncLoadProcedures starts the thread, and from
        /// loading to loaded in LoadProcedures; nothing here moves it back.
        /// </summary>
        private enum ELoadState { unloaded, loading, loaded };

        private static ELoadState ProcedureLoadState
        {
            get;set;
        } 

        public delegate void DataLoaded();
        private static event DataLoaded ProcedureDataLoadedEvent;

        /// <summary>
        /// Under the lock: if already loaded, the callback runs at once on the caller's thread. If
        /// loading, it is queued on ProcedureDataLoadedEvent. If unloaded, the state becomes
        /// loading and a thread is started, so concurrent calls start at most one loader. A null
        /// callback is accepted and simply not registered.
        /// </summary>
        public static void AysncLoadProcedures(DataLoaded letMeKnow)
        {
            lock (_procLoadLock)
            {
                if( ProcedureLoadState == ELoadState.loaded )
                {
                    if(letMeKnow != null) letMeKnow();
                }
                else if (ProcedureLoadState == ELoadState.loading)
                {
                    if(letMeKnow != null) ProcedureDataLoadedEvent += letMeKnow;
                }
                else if ( ProcedureLoadState == ELoadState.unloaded )
                {
                    ProcedureLoadState = ELoadState.loading;
                    _procLoader = new Thread(LoadProcedures);
                    if(letMeKnow != null) ProcedureDataLoadedEvent += letMeKnow;
                    _procLoader.Start();
                }
            }
        }
        private static Thread _procLoader;
        private static readonly object _procLoadLock = new object();

        /// <summary>
        /// Runs on the loader thread. The codes are built outside the lock, but the state change
        /// and the handler snapshot happen together under it, so no caller can register after the
        /// snapshot and miss the notification; handlers then run outside the lock.
        /// </summary>
        private static void LoadProcedures()
        {
            if (_procedureCodes == null)
            {
                _procedureCodes = new ProcedureCodes();
            }
            DataLoaded handlers;
            lock (_procLoadLock)
            {
                ProcedureLoadState = ELoadState.loaded;
                handlers = ProcedureDataLoadedEvent;
            }
            if(handlers != null) handlers();
        }

        public static ProcedureCodes ProcedureCodes
        {
            get
            {
                // Blocks the calling thread, checking every 100 ms, until the background load
                // reports loaded.
                if ( ProcedureLoadState != ELoadState.loaded )
                {
                    AysncLoadProcedures( null );
                    while ( ProcedureLoadState != ELoadState.loaded )
                    {
                        Thread.Sleep( 100 );
                    }
                    _procedureCodes = new ProcedureCodes();
                }
                return _procedureCodes;
            }
        }

        public static CodeCategories CodeCategories
        {
            get
            {
                if (_CodeCategories == null)
                    _CodeCategories = new CodeCategories();
                return _CodeCategories;
            }
        }

        public static ClinicalNoteTemplates ClinicalNoteTemplates
        {
            get
            {
                if (_cnTemplates == null)
                    _cnTemplates = new ClinicalNoteTemplates();
                return _cnTemplates;
            }
        }

        #endregion

        #region SystemCacheEvents

        public static void OnInfoChanged(POAEventArgs e)
        {
            // Raised with a null sender because the cache is static.
            if (InfoChangedEvent != null)
                InfoChangedEvent(null, e);
        }

        public static event InfoChanged InfoChangedEvent;
        #endregion

        /// <summary>
        /// Refreshes only caches that were already created, so nothing is loaded just to be
        /// refreshed; listeners are then told with ObjectRefreshed.
        /// </summary>
        public static void Refresh()
        {
            if (_practice != null) _practice.Refresh();
            if (_procedureCodes != null) _procedureCodes.Refresh();
            if (_CodeCategories != null) _CodeCategories.Refresh();
            if (_cnTemplates != null) _cnTemplates.Refresh();
            if (_users != null) _users.Refresh();

            // let hem know they need to reload their displays:
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

    }
}
