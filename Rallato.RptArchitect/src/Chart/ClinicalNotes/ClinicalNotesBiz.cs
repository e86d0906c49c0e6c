/*
 * Builds and prints a clinical-notes report for one patient, that patient's family, or a name
 * range of patients. RunReport shows ClinicalNotesDlg, and only on OK does FillReportDataset fill
 * the HeaderData, ReportOptions, PatientData and Notes tables of a ClinicalNotesDataset. A
 * ClinicalNotesReport is then passed with that dataset to PrintPreviewDlg and printed to the chart
 * printer named in the app settings. When the print dialog raises OnRebuildReport, the handler
 * closes the current report and binds a new one to the same dataset. The dialog, patient, dataset,
 * filter and report live in shared fields, so the private methods work only after RunReport has
 * shown the dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CrystalDecisions.CrystalReports.Engine;

using Rallato.Shared.Nondb;

using Rallato.PORep;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;

using Rallato.crPrint;

namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
    /// <summary>
    /// One instance serves one report run; RunReport sets the fields that every private method
    /// reads.
    /// </summary>
    public class ClinicalNotesBiz
    {
        #region Public Methods
        /// <summary>
        /// Filled once by FillReportDataset; the rebuild handler binds new reports to it without
        /// refilling it.
        /// </summary>
        ClinicalNotesDataset m_clinicalNotesDataset;
        DataTable m_headerDataTable;
        DataTable m_reportOptionsDataTable;
        DataTable m_notesDataTable;
        DataTable m_patientDataTable;

        Rallato.POAssist.Progress.ProgressFilter m_progressFilter;

        PrintPreviewDlg m_printDlg;
        ClinicalNotesReport m_report;

        ClinicalNotesDlg m_clinicalNotesDlg;

        Patient m_pat;

        /// <summary>
        /// Starts as Cancelled and becomes Printed only when PrintToPrinter returns or the rebuild
        /// handler runs.
        /// </summary>
        EPrintStatus m_printStatus;

        public ClinicalNotesBiz()
        {
            m_printDlg = null;
            m_report = null;
            m_headerDataTable = null;
            m_reportOptionsDataTable = null;
            m_notesDataTable = null;
            m_patientDataTable = null;
            m_clinicalNotesDlg = null;
            m_printStatus = EPrintStatus.Cancelled;
        }

        /// <summary>
        /// Convenience entry point; the returned print status is discarded.
        /// </summary>
        public static void RunClinicalNotesReport(Patient pat)
        {
            ClinicalNotesBiz biz = new ClinicalNotesBiz();
            biz.RunReport(pat);
        }

        public EPrintStatus RunReport(Patient pat)
        {
            // Reset first, so a reused instance reports Cancelled unless this run reaches
            // printing.
            m_printStatus = EPrintStatus.Cancelled;

            try
            {
                m_pat = pat;

                m_clinicalNotesDlg = new ClinicalNotesDlg(pat);
                m_clinicalNotesDlg.ShowDialog();

                // Any result other than OK skips building and printing, and the method returns
                // Cancelled.
                if (m_clinicalNotesDlg.DialogResult == DialogResult.OK)
                {
                    FillReportDataset();

                    m_report = new ClinicalNotesReport();

                    // Pass report to print dialog
                    m_printDlg = new PrintPreviewDlg(m_clinicalNotesDataset, m_report);

                    // Subscribed before printing so a rebuild raised while printing reuses this
                    // dataset; the removal below works because delegates with the same target and
                    // method compare equal.
                    m_printDlg.OnRebuildReport += new RebuildReport(printDlg_OnRebuildReport);

                    // Get printer from the chart print settings
                    m_report.PrintOptions.PrinterName = RegFuncs.GetAppSettingsString("CHART", "Printer", "");

                    // Print after the correct printer has been chosen.
                    m_printDlg.PrintToPrinter(0, 0, 0);

                    // If PrintToPrinter throws, control jumps to the catch and this assignment is
                    // skipped.
                    m_printStatus = EPrintStatus.Printed;

                    m_printDlg.OnRebuildReport -= new RebuildReport(printDlg_OnRebuildReport);
                }
            }
            catch (Exception ex)
            {
                // Exceptions end the run without rethrowing; the caller gets whatever status was
                // set before the failure.
                string err = ex.Message;
            }
            finally
            {
                // Closes whichever report the field holds at this point, which may be one created
                // by the rebuild handler.
                if (m_report != null)
                {
                    // Close any resources
                    m_report.Close();
                   
                    m_report = null;
                }
            }

            return m_printStatus;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Replaces m_progressFilter with a filter over this patient's progress items, limited to
        /// clinical notes and the dialog's date bounds; event firing is suspended while the
        /// properties are set.
        /// </summary>
        private void SetProgressFilter(Patient pat)
        {
            m_progressFilter = new ProgressFilter(pat.Progress.Items);
            m_progressFilter.SuspendEventFire = true;

            m_progressFilter.ViewClinicalNotes = true;

            // Date
            if (!m_clinicalNotesDlg.DateFromAllDates)
                m_progressFilter.FromDate = m_clinicalNotesDlg.DateFrom;

            // Each date bound is applied only when its All option is off; otherwise that side
            // keeps the filter's default.
            if (!m_clinicalNotesDlg.DateToAllDates)
            {
                m_progressFilter.ToDate = m_clinicalNotesDlg.DateTo;
            }

            m_progressFilter.SuspendEventFire = false;
        }

        /// <summary>
        /// Header values come from the dialog and m_pat; PatientData gets one row per sorted
        /// patient who has filtered notes, and Notes rows link to it through PatientID.
        /// </summary>
        private void FillReportDataset()
        {
            string copy1;
            string copy2;

            // The dialog returns this localized value for an open provider or patient-name bound,
            // so every range check compares against it.
            string strAll = StringManager.GetString("AllString");

            // Create Dataset
            m_clinicalNotesDataset = new ClinicalNotesDataset();

            // Create Tables
            m_headerDataTable = m_clinicalNotesDataset.Tables["HeaderData"];

            // Create Header Data Row
            DataRow headerDataRow = m_headerDataTable.NewRow();

            // Both ends open gives "All Dates"; otherwise each open end becomes the All text, e.g.
            // open From and a set To gives "<All> - <short date>".
            if (m_clinicalNotesDlg.DateFromAllDates && m_clinicalNotesDlg.DateToAllDates)
                copy1 = "All Dates";
            else
            {
                if (m_clinicalNotesDlg.DateFromAllDates)
                    copy1 = StringManager.GetString("All");
                else
                    copy1 = m_clinicalNotesDlg.DateFrom.ToShortDateString();
                if (m_clinicalNotesDlg.DateToAllDates)
                    copy2 = StringManager.GetString("All");
                else
                    copy2 = m_clinicalNotesDlg.DateTo.ToShortDateString();

                copy1 = string.Format("{0} - {1}", copy1, copy2);
            }
                
            headerDataRow["DateRange"] = copy1;



            copy1 = m_clinicalNotesDlg.ProviderFrom;
            copy2 = m_clinicalNotesDlg.ProviderTo;
            // Same rule as the dates: both bounds open gives the All Providers text, otherwise
            // "Providers X - Y" with any open end shown as All.
            if (string.Compare(copy1, strAll) == 0 && string.Compare(copy2, strAll) == 0)
                copy1 = StringManager.GetString("All Providers");
            else
            {
                if (string.Compare(copy1, strAll) == 0)
                    copy1 = StringManager.GetString("All");
                if (string.Compare(copy2, strAll) == 0)
                    copy2 = StringManager.GetString("All");

                copy1 = string.Format("Providers {0} - {1}", copy1, copy2);
            }

            headerDataRow["ProviderRange"] = copy1;


            // These header fields always describe m_pat, the patient the report was started from,
            // even for a family or range run.
            headerDataRow["PatientName"] = m_pat.Name_FML;
            headerDataRow["SSN"] = m_pat.SSN;
            headerDataRow["Birthdate"] = Utilities.GetDateString(m_pat.BirthDay);
            headerDataRow["ChartNum"] = m_pat.ChartNumber;
            headerDataRow["ReportDate"] = Utilities.GetDateString(DateTime.Today);


            // Current patient and current family are checked before the name range, which follows
            // the same All rules as providers.
            if (m_clinicalNotesDlg.CurrentPatient())
                copy1 = string.Format("Patient: {0}", m_pat.Name_FML);
            else if (m_clinicalNotesDlg.CurrentFamily())
                copy1 = string.Format("Family of Patient: {0}", m_pat.Name_FML);
            else
            {
                copy1 = m_clinicalNotesDlg.PatientNameFrom;
                copy2 = m_clinicalNotesDlg.PatientNameTo;
                if (string.Compare(copy1, strAll) == 0 && string.Compare(copy2, strAll) == 0)
                    copy1 = StringManager.GetString("All Patients");
                else
                {
                    if (string.Compare(copy1, strAll) == 0)
                        copy1 = StringManager.GetString("All");
                    if (string.Compare(copy2, strAll) == 0)
                        copy2 = StringManager.GetString("All");

                    copy1 = string.Format("Patients {0} - {1}", copy1, copy2);
                }
            }

            headerDataRow["PatientRange"] = copy1;


            m_headerDataTable.Rows.Add(headerDataRow);


            // Create ReportOptions Data Row
            m_reportOptionsDataTable = m_clinicalNotesDataset.Tables["ReportOptions"];

            // The options table stores the inverse of the dialog's hide flags.
            DataRow reportOptionsDataRow = m_reportOptionsDataTable.NewRow();
            reportOptionsDataRow["ShowSSN"] = !m_clinicalNotesDlg.HidePatientSSN;
            reportOptionsDataRow["ShowBirthdate"] = !m_clinicalNotesDlg.HidePatientBirthday;
            reportOptionsDataRow["ShowChartNum"] = !m_clinicalNotesDlg.HidePatChartNumber;

            m_reportOptionsDataTable.Rows.Add(reportOptionsDataRow);
            

            // Create Notes Data Rows
            m_notesDataTable = m_clinicalNotesDataset.Tables["Notes"];
            m_patientDataTable = m_clinicalNotesDataset.Tables["PatientData"];

            // NoteID counts from 0 across all patients, not per patient.
            int index = 0;

            // Get patients to report on
            List<Patient> patList;

            // A range loads by the dialog's name bounds, a family loads by m_pat's guarantor, and
            // anything else reports on m_pat alone.
            if (m_clinicalNotesDlg.RangeOfPatients())
            {
                patList = Patient.LoadPatientsByRange(m_clinicalNotesDlg.PatientNameFrom, 
                    m_clinicalNotesDlg.PatientNameTo);
            }
            else
            {
                if (m_clinicalNotesDlg.CurrentFamily())
                    patList = Patient.LoadPatientsByFamily(m_pat.GuarantorId);
                else
                {
                    patList = new List<Patient>();
                    patList.Add(m_pat);
                }
            }

            List<CLPatient> clPatList = new List<CLPatient>();

            foreach (Patient pat in patList)
            {
                clPatList.Add(new CLPatient(pat));
            }

            // Sort uses CLPatient.CompareTo, so patients appear by last, first, then middle name.
            if (clPatList.Count > 1)
                clPatList.Sort();

            // PatientID is the 1-based position in the sorted list; it is incremented even for
            // patients skipped below, so the IDs in PatientData can have gaps.
            int PatientID = 0;
            foreach (CLPatient clpat in clPatList)
            {
                PatientID++;

                Patient pat = clpat.Patient;
                // SetProgressFilter rebuilds m_progressFilter for each patient before FilteredData
                // is read.
                SetProgressFilter(pat);

                IProgressItemContainer[] itemContainers = m_progressFilter.FilteredData;

                // Patients with no notes in the date window get no PatientData row, but a patient
                // whose notes are all dropped by IncludeNote still gets one.
                if (itemContainers.Length > 0)
                {
                    DataRow patientDataRow = m_patientDataTable.NewRow();
                    patientDataRow["PatientID"] = PatientID;
                    patientDataRow["NameFML"] = pat.Name_FML;
                    patientDataRow["Birthdate"] = Utilities.GetDateString(pat.BirthDate);
                    patientDataRow["SSNum"] = pat.SSN;
                    patientDataRow["ChartNum"] = pat.ChartNum;
                    m_patientDataTable.Rows.Add(patientDataRow);



                    foreach (IProgressItemContainer ipic in itemContainers)
                    {
                        // Filter out the Notes to those of the right provider specified in the dialog
                        if (IncludeNote(ipic))
                        {
                            DataRow row = m_notesDataTable.NewRow();

                            // The Date column uses the container's ModifiedDate and CreatedOn uses
                            // ipic.Date, both formatted as short date, three spaces, then long
                            // time.
                            ClinicalNoteContainer cnc = ipic as ClinicalNoteContainer;
                            DateTime dt = cnc.ModifiedDate;
                            copy2 = String.Format("{0}   {1}", dt.ToShortDateString(), dt.ToLongTimeString());

                            row["Date"] = copy2;
                            row["Provider"] = ipic.ProviderId;
                            row["Note"] = ipic.Note;
                            row["NoteID"] = index++;
                            row["PatientID"] = PatientID;

                            copy2 = String.Format("{0}   {1}", ipic.Date.ToShortDateString(), ipic.Date.ToLongTimeString());
                            row["CreatedOn"] = copy2;

                            m_notesDataTable.Rows.Add(row);
                        }
                    }
                }



            }
        }

        /// <summary>
        /// Keeps a note when its ProviderId lies between ProviderFrom and ProviderTo inclusive by
        /// string.Compare, and a bound equal to AllString is not applied. With From "B" and To "D",
        /// "C" and "D" are kept while "A" and "E" are dropped.
        /// </summary>
        private bool IncludeNote(IProgressItemContainer ipic)
        {
            bool include = true;

            if (m_clinicalNotesDlg.ProviderFrom != StringManager.GetString("AllString") &&
                string.Compare(ipic.ProviderId, m_clinicalNotesDlg.ProviderFrom) < 0)
            {
                include = false;
            }
            
            if (m_clinicalNotesDlg.ProviderTo != StringManager.GetString("AllString") &&
                string.Compare(ipic.ProviderId, m_clinicalNotesDlg.ProviderTo) > 0)
            {
                include = false;
            }
            
            
            return include;
        }

        /// <summary>
        /// Report rebuilder.
        /// </summary>
        /// <param name="printerName">Printer for report</param>
        private void printDlg_OnRebuildReport(string printerName)
        {
            // Does nothing unless RunReport has already set up the print dialog, the options
            // dialog and the patient.
            if (m_printDlg != null && m_clinicalNotesDlg != null && m_pat != null)
            {
                if (m_report != null)
                {
                    // Close any resources
                    m_report.Close();
                }

                // The new report is bound to the existing dataset, so the rebuilt report shows the
                // same rows.
                m_report = new ClinicalNotesReport();
                
                 // Set Report DataSource
                m_report.SetDataSource(m_clinicalNotesDataset);


                // The print dialog receives the new report through the ReportClass cast.
                m_printDlg.InternalReport = m_report as ReportClass;

                // Rebuilding also marks the run as Printed.
                m_printStatus = EPrintStatus.Printed;
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps a Patient so that a list of patients can be sorted by name.
    /// </summary>
    public class CLPatient : IComparable
    {
        Patient m_patient;

        public CLPatient(Patient patient)
        {
            m_patient = patient;
        }

        public string LastName
        {
            get { return m_patient.LastName; }
        }

        public string FirstName
        {
            get { return m_patient.FirstName; }
        }

        public string MiddleName
        {
            get { return m_patient.MiddleName; }
        }

        public Patient Patient
        {
            get { return m_patient; }
        }


        /// IComparable interface
        public int CompareTo(object obj)
        {
            int val = 0;

            // Orders by LastName, then FirstName, then MiddleName; e.g. "Smith, Ann" before
            // "Smith, Bob" because the last names tie and Ann sorts first. A non-CLPatient
            // argument fails the cast with InvalidCastException.
            CLPatient compPatient = (CLPatient)obj;

            val = this.LastName.CompareTo(compPatient.LastName);

            if(val == 0)
                val = this.FirstName.CompareTo(compPatient.FirstName);

            if(val == 0)
                val = this.MiddleName.CompareTo(compPatient.MiddleName);

            return val;
        }
    }
}
