using Rallato.PORep;
using Rallato.Common.Progress;
using Rallato.Persist;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;
using Rallato.PORep.Practice;

namespace Rallato.POAssist
{
	/// <summary>
	/// A very basic implementation of the Providers collection.
	/// </summary>
	public sealed class Users : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
	{
		/// <summary>
		/// This ID stands for "all providers": FindById returns the fake "all" provider for it, and
		/// the name-range filter treats it as unbounded.
		/// </summary>
		public const string ALL_PLACE_HOLDER = "<ALL>";
		/// <summary>
		/// These fields are static, so every Users instance shares them, and the constructor
		/// repopulates them.
		/// </summary>
		private static List<Provider> _providers;
		private static Provider _fakeAllGuy;

        /// <summary>
        /// to premature optimization in  FindByID
        /// cache user ids that are not valid
        /// not normal for this cache, but it does indicate a bug
        /// but there are boundary cases where this can happen and we need to move on
        /// </summary>
	    private static List<string> _invalidIds;

		internal Users()
		{
			// Populate must run before any lookup, because FindById and LoadByFilter iterate
			// _providers without a null check.
			Populate();
			_fakeAllGuy = Provider.GetFakeAllGuy;
            _invalidIds = new List<string>();


		}

		public Provider FakeAllGuy { get { return _fakeAllGuy; } }

		/// <summary>
		/// This property is used throughout the application
		/// to facilitate the loading of provider controls. This
		/// feature loads all active providers defined in the System.
		/// </summary>
		public List<Provider> AllActive
		{
			get
			{
				return this.LoadByFilter(EUserFilter.AllActv);
			}
		}

		/// <summary>
		/// Any time the entire collection of users
		/// is requested you will receive all users in the
		/// users cached collection.
		/// </summary>
		public List<Provider> All
		{
			get
			{
				// Returns the live cached list, so changes made by a caller affect every user of
				// the cache.
				return _providers;
			}
		}

		/// <summary>
		/// This property is used through out the application
		/// to facilitate the loading of comboboxes etc.
		/// Active primary providers are loaded.
		/// </summary>
		public List<Provider> Primary
		{
			get
			{
				return this.LoadByFilter(EUserFilter.PrimOnly);
			}
		}

		/// <summary>
		/// This property is used through out the application
		/// to facilitate the loading of comboboxes. THis
		/// property includes active secondary providers.
		/// </summary>
		public List<Provider> Secondary
		{
			get
			{
				return this.LoadByFilter(EUserFilter.SecOnly);
			}
		}

		/// <summary>
		/// This property is used throuhg out the application
		/// to facilitate the loading of cbx and other providers
		/// it includes active staff.
		/// </summary>
		public List<Provider> Staff
		{
			get
			{
				return this.LoadByFilter(EUserFilter.StaffOnly);
			}
		}

		/// <summary>
		/// This property is used throughout the applicaiton
		/// to facilitate loading of comboboxes and doclets.
		/// This property includes active and inactive, and is displayed
		/// in primary reports.
		/// </summary>
		public List<Provider> AllPrimary
		{
			get
			{
                return this.LoadByFilter(EUserFilter.PrimOnly | EUserFilter.IncludeAll);
			}
		}

		/// <summary>
		/// This property is used throughout the application
		/// to facilitate loading of comboboxes and doclets.
		/// This property includes all active and inactive
		/// providers in the system.  This is commonly displayed
		/// in primary secondary providers.
		/// </summary>
		public List<Provider> AllSecondary
		{
			get
			{
                return this.LoadByFilter(EUserFilter.SecOnly | EUserFilter.IncludeAll);
			}
		}

		/// <summary>
		/// This property is used throuhg out the application
		/// to facilitate loading of cbx and docklets. 
		/// This includes all active and inactive staff members.
		/// </summary>
		public List<Provider> AllStaff
		{
			get
			{
                return this.LoadByFilter(EUserFilter.StaffOnly | EUserFilter.IncludeAll);
			}
		}

