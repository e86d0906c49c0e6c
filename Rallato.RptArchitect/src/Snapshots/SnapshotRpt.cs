/*
 * Wraps a Crystal Reports definition loaded from the resource named SnapshotRpt.rpt, together with
 * a component that lets a report viewer cache it. SnapshotRpt exposes the report's sections by
 * position. CachedSnapshotRpt builds a new SnapshotRpt whenever one is requested and reports fixed
 * caching settings: cacheable, no shared database logon, and the default timeout from
 * CachedReportConstants.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Rallato.RptArchitect.Snapshots
{
    public class SnapshotRpt : ReportClass
    {
        public SnapshotRpt()
        {
        }

	    /// <summary>
	    /// The setter discards any value, so the report always names SnapshotRpt.rpt as its
	    /// resource.
	    /// </summary>
	    public override string ResourceName
        {
            get
            {
                return "SnapshotRpt.rpt";
            }
            set
            {            
            // Do nothing
            }
        }

        /// <summary>
        /// Each section property indexes ReportDefinition.Sections by position, and the names do
        /// not follow that order. Section6 returns index 2, while Section3, Section4 and Section5
        /// return indexes 3, 4 and 5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section6
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }


    }

    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedSnapshotRpt : Component, ICachedReport
    {
        public CachedSnapshotRpt()
        {
        }
        /// <summary>
        /// The setters on this and the next two properties ignore their value, so each getter keeps
        /// returning its fixed setting.
        /// </summary>
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }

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
            set
            {
            }
        }

        /// <summary>
        /// Each call creates a separate report and hands it this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            SnapshotRpt rpt= new SnapshotRpt();
                rpt.Site= Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request is never read, so every request gets the same null key.
            string key = null;

            // The default is to let CrystalReportViewer pick the cache key.
            return key;
        }
        
    }

}
