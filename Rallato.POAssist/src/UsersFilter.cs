using Rallato.PORep;
using Rallato.Common.Progress;
using System.Collections.Generic;

namespace Rallato.POAssist
{
	public class UsersFilter
	{
        public delegate void UserFilterModifed(UsersFilter filter, POAEventArgs e);
        public event UserFilterModifed FilterModifiedEvent;

		/// <summary>
		/// Each UsersFilter keeps its own mask and result cache over the shared Users cache.
		/// </summary>
		private EUserFilter _eFilter = EUserFilter.DfltFilter;
        private bool _exludeProvidersWithoutPhone = false;
        private List<string> _exludeSpecificProviders = new List<string>();

		//Filtered Collection
		private List<Provider> _filteredData;

        public UsersFilter()
        {
            // Subscribes to the shared cache, so a Users refresh raises FilterModifiedEvent here.
            // Nothing unsubscribes, so the cache holds a reference to this filter.
            RallatoSysCache.Users.InfoChangedEvent += new InfoChanged(Users_InfoChangedEvent);
        }

		public UsersFilter(EUserFilter userFilter)
		{
			_eFilter = userFilter;
			RallatoSysCache.Users.InfoChangedEvent += new InfoChanged(Users_InfoChangedEvent);
		}

		public EUserFilter Filter
		{
			get {return _eFilter;}
			set
			{
				if (_eFilter != value)
				{
					// The cached result is dropped only when the mask actually changes, so setting
					// the same value fires no event.
					_filteredData = null;
					_eFilter = value;
                    OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
				}
			}
		}

        public bool PrimaryProviders
        {
            get { return MaskIsSet(EUserFilter.PrimOnly); }
            set { SetMask(EUserFilter.PrimOnly, value); }
        }

        public bool SecondaryProviders
        {
            get { return MaskIsSet(EUserFilter.SecOnly); }
            set { SetMask(EUserFilter.SecOnly, value); }
        }

        public bool StaffMember
        {
            get { return MaskIsSet(EUserFilter.StaffOnly); }
            set { SetMask(EUserFilter.StaffOnly, value); }
        }

        /// <summary>
        /// Indicates whether to include inactived providers or not.
        /// If true, will include inactived users.
        /// If false, will strip out inactived users.
        /// </summary>
        public bool IncludeInactived
        {
            // The ExclInact bit, when set, makes LoadByFilter keep inactive providers, which is
            // why it backs "include inactive".
            get { return MaskIsSet(EUserFilter.ExclInact); }
            set { SetMask(EUserFilter.ExclInact, value); }
        }

        /// <summary>
        /// Indicates whether to include providers that do not have a valid length of phone number.
        /// If true, will strip out providers that do not have valid phone number.
        /// If false, will include all providers.
        /// </summary>
        public bool ExcludeUsersWithoutPhone
        {
            get { return this._exludeProvidersWithoutPhone; }
            set
            {
                if (value != this._exludeProvidersWithoutPhone)
                {
                    // Changing this drops _filteredData and raises the event, so
                    // FilteredData rebuilds the result on the next read.
                    this._exludeProvidersWithoutPhone = value;
                    _filteredData = null;
                    this.OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
                }
            }
        }

        public List<string> ExcludeSpecificProviders
        {
            get { return this._exludeSpecificProviders; }
            // The list is copied into the existing one, so the getter's reference stays valid; a
            // null value throws. The event fires even when the contents are unchanged.
            set { this._exludeSpecificProviders.Clear();
                  this._exludeSpecificProviders.AddRange(value);
                  this.OnFilterModified(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
            }
        }

		private bool MaskIsSet(EUserFilter test)
		{
			return (_eFilter & test) == test;
		}

		private void SetMask(EUserFilter emask, bool setOrUnset)
		{
			if (MaskIsSet(emask) != setOrUnset)
			{
				if (setOrUnset)
				{
					_eFilter |= emask;
				}
				else
				{
					_eFilter &= ~emask;
				}
				_filteredData = null;
                OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
			}
		}
        public List<Provider> FilteredData
        {
            get
            {
                if (_filteredData == null)
                {
                    // Built on first read after a mask change; the specific-provider exclusions
                    // are not passed in.
                    _filteredData = RallatoSysCache.Users.LoadByFilter(_eFilter, this._exludeProvidersWithoutPhone);
                }
                return _filteredData;
            }
        }

        private void Users_InfoChangedEvent(object changedObject, POAEventArgs e)            
        {
            // A cache refresh drops _filteredData and raises the event, so results are
            // rebuilt on the next read.
            _filteredData = null;
            OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        private void OnFilterModified(POAEventArgs e)
        {
            if (this.FilterModifiedEvent != null)
            {
                this.FilterModifiedEvent(this, e);
            }
        }
	}
}
