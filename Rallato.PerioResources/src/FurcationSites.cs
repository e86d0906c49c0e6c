using Rallato.Perio.Common;

namespace Rallato.PerioResources
{
    /// <summary>
    /// Which sites of which teeth take a furcation grade, by the site's place seen from the
    /// dentist: upper molars (1-3, 14-16) at the facial center and the two lingual corners, upper
    /// first premolars (5, 12) at the four corners, lower molars (17-19, 30-32) at the facial and
    /// lingual centers. This is the layout of the four furcation bytes of the stored exam.
    /// </summary>
    public static class FurcationSites
    {
        public static bool isFurcationSite(int toothPosition, SiteLocationDentistPOV site)
        {
            switch (toothPosition)
            {
                case 1:
                case 2:
                case 3:
                case 14:
                case 15:
                case 16:
                    return site == SiteLocationDentistPOV.FacialCenter
                        || site == SiteLocationDentistPOV.LingualLeft
                        || site == SiteLocationDentistPOV.LingualRight;
                case 5:
                case 12:
                    return site == SiteLocationDentistPOV.FacialLeft
                        || site == SiteLocationDentistPOV.FacialRight
                        || site == SiteLocationDentistPOV.LingualLeft
                        || site == SiteLocationDentistPOV.LingualRight;
                case 17:
                case 18:
                case 19:
                case 30:
                case 31:
                case 32:
                    return site == SiteLocationDentistPOV.FacialCenter
                        || site == SiteLocationDentistPOV.LingualCenter;
                default:
                    return false;
            }
        }
    }
}
