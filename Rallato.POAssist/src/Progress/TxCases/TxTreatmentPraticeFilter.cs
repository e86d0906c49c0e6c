using System;

namespace Rallato.POAssist.Progress.TxCases
{
  ///<summary>
  ///  A utility class for holding the treatment filter parameters.
  ///</summary>
  public class TxTreatmentPraticeFilter
  {
    /// <summary>
    /// The lower bound for the patient name.
    /// </summary>
    public string BeginPatientName { get; set; }

    /// <summary>
    /// The upper bound for the patient name.
    /// </summary>
    public string EndPatientName { get; set; }

    /// <summary>
    /// The lower bound for the provider ID.
    /// </summary>
    public string BeginProvider { get; set; }

    /// <summary>
    /// The upper bound for the provider ID.
    /// </summary>
    public string EndProvider { get; set; }


    /// <summary>
    /// A TxProcedureFilter object to be applied to the loading of all procedures.
    /// </summary>
    public TxProcedureFilter ProcedureFilter { get; set; }

    /// <summary>
    /// A TxCaseFilter object to be applied to the loading of all cases.
    /// </summary>
    public TxCaseFilter CaseFilter { get; set; }

    public TxTreatmentPraticeFilter()
    {
    }
  }
}
