using System;
using Rallato.PORep.TreatmentPlan;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.Common.Helpers;
using Rallato.PORep.DBMaps;

namespace Rallato.POAssist.Progress.TxCases
{
  /// <summary>
  /// Represents the treatment case status history records.
  /// </summary>
  public class TxCaseStatusHistory : IDisposable, IMetaDataCollection, IComparable<TxCaseStatusHistory>
  {
    /// <summary>
    /// Contains a reference to a record of treatment case status history for the parent patient.
    /// </summary>
    private TxCaseStatusRecord _record;
    internal TxCaseStatusHistory( TxCaseStatusRecord record )
    {
      _record = record;
    }

    #region IDisposable Members

    /// <summary>
    /// Dropping the record means any later property access throws, so the object must not be used
    /// after Dispose.
    /// </summary>
    public void Dispose()
    {
      _record = null;
    }

    #endregion

    /// <summary>
    /// Inserts a new status row and wraps it; returns null, not an exception, when the insert
    /// reports failure.
    /// </summary>
    internal static TxCaseStatusHistory CreateNewStatusHistoryRecord(int caseId, DateTime modifiedDate,  ECaseStatus estatus, string comment)
    {
      TxCaseStatusRecord record = new TxCaseStatusRecord();
      record.CaseId = caseId;
      record.ModifiedDate = modifiedDate;
      record.Comment = comment;
      record.Status = estatus;

      if (record.Insert())
        return new TxCaseStatusHistory(record);

      return null;
    }

    /// <summary>
    /// The 'Key' or 'ID' of the history item.
    /// </summary>
    public int Key
    {
      get { return _record.CaseStatusId; }
    }

    /// <summary>
    /// This is the date that the history item was copied to this history.
    /// </summary>
    public DateTime ModifiedDate
    {
      get { return _record.ModifiedDate; }
      set { _record.ModifiedDate = value; }
    }

    /// <summary>
    /// The status of the item. Will be one of the ECaseStatus values being mapped to historical changes.
    /// The status under <see cref="TxCase.Status">Case</see> is considered the 'current' status.
    /// </summary>
    public ECaseStatus Status
    {
      get { return _record.Status; }
    }

    public string Comment
    {
      get { return _record.Comment; }
      set { _record.Comment = value; }
    }

    public int CaseId
    {
      get { return _record.CaseId;  }
    }

    /// <summary>
    /// The proper displayable case status string
    /// </summary>
    public string StatusString
    {
      get { return _record.Status.StringValue(); }
    }

    #region IMetaDataCollection Members

    public object QueryMetaData(EMetaDataType type)
    {
      return _record.QueryMetaData( type );
    }

    #endregion

    #region IComparable<TxCaseStatusHistory> Members

    /// <summary>
    /// Performs a comparison on the Modifed Date and then the Key
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public int CompareTo(TxCaseStatusHistory other)
    {
      int c = DateTime.Compare(other.ModifiedDate, ModifiedDate);
      if( c == 0 )
        c = other.Key.CompareTo( Key );

      return c;
    }

    #endregion
  }
}
