/*
 * Carries the patient, case record, snapshot list, patient education topics and snapshot checkbox
 * flag into the report as one object, exposing them through two interfaces as read-only properties
 * fixed at construction.
 */
using System.Collections;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.RptArchitect.TxPlanner
{
  public class TxCaseReport : Rallato.Common.Reports.TxPlanner.IRptTreatmentCase, Rallato.Common.Reports.TxPlanner.IForTxCaseDlg
  {
    public ArrayList     m_patEdTopicArray;
    public Patient       m_currentPatient;
    public ArrayList     m_snapshotArray;
    public TxCase        m_currentCaseRecord;
    public bool          m_showSnapshotCheckbox;

    /// <summary>
    /// Stores the references as passed; null lists are kept as null.
    /// </summary>
    public TxCaseReport(ArrayList patEdTopicArray, Patient currentPatient, ArrayList snapshotArray, TxCase currentCaseRecord, bool showSnapshotCheckbox)
    {
      m_patEdTopicArray       = patEdTopicArray;
      m_currentPatient        = currentPatient;
      m_snapshotArray         = snapshotArray;
      m_currentCaseRecord     = currentCaseRecord;
      m_showSnapshotCheckbox  = showSnapshotCheckbox;
    }

    #region IRptTreatmentCase 成员


    public ArrayList  PatEdTopicArray 
    {
      get { return m_patEdTopicArray; }
    }

    public Patient CurrentPatient 
    {
      get { return m_currentPatient; }
    }

    public ArrayList SnapshotArray 
    {
      get { return m_snapshotArray; }
    }

    public TxCase CurrentCaseRecord 
    {
      get { return m_currentCaseRecord; }
    }

    public bool ShowSnapshotCheckbox 
    {
      get { return m_showSnapshotCheckbox; }
    }

    #endregion

    #region IForTxCaseDlg 成员

    /// <summary>
    /// True only when a snapshot list exists and holds at least one item: null or 0 items gives
    /// false, 2 items gives true. This is separate from ShowSnapshotCheckbox, which comes from the
    /// caller's flag.
    /// </summary>
    public bool EnableSnapshotCheckbox 
    {
      get 
      {
        bool cbEnable = false;
        if (m_snapshotArray != null && m_snapshotArray.Count > 0)
        {
          cbEnable = true;
        }
        return cbEnable; 
      }
    }

    #endregion

  }

 
}
