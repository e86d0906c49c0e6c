/*
 * Narrows the base progress filter to one selected treatment case. With no case selected,
 * procedures are judged by the base rules. With a case, dated procedures in planned-type states
 * must belong to that case, and ExistingCurrent procedures fall back to the base rules. Procedures
 * with other statuses pass without mask or tooth checks.
 */
using System;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.POAssist.Progress {
  public class PresenterProgressFilter : ProgressFilter {
    private TxCase _caseRecord;

    public TxCase ViewByCase {
      get {
        return _caseRecord;
      }

      set {
        // Reference comparison; an event is raised only when a different case object, or null, is
        // assigned.
        if (_caseRecord != value) {
          _caseRecord = value;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public PresenterProgressFilter(ProgressItems progressItems) : base(progressItems) {
      SetToDefaultChartingState();
    }

    protected override Boolean IsValidProcedure(ProcedureContainer item) {
      if (_caseRecord == null) {
        return base.IsValidProcedure(item);
      }

      if (DateIsInRange(item.Date)) {
        if (item.ChartStatus == Rallato.PORep.EChartStatus.Planned
          || item.ChartStatus == Rallato.PORep.EChartStatus.PreviouslyPlanned
          || item.ChartStatus == Rallato.PORep.EChartStatus.Cancelled
          || item.ChartStatus == Rallato.PORep.EChartStatus.NotAccepted) {

          return ProcedureTiedToSelectedCase(item);
        } else if (item.ChartStatus == Rallato.PORep.EChartStatus.ExistingCurrent) {
          return base.IsValidProcedure(item);
        }

        // For example, a Completed procedure in the date range is kept here even when
        // ViewCompletedWork is false.
        return true;
      }

      return false;
    }

    private Boolean ProcedureTiedToSelectedCase(ProcedureContainer item) {
      Boolean bReturnVal = false;

      // A default case also claims procedures with TxCaseId 0; for example, default case 5 accepts
      // items tied to 5 or to 0.
      if (item.TxCaseId == _caseRecord.CaseId || (_caseRecord.IsDefaultCase && item.TxCaseId == 0)) {
        bReturnVal = true;
      }

      return bReturnVal;
    }
  }
}
