using Rallato.PORep;

namespace Rallato.POAssist.Progress.TxCases
{
    public partial class TxCase
    {
        /// <summary>
        /// The chart status the case's procedures take when the case moves to the new status: a
        /// rejected case's procedures become rejected treatment, and a case leaving Rejected puts
        /// them back to planned treatment. False when the procedures keep their status.
        /// </summary>
        private static bool GetChartStatusFromTargetCaseStatus(ECaseStatus newStatus, ECaseStatus oldStatus, out EChartStatus chartStatus)
        {
            chartStatus = EChartStatus.Undefined;
            if (newStatus == oldStatus)
                return false;
            if (newStatus == ECaseStatus.Rejected)
            {
                chartStatus = EChartStatus.TxRejected;
                return true;
            }
            if (oldStatus == ECaseStatus.Rejected)
            {
                chartStatus = EChartStatus.TxPlan;
                return true;
            }
            return false;
        }
    }
}
