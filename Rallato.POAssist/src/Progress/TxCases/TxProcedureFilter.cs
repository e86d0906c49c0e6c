/*
 * Tests whether a procedure's creation date and entry date both fall in inclusive ranges.
 */
using System;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
  public class TxProcedureFilter
  {
    private DateTime _beginCreateRange = DateTime.MinValue;
    private DateTime _endCreateRange = DateTime.MaxValue;
    private DateTime _beginEntryRange = DateTime.MinValue;
    private DateTime _endEntryRange = DateTime.MaxValue;

    public TxProcedureFilter(DateTime beginRangeCreateDate, DateTime endRangeCreateDate, DateTime beginRangeEntryDate, DateTime endRangeEntryDate)
    {
      _beginCreateRange = beginRangeCreateDate;
      _endCreateRange = endRangeCreateDate;
      _beginEntryRange = beginRangeEntryDate;
      _endEntryRange = endRangeEntryDate;      
    }

    public bool ProcedureInRange(ProcedureContainer procedure)
    {
      // Creation dates are compared by calendar day only, with time dropped on both sides. The
      // entry Date is compared with its full time, so an end bound at midnight excludes later
      // entries on that day.
      if (procedure.CreateDate.Date >= _beginCreateRange.Date &&
        procedure.CreateDate.Date <= _endCreateRange.Date &&
        procedure.Date >= _beginEntryRange && 
        procedure.Date <= _endEntryRange)
      {
        return true;
      }
      return false;
    }
  }
}
