/*
 * Loads every patient and keeps those whose primary provider and name fall within the filter's
 * bounds. It then returns the treatment case collections of the patients who have at least one
 * case with procedures that pass the filters. Progress goes to an optional abort dialog, which is
 * reset to one step per PATIENT_MOD_NUMBER patients and updated at the same interval.
 */
using System;
using System.Collections.Generic;
using Rallato.PORep.FamilyFile;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist;
using Rallato.Shared.Nondb;

namespace Rallato.POAssist.Progress.TxCases
{
  ///<summary>
  ///  A utility class for loading all <see cref="TxCase"/> in the practice. 
  ///  Used to present progress notes across all cases in report format.
  ///</summary>
  public class TxTreatmentPraticeLoader
  {
    /// <summary>
    /// Progress is reported once per this many patients.
    /// </summary>
    private const int PATIENT_MOD_NUMBER = 5;

    #region ctor

    /// <summary>
    /// Private so the class is used only through its static method.
    /// </summary>
    private TxTreatmentPraticeLoader()
    {
    }

    #endregion

    public static TreatmentCases[] LoadPraticeCasesByFilter( TxTreatmentPraticeFilter txfilter, IAbortDlg abortDlg)
    {
      EntityCollection<SmallPatientRecord> patients = EntityCollection<SmallPatientRecord>.LoadAll();

      if (abortDlg != null)
      {
        // For example, 23 patients give 23 / 5 = 4 steps, with updates at patients 5, 10, 15 and
        // 20.
        abortDlg.ResetAbortDlg(patients.Count / TxTreatmentPraticeLoader.PATIENT_MOD_NUMBER, "Loading Patients");
      }

      List<Patient> newPatients = FilterPatient(patients, txfilter, abortDlg);
      return FilterCases(newPatients, txfilter).ToArray();
    }

    private static List<Patient> FilterPatient(EntityCollection<SmallPatientRecord> patients, TxTreatmentPraticeFilter filter, IAbortDlg abortDlg)
    {
      List<Patient> filteredPatients = new List<Patient>();
      int tempCount = 0;
      int maxCnt = patients.Count;

      foreach (SmallPatientRecord patient in patients)
      {
        // On abort, the patients collected so far are still returned, and their cases are still
        // filtered.
        if (abortDlg != null && abortDlg.UserAborted())
          break;

        tempCount ++;
        if (abortDlg != null && (tempCount % TxTreatmentPraticeLoader.PATIENT_MOD_NUMBER == 0 ))
        {
          abortDlg.UpdateStatus(string.Format("Processing patient {0} of {1}", tempCount, maxCnt));
        }

        // An empty bound or "<ALL>" means no limit. Only results of -1 or 1 reject, so a value
        // equal to a bound is kept. Provider comparison is case-sensitive, while the name
        // comparisons pass true to ignore case.
        if (!String.IsNullOrEmpty(filter.BeginProvider) &&
          filter.BeginProvider != "<ALL>" && String.Compare(patient.PrimaryProviderId, filter.BeginProvider) == -1)
          continue;

        if (!String.IsNullOrEmpty(filter.EndProvider) &&
          filter.EndProvider != "<ALL>" && String.Compare(patient.PrimaryProviderId, filter.EndProvider) == 1)
          continue;

        if (!String.IsNullOrEmpty(filter.BeginPatientName) &&
          filter.BeginPatientName != "<ALL>" && String.Compare(patient.Name_LFM, filter.BeginPatientName, true) == -1)
          continue;

        if (!String.IsNullOrEmpty(filter.EndPatientName) &&
          filter.EndPatientName != "<ALL>" && String.Compare(patient.Name_LFM, filter.EndPatientName, true) == 1)
          continue;

        // Only the id is carried forward, so a new Patient object is built for case loading.
        filteredPatients.Add(new Patient(patient.PatientId));
      }
      return filteredPatients;
    }

    private static List<TreatmentCases> FilterCases( List<Patient> patientIds, TxTreatmentPraticeFilter filter )
    {
      List<TreatmentCases> filteredCases = new List<TreatmentCases>();

      foreach ( Patient patient in patientIds )
      {
        // Both filters are assigned before the cases and their filtered procedures are read below.
        patient.Progress.TreatmentCases.CaseFilter = filter.CaseFilter;
        patient.Progress.TreatmentCases.ProcedureFilter = filter.ProcedureFilter;

        if (patient.Progress.TreatmentCases.AllCases.Count > 0)
        {
          for (int i = 0; i < patient.Progress.TreatmentCases.AllCases.Count; i++)
          {
            // The patient's whole case collection is added once, at the first case with any
            // filtered procedure, and the loop then stops; cases without matches stay in that
            // collection.
            if (patient.Progress.TreatmentCases.AllCases[i].FilteredProcedures.GetLength(0) > 0)
            {
              filteredCases.Add(patient.Progress.TreatmentCases);
              break;
            }

          }
        }
      }
      return filteredCases;
    }
  }
}
