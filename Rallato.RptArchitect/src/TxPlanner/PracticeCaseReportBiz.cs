/*
 * Builds a practice-wide treatment case report and either previews it or sends it to a printer.
 * RunReport shows the options dialog, and on OK FillPracticeCaseDataset loads the practice's
 * treatment cases with a progress/abort dialog and walks them patient by patient. For each patient
 * it writes procedure, case, case-history and patient rows while counters build up, then adds a
 * title row, a report-options row and a statistics row. The report object is given a printer,
 * fonts and column layout, then handed with the dataset to a preview dialog that can call back to
 * rebuild it for another printer. Almost every helper reads the options dialog field, so that
 * dialog must exist before any filling or filtering.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

using Rallato.Shared.Nondb;
using Rallato.Shared.Forms;
using Rallato.Chart.Engine2D;
using Rallato.Chart.Engine2D.Geometries;
using Rallato.Persist;
using Rallato.Guestimate;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Progress.Items;
using Rallato.crPrint;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.PORep.Clinical;
using Rallato.PORep.TreatmentPlan;
using Rallato.PORep.Insurance;
using Rallato.PORep.Finance;
using Rallato.PORep.HIPAA;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.Controls.TreatmentPlan;

namespace Rallato.RptArchitect.TxPlanner
{
	public partial class PracticeCaseReportBiz
	{
		/// <summary>
		/// Running totals, reset at the start of each fill. The amount is summed over every
		/// filtered procedure of patients that pass the billing filter. The patient counts rise
		/// once per patient row.
		/// </summary>
		private decimal m_totalTxPlannedAmount;
		private int m_totalPatientsWithCases;
		private int m_totalPatientsWithScheduledCases;

		/// <summary>
		/// Case counts by status, raised by UpdatePracticeStats and divided by the patient count in
		/// FillPracticeStats.
		/// </summary>
		private int m_referredCases;
		private int m_completedCases;
		private int m_preAuthorizedCases;
		private int m_acceptedCases;

		/// <summary>
		/// Kept as a field so the rebuild handler can install a new report object into the same
		/// dialog.
		/// </summary>
		private PrintPreviewDlg m_printDlg;
		/// <summary>
		/// Fresh dataset for each fill. FillPracticeCaseDataset caches its tables by name in the
		/// fields below, and each Add/Fill method returns early when its table is null.
		/// </summary>
		private PracticeCaseDataset m_practiceCaseDataset;
		private System.Data.DataTable m_caseHistoryDataTable;
		private System.Data.DataTable m_procedureDataTable;
		private System.Data.DataTable m_caseDataTable;
		private System.Data.DataTable m_patientDataTable;
		private System.Data.DataTable m_titleDataTable;
		private System.Data.DataTable m_reportDataTable;
		private System.Data.DataTable m_practiceStatsDataTable;

		/// <summary>
		/// Current report object. The rebuild handler can replace it, and RunReport's finally block
		/// closes whichever one is current.
		/// </summary>
		private PracticeCaseRpt m_practiceCaseReport;
		private Hashtable m_patIdHashTable;

		/// <summary>
		/// Appointments of m_currentPatientId. GetSecheduledData reloads them only when the patient
		/// id changes.
		/// </summary>
		private EntityCollection m_apptCollection;
		private int m_currentPatientId;

		/// <summary>
		/// Value RunReport returns. It is reset to NoPrint at the start of each run.
		/// </summary>
		private EPrintStatus m_printStatus;
		/// <summary>
		/// Created once here and reused by every run for load progress, case progress and user
		/// abort.
		/// </summary>
		private AbortDialog m_abortDialog;

		private PracticeCaseReport m_pracCaseReportDlg;

		public PracticeCaseReportBiz()
		{
			m_pracCaseReportDlg = null;
			m_practiceCaseDataset = null;
			m_practiceCaseReport = null;
			m_practiceStatsDataTable = null;

			m_totalTxPlannedAmount = 0;
			m_apptCollection = null;
			m_currentPatientId = 0;

			m_printStatus = EPrintStatus.NoPrint;
			m_abortDialog = new AbortDialog();
		}

		/// <summary>
		/// Returns NoPrint when the options dialog is cancelled, when the user aborts during the
		/// fill, or when an exception occurs before a status is set. Preview sets its status before
		/// the preview opens, while quick print sets its status only after PrintToPrinter returns.
		/// </summary>
		public EPrintStatus RunReport()
		{
			m_printStatus = EPrintStatus.NoPrint;
			try
			{
				m_patIdHashTable = new Hashtable();
				m_pracCaseReportDlg = new PracticeCaseReport();
				m_pracCaseReportDlg.ShowDialog();
				if (m_pracCaseReportDlg.DialogResult == DialogResult.OK)
				{
					m_practiceCaseReport = new PracticeCaseRpt();
					// False means the user aborted, either during loading or during the
					// per-patient loop.
					bool b = this.FillPracticeCaseDataset();
					// If the user aborted the report, then exit this function
					if (b == false)
						return EPrintStatus.NoPrint;

					// Setup the printer used for the report
					string printerName = RegFuncs.GetAppSettingsString("CHART", "Printer", "");
					// Printer choice falls back from the CHART app setting, to the default printer
					// of a new PrintDocument, to the first installed printer. With nothing
					// installed it stays empty.
					if (printerName == "")
					{
						PrintDocument printDoc = new PrintDocument();
						printerName = printDoc.PrinterSettings.PrinterName;

						// If there is no default printer then use the first installed one
						if (printerName == "" && PrinterSettings.InstalledPrinters.Count > 0)
						{
							printerName = PrinterSettings.InstalledPrinters[0];
						}
					}

					m_practiceCaseReport.PrintOptions.PrinterName = printerName;
					
					// Fonts and column layout are applied before the report reaches the preview
					// dialog. The rebuild handler repeats the same steps on each new report.
					CRFontChanger.Launch(m_practiceCaseReport);
					this.MoveColumns(m_practiceCaseReport);
					m_printDlg = new PrintPreviewDlg(m_practiceCaseDataset, m_practiceCaseReport);
					// The handler is attached only while previewing or printing. The removal below
					// works with a new delegate because delegates compare equal by target and
					// method.
					m_printDlg.OnRebuildReport += new Rallato.crPrint.RebuildReport(m_printDlg_OnRebuildReport);

					if (m_pracCaseReportDlg.PrintPreview)
					{
						m_printStatus = EPrintStatus.Preview;
						m_printDlg.PreviewReport();
					}
					else
					{
						m_printDlg.PrintToPrinter(0, 0, 0);
						m_printStatus = EPrintStatus.QuickPrint;
					}

					m_printDlg.OnRebuildReport -= new Rallato.crPrint.RebuildReport(m_printDlg_OnRebuildReport);
					// The finally block below still runs afterwards, closing the current report
					// and clearing the field.
					m_practiceCaseReport.Dispose();
				}
			}
			catch(Exception ee)
			{
				// The error is only written to the console, and the caller receives whatever
				// status was reached before the exception.
				System.Console.WriteLine("Error in PracticeCaseReportBiz:" + ee.Message);
				m_abortDialog.CloseDialog();
			}
			finally
			{
				if (m_practiceCaseReport != null)
				{
					m_practiceCaseReport.Close();
					m_practiceCaseReport = null;
				}
			}
			return m_printStatus;
		}

		/// <summary>
		/// Sums the case counts of every patient entry, e.g. entries holding 2, 0 and 4 cases give
		/// 6. The result is the denominator of the "case X of Y" progress text.
		/// </summary>
		private int CalcTotalCases(TreatmentCases[] allTreatments)
		{
			int total = 0;
			foreach (TreatmentCases txCases in allTreatments)
			{
				total += txCases.AllCases.Count;
			}
			return total;
		}

		private bool FillPracticeCaseDataset()
		{
			// Counters are reset so that a second run does not add onto the first.
			m_totalTxPlannedAmount = 0;
			m_totalPatientsWithCases = 0;
			m_totalPatientsWithScheduledCases = 0;
			m_referredCases = 0;
			m_completedCases = 0;
			m_preAuthorizedCases = 0;
			m_acceptedCases = 0;	
			
			// Table names must match the dataset schema. A missing table yields null, and its
			// Add/Fill method then writes nothing.
			m_practiceCaseDataset = new PracticeCaseDataset();
			m_caseHistoryDataTable = m_practiceCaseDataset.Tables["CaseHistory"];
			m_procedureDataTable = m_practiceCaseDataset.Tables["ProcedureData"];
			m_caseDataTable = m_practiceCaseDataset.Tables["RxCasesData"];
			m_titleDataTable = m_practiceCaseDataset.Tables["TitleData"];
			m_reportDataTable = m_practiceCaseDataset.Tables["ReportOptions"];
			m_patientDataTable = m_practiceCaseDataset.Tables["PatientData"];
			m_practiceStatsDataTable = m_practiceCaseDataset.Tables["PracticeStats"];

			// Create a dialog with some status text
			m_abortDialog.RunAbortDialog(2, "");

			// The abort dialog is passed to the loader so the user can cancel during loading,
			// which is checked right after.
			TreatmentCases[] allTreatments = TxTreatmentPraticeLoader.LoadPraticeCasesByFilter(GetTxTreatmentPraticeFilter(), m_abortDialog);
			if (m_abortDialog.UserAborted() == true)
				return false;

			int totalProcessed = 0;
			// Shrinks as billing-filtered patients are skipped, so the progress text stays
			// consistent. For example, 6 cases where one skipped patient has 2 becomes "of 4".
			int totalCases = CalcTotalCases(allTreatments);
			// The progress range is the number of patient entries, not cases.
			m_abortDialog.ResetAbortDlg(allTreatments.Length, StringManager.GetString("Practice Treatment Case Report"));
			string statusMsg = "";

			foreach (TreatmentCases txTreatmentCase in allTreatments)
			{
				// Abort is checked once per patient. It uses break rather than return so the
				// dialog is still closed below.
				if (m_abortDialog.UserAborted() == true)
					break;

				bool patientHasScheduledProcs = false;

				// The type is -1 when no aging record exists. -1 fails FilterBillingType whenever
				// a nonzero From bound is set.
				short patBillingType = GetPatBillingType(txTreatmentCase.Progress.Patient);
				if (this.FilterBillingType(patBillingType) == false)
				{
					totalCases -= txTreatmentCase.AllCases.Count;
				}
				else
				{
					// Built once per patient. The group estimator is shared by all of that
					// patient's cases and gains each procedure id only after that procedure's row
					// has been written.
					InsuranceEstimator primInsEstimator = new InsuranceEstimator(txTreatmentCase.Progress.Patient.PatientId, m_pracCaseReportDlg.UseDentalPlanMaximums);
					ProcGroupEstimator groupInsEstimator = new ProcGroupEstimator(primInsEstimator);

					// Get the appointment data for this patient
					GetSecheduledData(txTreatmentCase.Progress.Patient.PatientId);

					foreach (TxCase txCase in txTreatmentCase.AllCases)
					{
						totalProcessed++;
						statusMsg = string.Format("Processing case {0} of {1}", totalProcessed, totalCases);
						m_abortDialog.UpdateStatus(statusMsg);

						foreach(ProcedureContainer procRec in txCase.FilteredProcedures)
						{
							this.AddProcedureRecToDataSet(procRec, groupInsEstimator);
							groupInsEstimator.AddProcId(procRec.ProcedureId);
							m_totalTxPlannedAmount += procRec.Amount;

							// Once one procedure is found scheduled, later procedures of this
							// patient are not scanned.
							if (patientHasScheduledProcs == false)
								patientHasScheduledProcs = this.IsProcScheduled(procRec);
						}

						// A case with no filtered procedures still gets a placeholder procedure
						// row, so the case appears in the report.
						if (txCase.FilteredProcedures.Length == 0)
						{
							this.AddBlankProcedureRecToDataSet(txCase);
						}

						TxCaseStatusHistory[] statusHistory = txCase.StatusHistory;
						// Writes one history row per status record and passes the first element to
						// AddCaseToDataSet as the case's latest status.
						if (statusHistory.Length > 0 && m_pracCaseReportDlg.IncludeStatusHistory)
						{
							foreach (TxCaseStatusHistory rec in statusHistory)
							{
								DataRow histRow = m_caseHistoryDataTable.NewRow();
								histRow["CaseId"] = txCase.CaseId;
								histRow["Status"] = rec.Status;
								histRow["Date"] = Utilities.GetDateString(rec.ModifiedDate);
								histRow["Comment"] = rec.Comment;

								m_caseHistoryDataTable.Rows.Add(histRow);
							}
							this.AddCaseToDataSet(txCase, txTreatmentCase, statusHistory[0], groupInsEstimator);
						}
						else
						{
							// When there is no history, or history is not requested, a single
							// blank history row is added for the case instead.
							DataRow histRow = m_caseHistoryDataTable.NewRow();
							histRow["CaseId"] = txCase.CaseId;
							histRow["Status"] = "";
							histRow["Date"] = "";
							histRow["Comment"] = "";
							m_caseHistoryDataTable.Rows.Add(histRow);
							this.AddCaseToDataSet(txCase, txTreatmentCase, null, groupInsEstimator);
						}

						// Keep track of all statistics
						UpdatePracticeStats(txCase);
					}
				}
				// Added for every loaded patient, including those whose cases were skipped by the
				// billing filter, so they still count in m_totalPatientsWithCases.
				this.AddPatientToDataSet(txTreatmentCase.Progress.Patient, patBillingType, patientHasScheduledProcs);
			}

			// The dialog is closed before the abort check, so an abort leaves no title, options or
			// statistics rows and the run returns false.
			m_abortDialog.CloseDialog();
			if (m_abortDialog.UserAborted() == true)
				return false;

			this.FillTitleData();
			this.FillReportData();
			this.FillPracticeStats();
			return true;
		}

		/// <summary>
		/// Rejects a case whose finance expiration falls outside the inclusive expiration range. It
		/// then applies the status and priority selections only when "all" is not chosen for each.
		/// </summary>
		private bool FilterTxCase(TxCaseRecord caseRecord)
		{
			bool isValid = true;
			if (caseRecord.FinanceExpDate < m_pracCaseReportDlg.ExpirationFromDate)
			{
				isValid = false;
			}
			if (caseRecord.FinanceExpDate > m_pracCaseReportDlg.ExpirationToDate)
			{
				isValid = false;
			}
			if (isValid && !m_pracCaseReportDlg.CaseStatusAll)
			{
				isValid = m_pracCaseReportDlg.IsCaseStatusSelected(caseRecord.Status);
			}
			if (isValid && !m_pracCaseReportDlg.CasePriorityAll)
			{
				isValid = m_pracCaseReportDlg.IsCaseSeveritySelected(caseRecord.Priority);
			}
			return isValid;
		}

		/// <summary>
		/// Name bounds are compared case-insensitively against the Name_LFM form. A bound equal to
		/// the localized "AllString" text is ignored. For example, with From "B", "Adams" compares
		/// below and returns null.
		/// </summary>
		private SelectPatientRecord GetPatRecord(TxCaseRecord caseRecord)
		{
			SelectPatientRecord patRecord = new SelectPatientRecord(caseRecord.PatientId);
			if (patRecord == null)
			{
				return null;
			}
			int rc = String.Compare(m_pracCaseReportDlg.PatientNameFrom, StringManager.GetString("AllString"), true);
			if (rc != 0)
			{
				rc = String.Compare(SelectPatientRecord.Name_LFM(patRecord), m_pracCaseReportDlg.PatientNameFrom, true);
				if (rc < 0)
				{
					return null;
				}
			}

			rc = String.Compare(m_pracCaseReportDlg.PatientNameTo, StringManager.GetString("AllString"), true);
			if (rc != 0)
			{
				rc = String.Compare(SelectPatientRecord.Name_LFM(patRecord), m_pracCaseReportDlg.PatientNameTo, true);
				if (rc > 0)
				{
					return null;
				}
			}

			return patRecord;
		}

		/// <summary>
		/// Takes the billing type from the first aging record loaded for the patient's guarantor.
		/// It returns -1 for a null patient or when no record is found.
		/// </summary>
		private short GetPatBillingType(Patient patRecord)
		{
			short billingType = -1;
			if (patRecord != null)
			{
				EntityCollection ec = AgingRecord.LoadInsByGuarId(patRecord.GuarantorId);
				if (ec != null && ec.Count > 0)
				{
					AgingRecord ageRecord = (AgingRecord) ec[0];
					billingType = ageRecord.BillingType;
				}
			}
			return billingType;
		}

		/// <summary>
		/// A bound of 0 means unbounded, and nonzero bounds are inclusive. For example, with From 2
		/// and To 0, type 5 passes while 1 and -1 fail.
		/// </summary>
		private bool FilterBillingType(short billingType)
		{
			bool isValid = false;
			if (m_pracCaseReportDlg.BillingTypeFrom == 0 || (billingType >= m_pracCaseReportDlg.BillingTypeFrom))
			{
				if (m_pracCaseReportDlg.BillingTypeTo == 0 || (billingType <= m_pracCaseReportDlg.BillingTypeTo))
				{
					isValid = true;
				}
			}
			return isValid;
		}

		/// <summary>
		/// The date range is checked first, then the provider range. Completed procedures are
		/// dropped only if both pass and the exclude option is set.
		/// </summary>
		private bool FilterProcedureRec(ProcedureRecord procRec)
		{
			bool isValid = false;
			bool dateValid = this.IsProcedureInDateRange(procRec);
			if (dateValid == true)
				isValid = this.IsProcedureInProviderRange(procRec);

			// If we have some valid record so far, then filter out the COMPLETED procedures if that
			// option was selected
			if (isValid == true && m_pracCaseReportDlg.ExcludeCompleted)
			{
				if (procRec.ChartStatus ==  EChartStatus.CompleteProc)
					isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Provider ids are compared as strings with culture-sensitive, case-sensitive
		/// String.Compare, and bounds are inclusive. For example, From "B" and To "D" pass "C" and
		/// reject "E".
		/// </summary>
		private bool IsProcedureInProviderRange(ProcedureRecord procRec)
		{
			bool isValid = false;
			if (String.Compare(m_pracCaseReportDlg.ProviderFrom, StringManager.GetString("AllString")) != 0)
			{
				if (String.Compare(procRec.ProviderId, m_pracCaseReportDlg.ProviderFrom) >= 0)
				{
					isValid = true;
				}
			}
			else
			{
				isValid = true;
			}
			if (isValid == true && String.Compare(m_pracCaseReportDlg.ProviderTo, StringManager.GetString("AllString")) != 0 && String.Compare(procRec.ProviderId, m_pracCaseReportDlg.ProviderTo) > 0)
			{
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Compares the entry date when UseEntryDate is set and the procedure date otherwise. Both
		/// ends of the range are inclusive.
		/// </summary>
		private bool IsProcedureInDateRange(ProcedureRecord procRec)
		{
			bool isValid = false;
			bool dateValid = false;

			if (m_pracCaseReportDlg.UseEntryDate)
			{
				if (procRec.CreateDate >= m_pracCaseReportDlg.ProcDateFrom)
				{
					dateValid = true;
				}
			}
			else
			{
				if (procRec.Date >= m_pracCaseReportDlg.ProcDateFrom)
				{
					dateValid = true;
				}
			}

			if (dateValid == true)
			{
				if (m_pracCaseReportDlg.UseEntryDate)
				{
					if (procRec.CreateDate <= m_pracCaseReportDlg.ProcDateTo)
					{
						isValid = true;
					}
				}
				else
				{
					if (procRec.Date <= m_pracCaseReportDlg.ProcDateTo)
					{
						isValid = true;
					}
				}
			}
			return isValid;
		}

		/// <summary>
		/// Writes one row per case. The fee and insurance totals come from the patient's group
		/// estimator at the moment the case is added.
		/// </summary>
		private void AddCaseToDataSet(TxCase caseRecord, TreatmentCases treatments, TxCaseStatusHistory statusHistory, ProcGroupEstimator groupInsEstimator)
		{
			if (m_caseDataTable == null)
			{
				return;
			}
			//make the row
			DataRow newRow = m_caseDataTable.NewRow();
			//fill it 
			newRow["CaseId"] = caseRecord.CaseId;
			newRow["CaseName"] = caseRecord.Description;
			newRow["Priority"] = caseRecord.Priority.ToString();
			newRow["PosAdjustment"] = true;
			newRow["Adjustment"] = 101.5;
			// Financing description 
			TxFinanceDescriptionRecord tempfinDescRecord = null;
			// A FinanceDescId of 0 means no finance description, and the localized "[NONE]" text
			// is shown instead.
			if (caseRecord.FinanceDescId != 0)
			{
				tempfinDescRecord = new TxFinanceDescriptionRecord(caseRecord.FinanceDescId);
			}
			if (tempfinDescRecord != null)
			{
				newRow["FinanceStatus"] = tempfinDescRecord.Description;
			}
			else
			{
				newRow["FinanceStatus"] = StringManager.GetString("[NONE]");
			}
			// Get the most recent history record
			if (statusHistory != null)
			{
				newRow["Most_R_Status"] = statusHistory.Status;
				newRow["Most_R_Date"] = Utilities.GetDateString(statusHistory.ModifiedDate);
				newRow["Most_R_Comment"] = statusHistory.Comment;
			}
			else
			{
				newRow["Most_R_Status"] = "";
				newRow["Most_R_Date"] = "";
				newRow["Most_R_Comment"] = "";
			}
			newRow["PatId"] = caseRecord.PatientId;
			newRow["TotalFee"] = groupInsEstimator.TotalProcedureAmount();
			newRow["TotalPatPortion"] = groupInsEstimator.PatientPortion();
			newRow["TotalPrimIns"] = groupInsEstimator.TotalPrimInsAmount();
			newRow["TotalSecIns"] = groupInsEstimator.TotalSecInsAmount();
			newRow["TotalExpDate"] = Utilities.GetDateString(caseRecord.FinanceExpirationDate);
			newRow["BoldExpDate"] = ! VerifyDateTime.IsDateRangeValid(caseRecord.FinanceExpirationDate, DateTime.Today);

			// linked cases
			newRow["LinkedCases"] = treatments.GetAlternateCaseString(caseRecord, true);

			//add it to the table
			m_caseDataTable.Rows.Add(newRow);	
		}

		/// <summary>
		/// Writes the patient row and raises the patient counters that FillPracticeStats uses as
		/// its denominator.
		/// </summary>
		private void AddPatientToDataSet(Patient patRecord, short patBillingType, bool patientHasScheduledProcs)
		{
			if (m_patientDataTable == null)
			{
				return;
			}

			//make the row
			DataRow newRow = m_patientDataTable.NewRow();

			//fill it 
			newRow["PatId"] = patRecord.PatientId;
			newRow["Name_LFM"] = patRecord.Name_LFM;
			newRow["ProvId"] = patRecord.PrimaryProvider.ProviderId;
			newRow["ChartNum"] = patRecord.ChartNumber;
			newRow["SSNum"] = patRecord.SSN;
			newRow["Birthdate"] = Utilities.GetDateString(patRecord.BirthDay);
			// The billing type is shown as its number, which is -1 when none was found.
			string billName = patBillingType.ToString();
			newRow["BillingType"] = billName;

			//add it to the table
			m_patientDataTable.Rows.Add(newRow);	
			m_totalPatientsWithCases++;

			if (patientHasScheduledProcs)
				m_totalPatientsWithScheduledCases++;
		}

		/// <summary>
		/// The patient portion is the fee minus the primary and secondary estimates. For example,
		/// fee 200, primary 120 and secondary 30 give 50.
		/// </summary>
		private void AddProcedureRecToDataSet(ProcedureContainer procRec, ProcGroupEstimator groupInsEstimator)
		{
			if (m_procedureDataTable == null)
			{
				return;
			}
			//make the row
			DataRow newRow = m_procedureDataTable.NewRow();
			//fill it 
			if (m_pracCaseReportDlg.UseEntryDate)
			{
				// The entry date is filled only when that option is on. Otherwise it stays blank,
				// and MoveColumns removes the column from the layout.
				newRow["EntryDate"] = Utilities.GetDateString(procRec.CreateDate, true);
			}
			else
			{
				newRow["EntryDate"] = "";
			}
			newRow["ProcDate"] = Utilities.GetDateString(procRec.Date, true);
			newRow["Visit"] = procRec.TxCaseVistNumber.ToString();
			newRow["Tooth"] = procRec.ToothString;
			newRow["Surface"] = procRec.Surface;
			newRow["ProcCode"] = procRec.AdaCode;
			newRow["Provider"] = procRec.ProviderId;
			if (m_pracCaseReportDlg.AltDescriptions)
			{
				newRow["Description"] = procRec.ProcedureCode.LaymanDescription;
			}
			else
			{
				newRow["Description"] = procRec.ProcedureCode.Description;
			}
			newRow["Fee"] = procRec.Amount;
			decimal insAmt = procRec.Amount;
			decimal pri = groupInsEstimator.GetInsEstimator.GetPrimaryInsEstimate(procRec.ProcedureId);
			newRow["PrimIns"] = pri;
			insAmt -= pri;
			
			decimal sec = groupInsEstimator.GetInsEstimator.GetSecondaryInsEstimate(procRec.ProcedureId);
			newRow["SecIns"] = sec;
			insAmt -= sec;

			newRow["PatPortion"] = insAmt;
			newRow["PatId"] = procRec.PatientId;
			newRow["CaseId"] = procRec.TxCaseId;
			//add it to the table
			m_procedureDataTable.Rows.Add(newRow);	
		}

		/// <summary>
		/// Placeholder row with blank text and zero amounts, tied to the case by its patient and
		/// case ids.
		/// </summary>
		private void AddBlankProcedureRecToDataSet(TxCase txCase)
		{
			if (m_procedureDataTable == null)
			{
				return;
			}
			//make the row
			DataRow newRow = m_procedureDataTable.NewRow();
			//fill it 
			newRow["EntryDate"] = "";
			newRow["ProcDate"] = "";
			newRow["Visit"] = "";
			newRow["Tooth"] = "";
			newRow["Surface"] = "";
			newRow["ProcCode"] = "";
			newRow["Provider"] = "";
			newRow["Description"] = "";
			newRow["Fee"] = 0;
			newRow["PrimIns"] = 0;
			newRow["SecIns"] = 0;
			newRow["PatPortion"] = 0;
			newRow["PatId"] = txCase.PatientId;
			newRow["CaseId"] = txCase.CaseId;
			//add it to the table
			m_procedureDataTable.Rows.Add(newRow);	
		}

		/// <summary>
		/// Writes the single title row describing the chosen filters. A bound equal to the
		/// "AllString" text, 0 for billing types, or MinValue/MaxValue for dates is shown as
		/// unbounded.
		/// </summary>
		private void FillTitleData()
		{
			if (m_titleDataTable == null)
			{
				return;
			}
			//make the row
			DataRow newRow = m_titleDataTable.NewRow();
			//fill it 

			// Provider string
			string allString = StringManager.GetString("AllString");
			string provString;
			if (String.Compare(m_pracCaseReportDlg.ProviderFrom, allString) == 0 &&
				String.Compare(m_pracCaseReportDlg.ProviderTo, allString) == 0)
			{
				provString = StringManager.GetString("All Providers");
			}
			else
			{
				provString = String.Format("Providers {0} - {1}", m_pracCaseReportDlg.ProviderFrom, m_pracCaseReportDlg.ProviderTo);
			}
			newRow["Providers"] = provString;

			// Patient string
			string patientString;
			if (String.Compare(m_pracCaseReportDlg.PatientNameFrom, allString) == 0 &&
				String.Compare(m_pracCaseReportDlg.PatientNameTo, allString) == 0)
			{
				patientString = "All Patients";
			}
			else
			{
				patientString = String.Format("Patients {0} - {1}", m_pracCaseReportDlg.PatientNameFrom, m_pracCaseReportDlg.PatientNameTo);
			}
			newRow["Patients"] = patientString;

			// Billing Type
			string billTypesString;
			// If only one billing bound is 0, that side is printed as the "AllString" text, e.g.
			// "Billing Types 3 - " followed by that text.
			if (m_pracCaseReportDlg.BillingTypeFrom == 0 && m_pracCaseReportDlg.BillingTypeTo == 0)
			{
				billTypesString = "All Billing Types";
			}
			else
			{
				string fromString;
				if (m_pracCaseReportDlg.BillingTypeFrom == 0)
					fromString = allString;
				else
					fromString = String.Format("{0}", m_pracCaseReportDlg.BillingTypeFrom.ToString());

				string toString;
				if (m_pracCaseReportDlg.BillingTypeTo == 0)
					toString = allString;
				else
					toString = String.Format("{0}", m_pracCaseReportDlg.BillingTypeTo.ToString());

				billTypesString = String.Format("Billing Types {0} - {1}", fromString, toString);
			}
			newRow["BillingTypes"] = billTypesString;

			// Procedure Date
			string fromDateString;
			if (m_pracCaseReportDlg.ProcDateFrom == DateTime.MinValue)
			{
				fromDateString = StringManager.GetString("AllString");
			}
			else
			{
				fromDateString = Utilities.GetDateString(m_pracCaseReportDlg.ProcDateFrom);
			}

			string toDateString;
			if (m_pracCaseReportDlg.ProcDateTo == DateTime.MaxValue)
			{
				toDateString = StringManager.GetString("AllString");
			}
			else
			{
				toDateString = Utilities.GetDateString(m_pracCaseReportDlg.ProcDateTo);
			}
			newRow["ProcDateRange"] = string.Format("{0} - {1}", fromDateString, toDateString);

			// Expiration date
			if (m_pracCaseReportDlg.ExpirationFromDate == DateTime.MinValue)
			{
				fromDateString = StringManager.GetString("AllString");
			}
			else
			{
				fromDateString = Utilities.GetDateString(m_pracCaseReportDlg.ExpirationFromDate);
			}

			if (m_pracCaseReportDlg.ExpirationToDate == DateTime.MaxValue)
			{
				toDateString = StringManager.GetString("AllString");
			}
			else
			{
				toDateString = Utilities.GetDateString(m_pracCaseReportDlg.ExpirationToDate);
			}
			newRow["ExpirationRange"] = String.Format("{0} - {1}", fromDateString, toDateString);

			// Report options
			newRow["ReportOptions"] = m_pracCaseReportDlg.GetReportOptionsText();

			//add it to the table
			m_titleDataTable.Rows.Add(newRow);	
		}

		/// <summary>
		/// Writes the single row of display flags that the report reads to hide patient fields and
		/// choose sections.
		/// </summary>
		private void FillReportData()
		{
			if (m_reportDataTable == null)
			{
				return;
			}
			//make the row
			DataRow newRow = m_reportDataTable.NewRow();
			//fill it 
			newRow["HideSSN"] = m_pracCaseReportDlg.HidePatientSSN;
			newRow["HideChartNum"] = m_pracCaseReportDlg.HidePatChartNumber;
			newRow["HideBirthdate"] = m_pracCaseReportDlg.HidePatientBirthday;

			newRow["CondensedRpt"] = m_pracCaseReportDlg.CondensedReport;
			newRow["SubtotalsByVisit"] = m_pracCaseReportDlg.SubtotalsByVisit;
			newRow["ShowFinanceStatus"] = m_pracCaseReportDlg.FinanceStatus;
			newRow["ShowProcedures"] = m_pracCaseReportDlg.IncludeProcsForTxCase;

			//add it to the table
			m_reportDataTable.Rows.Add(newRow);	
		}

		// Keep track of all the statistics for the treatment plan
		private void UpdatePracticeStats(TxCase caseRecord)
		{
			// Both pre-authorization statuses share one counter. Statuses not listed are not
			// counted anywhere.
			switch (caseRecord.Status)
			{
				case ECaseStatus.PreAuthPrim:
				case ECaseStatus.PreAuthSec:
					this.m_preAuthorizedCases++;
					break;
				case ECaseStatus.Proposed:
					this.m_referredCases++;
					break;
				case ECaseStatus.Accepted:
					this.m_acceptedCases++;
					break;
				case ECaseStatus.Completed:
					this.m_completedCases++;
					break;
			}
		}

		// Load the appointments of the given patient if they are not loaded yet
		private void GetSecheduledData(int patId)
		{
			// Reloads only when the patient changes, so consecutive cases of the same patient
			// reuse the collection.
			if (this.m_currentPatientId != patId)
			{
				this.m_currentPatientId = patId;
				m_apptCollection = ProcAppointment.LoadByPatId(patId);
			}
		}

		/// <summary>
		/// Checks all twenty code slots of every appointment. A slot matches only if its id equals
		/// the procedure id and its type is ProcedureElement. The scan runs through every
		/// appointment and returns true if any slot matched.
		/// </summary>
		private bool IsProcScheduled(ProcedureContainer procRec)
		{
			bool procFound = false;
			
			foreach(ProcAppointment appt in this.m_apptCollection)
			{
				if (appt.CodeId1 == procRec.ProcedureId && appt.CodeType1 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId2 == procRec.ProcedureId && appt.CodeType2 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId3 == procRec.ProcedureId && appt.CodeType3 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId4 == procRec.ProcedureId && appt.CodeType4 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId5 == procRec.ProcedureId && appt.CodeType5 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId6 == procRec.ProcedureId && appt.CodeType6 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId7 == procRec.ProcedureId && appt.CodeType7 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId8 == procRec.ProcedureId && appt.CodeType8 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId9 == procRec.ProcedureId && appt.CodeType9 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId10 == procRec.ProcedureId && appt.CodeType10 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId11 == procRec.ProcedureId && appt.CodeType11 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId12 == procRec.ProcedureId && appt.CodeType12 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId13 == procRec.ProcedureId && appt.CodeType13 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId14 == procRec.ProcedureId && appt.CodeType14 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId15 == procRec.ProcedureId && appt.CodeType15 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId16 == procRec.ProcedureId && appt.CodeType16 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId17 == procRec.ProcedureId && appt.CodeType17 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId18 == procRec.ProcedureId && appt.CodeType18 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId19 == procRec.ProcedureId && appt.CodeType19 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
				else if (appt.CodeId20 == procRec.ProcedureId && appt.CodeType20 == (int) ERxCaseElement.ProcedureElement)
					procFound = true;
			}

			return procFound;
		}

		// Fill the statistics for the treatment plan
		private void FillPracticeStats()
		{
			// Writes the single statistics row. The status figures are case counts divided by the
			// patient count, so 4 accepted cases among 10 patients give 0.4, and 12 would give
			// 1.2.
			if (m_practiceStatsDataTable == null)
			{
				return;
			}

			//make the row
			DataRow newRow = m_practiceStatsDataTable.NewRow();

			// Status statistics
			if (m_totalPatientsWithCases > 0)
			{
				newRow["Accepted"] = (decimal) this.m_acceptedCases / (decimal) this.m_totalPatientsWithCases;
				newRow["PreAuth"] = (decimal) this.m_preAuthorizedCases / (decimal) this.m_totalPatientsWithCases;
				newRow["Scheduled"] = (decimal) m_totalPatientsWithScheduledCases / (decimal) m_totalPatientsWithCases;
				newRow["Completed"] = (decimal) this.m_completedCases / (decimal) this.m_totalPatientsWithCases;
				newRow["Referred"] = (decimal) this.m_referredCases / (decimal) this.m_totalPatientsWithCases;
			}
			else
			{
				newRow["Accepted"] = 0m;
				newRow["PreAuth"] = 0m;
				newRow["Scheduled"] = 0m;
				newRow["Completed"] = 0m;
				newRow["Referred"] = 0m;
			}

			// Appointment statistics
			newRow["ApptSched"] = m_totalPatientsWithScheduledCases;
			// Unscheduled is patients with cases minus patients with at least one scheduled
			// procedure, e.g. 10 - 3 = 7.
			newRow["ApptUnsched"] = m_totalPatientsWithCases - m_totalPatientsWithScheduledCases;
			newRow["ApptTotal"] = m_totalPatientsWithCases;

			// Total Tx Amount
			newRow["TotalTxAmount"] = m_totalTxPlannedAmount;

			//add it to the table
			m_practiceStatsDataTable.Rows.Add(newRow);	
		}

		/// <summary>
		/// Called by the preview dialog with a printer name. It closes the current report and
		/// builds a new one with the same fonts, column layout and dataset, then installs it in the
		/// dialog. It acts only while both dialogs exist and marks the run as QuickPrint.
		/// </summary>
		private void m_printDlg_OnRebuildReport(string printerName)
		{
			if (m_printDlg != null && m_pracCaseReportDlg != null)
			{
				if (m_practiceCaseReport != null)
				{
					m_practiceCaseReport.Close();
					m_practiceCaseReport = null;
				}
				m_practiceCaseReport = new PracticeCaseRpt();
				CRFontChanger.Launch(m_practiceCaseReport);
				this.MoveColumns(m_practiceCaseReport);
				m_practiceCaseReport.PrintOptions.PrinterName = printerName;
				m_practiceCaseReport.SetDataSource(m_practiceCaseDataset);
				m_printDlg.InternalReport = m_practiceCaseReport;

				m_printStatus = EPrintStatus.QuickPrint;
			}
		}

		/// <summary>
		/// Acts only when entry dates are not used. It relies on the object order within the two
		/// sections, where detail object 0 is the entry-date column, 1 is the procedure date, 2 to
		/// 6 follow, and 7 is last.
		/// </summary>
		private void MoveColumns(PracticeCaseRpt report)
		{
			if (!m_pracCaseReportDlg.UseEntryDate)
			{
				CrystalDecisions.CrystalReports.Engine.ReportObjects headerObj = report.ReportDefinition.Sections[ "ProcedureHeader" ].ReportObjects;
				CrystalDecisions.CrystalReports.Engine.ReportObjects detailObj = report.ReportDefinition.Sections[ "ProcedureDetails" ].ReportObjects;
				int widthToMove = detailObj[0].Width;

				// Get rid of the entry date column by making the date column the same size
				detailObj[1].Left = detailObj[0].Left;
				// Moving header object 1 left and widening it by the same amount keeps its right
				// edge fixed. For example, Left 1500 and Width 800 with 900 to move become 600 and
				// 1700.
				headerObj[1].Left -= widthToMove;
				headerObj[1].Width += widthToMove;
				// The last detail object keeps its right edge, so it takes up the freed width. For
				// example, Left 5000 and Width 1000 become 4100 and 1900.
				detailObj[7].Left -= widthToMove;
				detailObj[7].Width += widthToMove;

				for (int i = 2; i <= 6; i++)
				{
					detailObj[i].Left -= widthToMove;
					headerObj[i].Left -= widthToMove;
				}
			}
		}
	}

	/// <summary>
	/// Holder pairing a patient id with a scheduled flag. The constructor sets them to 0 and false.
	/// </summary>
	public class PatientScheduledCase
	{
		public int patId;
		public bool scheduled;

		public PatientScheduledCase()
		{
			patId = 0;
			scheduled = false;
		}
	}	
}
