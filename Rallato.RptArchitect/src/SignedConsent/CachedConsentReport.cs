/*
 * Acts as a cacheable report source that builds a new ConsentReport on each CreateReport call and
 * reports fixed cache settings: cacheable, no shared database logon info, and the default timeout.
 */
namespace Rallato.RptArchitect.SignedConsent
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedConsentReport : Component, ICachedReport
    {
        public CachedConsentReport()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            ConsentReport consentReport = new ConsentReport();
            // The new report gets the same site as this component.
            consentReport.Site = this.Site;
            return consentReport;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null means no customized cache key is supplied.
            return null;
        }

        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards its value, so IsCacheable always reads true.
            set
            {
            }
        }

        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            // The setter discards its value, so the timeout stays at the default.
            set
            {
            }
        }
    }
}
