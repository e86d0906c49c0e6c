/*
 * Limits report progress procedures to one selected treatment case. When ViewByCase is null, the
 * base filter decides. Otherwise a procedure must be in the date range and tied to the case.
 * Changing the case raises a data-modification event.
 */
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep;

namespace Rallato.RptArchitect
{
    public class ReportProgressFilter : ProgressFilter
    {
        private TxCase m_caseRecord;
        public TxCase ViewByCase
        {
            get { return m_caseRecord; }
            set
            {
                // Only a different case raises the event, so assigning the same case again sends
                // no notification.
                if (m_caseRecord != value)
                {
                    m_caseRecord = value;
                    OnFilterModified(new POAEventArgs(EInfoChangedReason.DataModification));
                }
            }
        }

        public ReportProgressFilter(ProgressItems progressItems)
            : base(progressItems)
        {
            SetToDefaultChartingState();
        }


        protected override bool IsValidProcedure(ProcedureContainer item)
        {
            if (m_caseRecord == null)
            {
                return base.IsValidProcedure(item);
            }
            return DateIsInRange(item.Date) && ProcedureTiedToSelectedCase(item);
        }
        
        private bool ProcedureTiedToSelectedCase(ProcedureContainer item)
        {
            bool IsRealCases = false;
            // A procedure passes if it carries the selected case id or has one of the four listed
            // chart statuses, whatever its case. A procedure with case id 0 also passes, but only
            // when the selected case is the default case.
            if (item.TxCaseId == m_caseRecord.CaseId ||
                item.Procedure.ChartStatus == EChartStatus.Cannonical ||
                item.Procedure.ChartStatus == EChartStatus.Empty ||
                item.Procedure.ChartStatus == EChartStatus.Normal ||
                item.Procedure.ChartStatus == EChartStatus.Taken||
                (m_caseRecord.IsDefaultCase && item.TxCaseId == 0))
            {
                IsRealCases = true;
            }
            return IsRealCases;
        }
    }
}