		/// <summary>
		/// Gets the active external staff from the provider collection.
		/// </summary>
		public List<Provider> ExternalStaff
		{
			get
			{
				return this.LoadByFilter(EUserFilter.ExtStaffOnly);
			}
		}


		public Provider FindById(int searchId)
		{
			return this.FindById(searchId.ConvertToProviderId());
		}

		public Provider FindById(string searchId)
		{
			Provider user = null;

			// The "<ALL>" ID short-circuits before any lookup and never reaches the database.
			if (searchId == ALL_PLACE_HOLDER)
				return _fakeAllGuy;

			foreach (Provider p in _providers)
			{
				if (p.ProviderId == searchId)
				{
					user = p;
					break;
				}
			}

		    // An ID missing from the cache is loaded once. A valid one joins the cache, and an
		    // invalid one is remembered so it is never loaded again. A null ID skips the load and
		    // returns null.
		    if (user == null && searchId != null && !_invalidIds.Contains(searchId))
			{
				Provider provider = new Provider(searchId);
				if (provider.IsValid)
				{
					_providers.Add(provider);
					user = provider;
				}
                else
                {
                    _invalidIds.Add(searchId);
                }
			}

			return user;
		}

		public List<Provider> LoadByFilter(EUserFilter eFilterArgs)
		{
            return this.LoadByFilter(eFilterArgs, false);
		}

        public List<Provider> LoadByFilter(EUserFilter eFilterArgs, bool includeOnly10PhoneUsers)
        {
            // The phone filter applies when the bool parameter or the mask's IncludeExternalStaff
            // bit (the same bit as RequirePhone) asks for it.
            bool includeExternalStaff = (eFilterArgs & EUserFilter.IncludeExternalStaff) == EUserFilter.IncludeExternalStaff;
            return this.LoadByFilter(eFilterArgs, includeOnly10PhoneUsers || includeExternalStaff, null);
        }

        public List<Provider> LoadByFilter(EUserFilter eFilterArgs, bool includeOnly10PhoneUsers, List<string> exculdedProviderIds)
		{
			List<Provider> providers = new List<Provider>();

            // The fake "all" provider comes first in the list, ahead of every real provider.
            if (MaskIsSet(eFilterArgs, EUserFilter.FakeAllGuy))
				providers.Add(_fakeAllGuy);

			foreach(Provider p in _providers)
			{
                if (includeOnly10PhoneUsers)
                {
                    // A provider is dropped when its phone has fewer than 10 characters; Phone is
                    // assumed non-null here.
                    if (p.Phone.Length < 10) //If the phone is not of minimun 10, then ignore provider
                    {
                        continue;
                    }
                }

				// The checks are exclusive and run in order. An inactive provider is kept only
				// when ExclInact is set. After that, each provider type is kept only when its own
				// mask bit is set, and finally any explicitly excluded ID is dropped.
				if ((p.Inactive == true) &&
                    (MaskIsNotSet(eFilterArgs, EUserFilter.ExclInact)))
				{
					//ignore
				}
				else if((p.Type == EProviderType.Primary) &&
                    (MaskIsNotSet(eFilterArgs, EUserFilter.PrimOnly)))
				{
					// Ignore
				}
				else if((p.Type == EProviderType.Secondary) &&
                    (MaskIsNotSet(eFilterArgs, EUserFilter.SecOnly)))
				{
					// Ignore
				}
				else if((p.Type == EProviderType.Staff) &&
                    (MaskIsNotSet(eFilterArgs, EUserFilter.StaffOnly)))
				{
					// Ignore
				}
				else if((p.Type == EProviderType.ExternalStaff)
                    && MaskIsNotSet(eFilterArgs, EUserFilter.ExtStaffOnly))
				{
					//Ignore
				}
                else if(exculdedProviderIds != null && exculdedProviderIds.Count > 0 && exculdedProviderIds.Contains(p.ProviderId))
                {
                    //Ignore
                }
				else
				{
					providers.Add(p);
				}
			}
			return providers;
		}

		private bool MaskIsSet(EUserFilter mask, EUserFilter test)
        {
            return (mask & test) == test;
        }

