using System;

namespace Rallato.Perio.Common
{
    /// <summary>
    /// Thrown when a furcation grade is read or written on a site that takes none (see
    /// FurcationSites).
    /// </summary>
    public class FurcationOnIllegalSite : Exception
    {
        public FurcationOnIllegalSite(int toothPosition, SiteType site)
            : base("Tooth " + toothPosition + " has no furcation at site " + (int)site + ".")
        {
            ToothPosition = toothPosition;
            Site = site;
        }

        public int ToothPosition { get; private set; }
        public SiteType Site { get; private set; }
    }
}
