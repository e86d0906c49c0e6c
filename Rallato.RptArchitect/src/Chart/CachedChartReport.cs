using System;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Designer wrapper for ChartReport
	/// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedChartReport : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedChartReport() : base()
		{}

		#region Cache Code

		/// <summary>
		/// Indicates if the report will allow caching.
		/// </summary>
		public virtual bool IsCacheable
        {
            get { return true; }
            set {}
        }

		/// <summary>
		/// Indicates if the cache used by the report will be shared with other users. 
		/// These users must also have ShareDBLogOnInfo set to true.
		/// Technically, this indicates whether connection information is stored in the
		/// cache or only data is stored
		/// </summary>
		public virtual bool ShareDBLogonInfo
        {
            // False keeps connection information out of the cache. Like the other setters here,
            // this one ignores what is assigned, so these settings can't be changed by callers.
            get { return false; }
            set {}
        }

		/// <summary>
		/// Indicates the timeout value for components stored in the cache
		/// </summary>
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set {}
        }

		/// <summary>
        /// indicates the method to be used by the cache factory to create the ReportDocument on cache miss condition
		/// </summary>
		/// <returns></returns>
		public virtual ReportDocument CreateReport()
        {
			// The cache factory calls this on a miss, so every call builds a new ChartReport.
			ChartReport reportDoc = new ChartReport();
			// Passes this component's Site on so the report shares its site and container.
			reportDoc.Site = this.Site;
            return reportDoc;
        }

        /// <summary>
        /// Returning null leaves the engine to use its default cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
			return key;
        }
		#endregion
	}
}
