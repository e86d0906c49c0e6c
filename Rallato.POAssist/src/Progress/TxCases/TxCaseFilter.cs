/*
 * Decides whether a treatment case passes a filter. The case's finance expiration date must lie in
 * an inclusive range, and its priority and status must each appear in their array. A null or empty
 * array places no limit on that field.
 */
using System;
using Rallato.PORep;

namespace Rallato.POAssist.Progress.TxCases
{
  public class TxCaseFilter
  {
    private ECasePriority[] _priorities;
    private ECaseStatus[] _statuses;
    /// <summary>
    /// These defaults are always overwritten by the constructor, so callers wanting an open range
    /// must pass MinValue and MaxValue themselves.
    /// </summary>
    private DateTime _beginRange = DateTime.MinValue;
    private DateTime _endRange = DateTime.MaxValue;

    public TxCaseFilter(ECasePriority[] priorities, ECaseStatus[] statuses, DateTime beginFeeExpirationRange, DateTime endFeeExpirateionRange)
    {
      _priorities = priorities;
      _statuses = statuses;
      _beginRange = beginFeeExpirationRange;
      _endRange = endFeeExpirateionRange;
    }

    public bool CaseInRange(TxCase txcase)
    {
      bool inRange = true;

      // Both bounds are inclusive and compare the full date and time.
      if (txcase.FinanceExpirationDate < _beginRange || txcase.FinanceExpirationDate > _endRange)
        inRange = false;

      // Checked only if the date test passed. For example, priorities {A, B} reject a case with
      // priority C.
      if (inRange && _priorities != null && _priorities.Length > 0)
      {
        bool found = false;
        foreach (ECasePriority priority in _priorities)
        {
          if (txcase.Priority == priority)
          {
            found = true;
            break;
          }
        }
        if (!found)
          inRange = false;
      }

      // Checked the same way as priorities, and only if both earlier tests passed.
      if (inRange && _statuses != null && _statuses.Length > 0)
      {
        bool found = false;

        foreach (ECaseStatus status in _statuses)
        {
          if (txcase.Status == status)
          {
            found = true;
            break;
          }
        }
        if (!found)
          inRange = false;
      }
      return inRange;
    }
  }
}