        private bool MaskIsNotSet(EUserFilter mask, EUserFilter test)
        {
            return !MaskIsSet(mask, test);
        }


		/// <summary>
		/// This method is used to populate the start up cache with
		/// providers.
		/// </summary>
		private void Populate()
		{
            this.Populate(null);
		}

        private void Populate(Connection con)
        {
            EntityCollection<ProviderRecord> providers = EntityCollection<ProviderRecord>.LoadAll(con);

            // The list is replaced with a new one rather than cleared, so a list returned earlier
            // by All keeps its old contents.
            _providers = new List<Provider>();

            foreach (ProviderRecord p in providers)
            {
                Provider pobj = new Provider(p);
                _providers.Add(pobj);
            }
        }

        public List<Provider> GetUsersByNameRange(string rangeStart, string rangeEnd)
        {
            List<Provider> providers = new List<Provider>();
            // When both bounds are "<ALL>", or both are null, every cached provider is returned
            // with no comparison.
            if ((rangeStart == ALL_PLACE_HOLDER || rangeStart == null) && (rangeEnd == rangeStart))
            {
                foreach (Provider p in _providers)
                {
                    providers.Add(p);
                }
            }
            else
            {
                foreach (Provider p in _providers)
                {
                    // The bounds default to empty (no lower limit) and "zzzz" (upper limit). They
                    // are recomputed for each provider even though they don't depend on it.
                    string rangeStringStart = string.Empty;
                    string rangeStringEnd = "zzzz";

                    if (rangeStart != null)
                    {
                        if (rangeStart.LastIndexOf('%') != -1)
                        {
                            // A bound is cut at its last '%'; without one it is cut to 4
                            // characters. For example, "SMITHSON" gives "SMIT" and "AB%" gives
                            // "AB".
                            rangeStringStart = rangeStart.Remove(rangeStart.LastIndexOf('%'));
                        }
                        else if (rangeStart.Length > 4)
                        {
                            rangeStringStart = rangeStart.Substring(0, 4);
                        }
                        else
                        {
                            rangeStringStart = rangeStart;
                        }
                    }

                    if (rangeEnd != null)
                    {
                        if (rangeEnd.LastIndexOf('%') != -1)
                        {
                            rangeStringEnd = rangeEnd.Remove(rangeEnd.LastIndexOf('%'));
                        }
                        else if (rangeEnd.Length > 4 && rangeEnd != ALL_PLACE_HOLDER)
                        {
                            rangeStringEnd = rangeEnd.Substring(0, 4);
                        }
                        else if (rangeEnd != ALL_PLACE_HOLDER && rangeEnd.Length != 0)
                        {
                            rangeStringEnd = rangeEnd;
                        }
                    }
                    // Both bounds are inclusive and use culture-sensitive string comparison of the
                    // provider ID.
                    if (p.ProviderId.CompareTo(rangeStringStart) >= 0 && p.ProviderId.CompareTo(rangeStringEnd) <= 0)
                        providers.Add(p);
                }
            }
            return providers;
        }

		#region IPOAssistInfoChanged Implementation
		public event InfoChanged InfoChangedEvent;
		public void OnInfoChanged(POAEventArgs e)
		{
			if(InfoChangedEvent!= null)
				InfoChangedEvent(null, e);
		}
		#endregion

		#region IPOAssist Implementation
		public void Refresh()
		{
		    Refresh(null);
		}

        public void Refresh(Connection con)
        {
            Populate(con);
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
		#endregion

		#region IPOAssistInfoChanging Implementation
		public event CancelablePOAssistEventHandler InfoChangingEvent;
		public void OnInfoChanging(POAssistCancelEventArgs e)
		{
			// Cancel is cleared before handlers run, so the change goes ahead unless a handler
			// sets it again.
			e.Cancel=false;
			if(InfoChangingEvent != null)
				InfoChangingEvent(this, e);
		}

        /// <summary>
        /// Not supported.  Users Cache cannot be cleared.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            // The shared provider cache cannot be emptied; only Refresh reloads it.
            throw new NotSupportedException("Users Cache cannot be cleared");
        }
		#endregion
	}
}
