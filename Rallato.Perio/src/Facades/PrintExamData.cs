/*
 * Holds the patient given to the constructor and, through ShowPatientAlerts, shows that patient's
 * alert popups when an exam is submitted.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Rallato.Common;
using Rallato.Common.Perio.Printing;
using Rallato.Common.Reports.Perio;
using Rallato.Perio.Common;
using Rallato.Perio.Preferences;
using Rallato.POAssist;
using Rallato.Shared.Legacy;
using HealthHistoryAlerts;


namespace Rallato.Perio.Facades
{
    public class PrintExamData : IPrintExamData
    {
        #region Fields
        /// <summary>
        /// May be null; ShowPatientAlerts checks it before use.
        /// </summary>
        private IPatient m_Patient;
        #endregion

        #region Constructor
        public PrintExamData(IPatient patient)
        {
            m_Patient = patient;
        }
        #endregion

        #region Methods
        
        public ArrayList GetChartsList()
        {
            throw new NotImplementedException();
        }

        public void Print()
        {
            throw new NotImplementedException();
        }

        public void ShowPatientAlerts()
        {
            // This zero handle is passed as the first argument to the legacy popup call.
            IntPtr m_CustomParentHandle = IntPtr.Zero;

            if (m_Patient != null)
            {
                // Both popups run in sequence for the same patient id: first the health-history
                // alert dialog for a new exam, then the legacy patient alert for the perio
                // exam-submit area. Nothing is shown when no patient was given.
                PopupAlertForm.LaunchAlertDlg(m_Patient.PatientId, HHALERTLOCATION.NEW_EXAM);
                LegacyFuncs.PopupPatientAlert(m_CustomParentHandle, m_Patient.PatientId, EPatientAlertDisplayAreas.Perio_OnExamSubmit);
            }
        }
		
        public string GetLastReport()
        {
            throw new NotImplementedException();
        }

        public ReportOptionList GetReportList()
        {
            throw new NotImplementedException();
        }
        public IReportsToPrint GetReportsToPrint()
        {
            throw new NotImplementedException();
        }

        public ILetterMerge GetLetterMerges()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
