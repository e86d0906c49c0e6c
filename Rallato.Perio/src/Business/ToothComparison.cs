/*
 * Pairs an old and a new reading of one tooth. The constructor builds six site comparisons, one
 * for each location value cast from 0 to 5, and the indexer reads or replaces them by location.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
	public class ToothComparison
	{
		private SiteComparison[] _siteComparisons;
		private IPerioTooth _old;
		private IPerioTooth _new;

		public ToothComparison (IPerioTooth oldTooth, IPerioTooth newTooth)
		{
			_siteComparisons = new SiteComparison [6];
			_old = oldTooth;
			_new = newTooth;

			for (int i = 0; i < 6; i ++)
			{
				_siteComparisons[i] = new SiteComparison(oldTooth.GetSite((SiteLocationDentistPOV) i), newTooth.GetSite((SiteLocationDentistPOV) i));
			}
		}

		public int MobilityChange
		{
			get 
			{
				// Old minus new, so a mobility that falls from 2 to 1 gives 1.
				return _old.Mobility - _new.Mobility;
			}
		}
		public SiteComparison this[SiteLocationDentistPOV location]
		{
			get
			{
				return _siteComparisons[(int) location];
			}
			set
			{
				_siteComparisons[(int) location] = value;
			}
		}
	}
}
