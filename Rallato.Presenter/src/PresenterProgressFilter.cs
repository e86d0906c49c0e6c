using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Progress.Items;
// using Rallato.POAssist.Progress.References; (a namespace no part declares; nothing here uses it)

namespace Rallato.Presenter
{
  /// <summary>
  /// This class handles the filtering of data for the progress notes charting control.
  /// </summary>
  public class PresenterProgressFilter : ProgressFilter
  {
    /// <summary>
    /// Null means no case is chosen, and the base filter rules apply unchanged.
    /// </summary>
    private TxCase m_caseRecord = null;

    /// <summary>
    /// Gets or sets the TxCase record that we're viewing by.
    /// </summary>
    /// <value>The selected <see cref="TxCase"/> record.</value>
    public TxCase ViewByCase
    {
      get
      {
        return m_caseRecord;
      }
      set
      {
        // The filter event fires only when a different case reference is set. Setting the same
        // case again does not refilter.
        if (m_caseRecord != value)
        {
          m_caseRecord = value;
          OnFilterModified(new POAssist.POAEventArgs(POAssist.EInfoChangedReason.FilterChanged));
        }
      }
    }

    #region Constructor/Destructor
    /// <summary>
    /// Initializes a new instance of the <see cref="PresenterProgressFilter"/> class.
    /// </summary>
    /// <param name="progressItems"></param>
    public PresenterProgressFilter(ProgressItems progressItems) : base(progressItems)
    {
      // Use the default filter
      SetToDefaultChartingState();
    }
    #endregion
    #region Validation procedures
    /// <summary>
    /// Determines if the specified procedure is visible to the charting control.
    /// </summary>
    /// <param name="item">Procedure to test</param>
    /// <returns>
    ///   <b>True</b> if procedure shown; <b>False</b> otherwise
    /// </returns>
    protected override bool IsValidProcedure(ProcedureContainer item)
    {
      if (m_caseRecord == null)
      {
        return base.IsValidProcedure(item);
      }
      else
      {
        // With a case chosen, only the base date range is applied. Procedures with a planned,
        // active, pending-approval or accepted status show only when tied to the chosen case. All
        // other statuses show whatever their case.
        return base.DateIsInRange(item.Date) &&
          ((item.ChartStatus != PORep.EChartStatus.PlannedCase &&
          item.ChartStatus != PORep.EChartStatus.ActiveCase &&
          item.ChartStatus != PORep.EChartStatus.PendingApproval &&
          item.ChartStatus != PORep.EChartStatus.Accepted) ||
          ProcedureTiedToSelectedCase (item));
      }
    }

    /// <summary>
    /// Determines if the specified procedure container is tied to the case record that we
    /// are filtering by.
    /// </summary>
    /// <param name="item">
    /// Procedure to test
    /// </param>
    /// <returns>
    ///   <b>true</b> if procedure is shown; <b>false</b> otherwise
    /// </returns>
    private bool ProcedureTiedToSelectedCase(ProcedureContainer item)
    {
      bool result = false;
      // A match on CaseId ties a procedure to the case. The default case also claims every
      // procedure whose TxCaseId is 0.
      if (item.TxCaseId == m_caseRecord.CaseId ||
        ((m_caseRecord.IsDefaultCase) && item.TxCaseId == 0))
      {
        result = true;
      }
      return result;
    }
    #endregion
  }
}
