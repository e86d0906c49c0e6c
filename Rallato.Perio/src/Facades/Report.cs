#region Using directives

using System;
using System.Collections;
using Rallato.Perio.Common;
using System.Drawing;

#endregion Using directives

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// Holds one chart entry: its title, its bitmap and its view flavor. The title is what
    /// ContainsDetail matches on.
    /// </summary>
    public class ReportDetails : IReportDetails
    {
        public ReportDetails(
            string title, Bitmap graphic,
            EPerioViewFlavor viewFlavor)
        {
            Title = title;
            Graphic = graphic;
            ViewFlavor = viewFlavor;
        }

        public string Title { get; }

        public Bitmap Graphic { get; }

        public EPerioViewFlavor ViewFlavor { get; }
    }

    /// <summary>
    /// A list of chart entries of one report type. The type recorded is the one passed to the
    /// latest AddReport call.
    /// </summary>
    public class Report : IReport
    {
        private ArrayList m_reportDetailsArray;
        private IVisualDisplayOptions m_DisplayOptions;
        private PerioReportType m_PerioReportType;

        public Report(
            string title, Bitmap bmp, PerioReportType type,
            EPerioViewFlavor m_ViewFlavor)
        {
            // AddReport creates the detail list on first use, so a Report always holds at least
            // one detail once constructed.
            AddReport(title, bmp, type, m_ViewFlavor);

            // We need to get the display options here because we want the
            // reports to know what the user selected for whether or not to
            // show that portion of the chart. We also want reports to not
            // need to store a pointer to the intensely general perioExamData
            // class.
            m_DisplayOptions = new VisualDisplayOptions(true);
        }

        public int Count
        {
            get
            {
                return m_reportDetailsArray.Count;
            }
        }

        public PerioReportType ReportType
        {
            get
            {
                return m_PerioReportType;
            }
        }

        public void AddReport(
            string title,
            Bitmap bmp,
            PerioReportType type,
            EPerioViewFlavor viewFlavor)
        {
            // Each call overwrites the type, so mixing types in one Report leaves it with the last
            // one passed.
            m_PerioReportType = type;

            if (m_reportDetailsArray == null)
            {
                m_reportDetailsArray = new ArrayList();
            } // if

            ReportDetails details = new ReportDetails(title, bmp, viewFlavor);
            m_reportDetailsArray.Add(details);
        }

        public bool ContainsDetail(string name)
        {
            bool brv = false;
            foreach (object o in m_reportDetailsArray)
            {
                // An ordinal, case-sensitive comparison with the exact title string.
                if (((ReportDetails)o).Title == name)
                {
                    brv = true;
                    break;
                } // if
            } // foreach
            return brv;
        } // ContainsDetail()

        public IReportDetails GetReportDetails(int idx)
        {
            // Data reports always return null here, whatever the index, so callers get no
            // per-detail bitmaps for data charts.
            if (m_PerioReportType == PerioReportType.Data)
            {
                return null; //somewhat of a hack...
            }
            // Only the upper bound is checked; a negative index reaches the ArrayList and throws.
            if (idx < m_reportDetailsArray.Count)
            {
                return ((IReportDetails)m_reportDetailsArray[idx]);
            }
            else
            {
                return null;
            } // else
        } // GetReportDetails()

        public IVisualDisplayOptions DisplayOptions
        {
            get
            {
                return m_DisplayOptions;
            }
        }

    } //class Report
} //namespace Rallato.Perio.Facades
