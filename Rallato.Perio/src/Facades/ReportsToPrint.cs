using System.Collections;
using Rallato.Common.Perio.Printing;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// Supplies the fixed list of report names offered for printing, in display order.
    /// </summary>
    public class ReportsToPrint : IReportsToPrint
    {
        ArrayList m_ReportsToPrint;
        
        public ReportsToPrint()
        {
            // When more reports are added to ReportsToPrint, add them to this list too -- that should be ALL you need to change.
            m_ReportsToPrint = new ArrayList();
            m_ReportsToPrint.Add("Data Chart");
            m_ReportsToPrint.Add("Pocket Depths Only");
            m_ReportsToPrint.Add("Graphic Chart");
            m_ReportsToPrint.Add("Combined Graphic and Data Chart");
            m_ReportsToPrint.Add("Exam Information");
        }

        /// <summary>
        /// Returns the list itself, not a copy.
        /// </summary>
        public ArrayList GetListOfReportsToPrint()
        {
            return m_ReportsToPrint;
        }
    }
}
