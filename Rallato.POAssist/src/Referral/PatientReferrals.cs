/*
 * Caches the referrals of one type for one patient. The list stays null until Referrals, Add or
 * AddRange calls EnsureLoaded, which fetches it from ReferredEntityBase.AllPatientReferralsByType.
 * Add and AddRange append to the cached list and raise SpecificDataModified with NewItemsAdded,
 * passing the added items as ModifiedObjects. Clear drops the cache, and can let InfoChanging
 * listeners veto that first. Refresh and Select clear without asking and then announce either a
 * refresh or a new selection.
 */
namespace Rallato.POAssist.Referral
{
    using System.Collections.Generic;
    using Rallato.Common.Referral;
    using Rallato.Persist.Core;

    public class PatientReferrals : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        private List<ReferredEntityBase> _list;
        private EProviderReferralType _referralType;
        private Patient _patient;

        internal PatientReferrals(Patient patient, EProviderReferralType referralType)
        {
            this._patient      = patient;
            this._referralType = referralType;
        }

        public EProviderReferralType ReferralType
        {
            get { return this._referralType; }
        }

        /// <summary>
        /// Gets an array of all referrals for this patient of the supplied type.
        /// </summary>
        public ReferredEntityBase[] Referrals
        {
            get
            {
                this.EnsureLoaded();
                // ToArray copies the list, so callers changing the returned array do not alter the
                // cache.
                return this._list.ToArray();
            }
        }

        private void EnsureLoaded()
        {
            if (this._list == null)
            {
                this._list = ReferredEntityBase.AllPatientReferralsByType(this._patient, this._referralType);
            }
        }

        public void Add(ReferredEntityBase referral)
        {
            // Loading first keeps the fetched referrals; without it the new item would go into a
            // null list.
            this.EnsureLoaded();
            this._list.Add(referral);
            POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
            args.ModifiedObjects = new object[] { referral };
            this.OnInfoChanged(args);
        }

        public void AddRange(ReferredEntityBase[] referrals)
        {
            this.EnsureLoaded();
            this._list.AddRange(referrals);
            POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
            // The caller's array itself becomes ModifiedObjects.
            args.ModifiedObjects = referrals;
            this.OnInfoChanged(args);
        }

        public void Clear(bool FireClearEvent)
        {
            // Listeners are asked only when an event will fire and something is loaded; if any of
            // them sets Cancel, the list is kept and no event is raised.
            if (FireClearEvent && this._list != null)
            {
                POAssistCancelEventArgs args = new POAssistCancelEventArgs();
                this.OnInfoChanging(args);
                if (args.Cancel)
                {
                    return;
                }
            }
            this._list = null;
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
            // Clear(false) neither asks InfoChanging listeners nor raises ObjectCleared, so
            // listeners get the single ObjectRefreshed event.
            this.Clear(false);
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }

        internal void Select()
        {
            this.Clear(false);
            // Same silent clear as Refresh, but reported as NewObjectSelected; the list reloads on
            // the next access.
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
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
    }
}
