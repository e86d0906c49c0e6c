/*
 * Runs the patient treatment-case report: RunReport shows the options dialog, and on OK it creates
 * a PatTxCaseRpt, picks a printer, fills a PatTreatmentCaseDataset, lays out the report columns
 * and then previews or prints. The dialog held in m_patCaseReportDlg is shared state: the fill,
 * filter and layout steps all read its options, so it must stay alive until printing ends. Filling
 * walks each treatment case and its procedures, keeps only those that pass the case and procedure
 * filters, and writes one row per table for the header, patient, column visibility, totals,
 * insurance benefits and options. When the preview's printer changes, the rebuild handler
 * recreates the report over the already-filled dataset. After each run ClearMemory resets every
 * field, keeping only the returned print status.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.POAssist.Finance;
using Rallato.PORep;
using Rallato.PORep.Finance;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.TreatmentPlan;
using Rallato.Guestimate;
using Rallato.Shared.Nondb;
using Rallato.RptArchitect.TxPlanner;
using Rallato.Persist;

using Rallato.crPrint;


namespace Rallato.RptArchitect.TxPlanner
{
	#region class PatientCaseReportBiz
	/// <summary>
	/// Fill tables, create and show report:
	/// </summary>
	public class PatientCaseReportBiz
	{
		#region private fields:
		private PrintPreviewDlg			m_printDlg;
		private PatTreatmentCaseDataset m_patTxCaseDataset;
		private DataTable				m_procedureDataTable;
		private DataTable				m_patientDataTable;
		private DataTable				m_reportDataTable;	
		private DataTable				m_displayColumnDataTable;	
		private DataTable				m_TotalsDataTable;	
		private DataTable				m_CaseDataTable;	
		private DataTable				m_PrimInsBenDataTable;	
		private DataTable				m_SecInsBenDataTable;	
		private DataTable				m_reportOptionsDataTable;	
		private PatTxCaseRpt			m_report;
		private Patient					m_pat;
		private PatientBalanceForward	m_patientBalanceForward;
		/// <summary>
		/// Case id of the last case flagged as default among the cases that passed FilterCase, or
		/// zero if there is none. Blank procedure rows take it as their CaseId.
		/// </summary>
		private int						m_defaultCaseId;
		private EPrintStatus			m_printStatus;
		/// <summary>
		/// Running sum of Amount over every included procedure. It is used for the plan and
		/// patient-pay totals only when the patient has no primary insurance.
		/// </summary>
		private decimal					m_totalFeeAmount;
		private PatientCaseReport   m_patCaseReportDlg;
		/// <summary>
		/// Aging records for the guarantor. They are loaded only when the family balance option is
		/// chosen, and only the first record is read.
		/// </summary>
		private EntityCollection m_agingRecCollection;
		#endregion
	
		#region Constructor:
		//*******************************************
		/// <summary>
		/// Constructor
		/// </summary>
		public PatientCaseReportBiz()
		{
			// Puts every field into its empty state, so a new instance starts with a status of
			// Cancelled and no tables.
			ClearMemory();
		}//end constructor
		//*******************************************
		#endregion

		//**************************************************
		/// <summary>
		/// ClearMemory
		/// </summary>
		private void ClearMemory()
		{
			// Each table is emptied before its reference is dropped. This runs in RunReport's
			// finally block, so it also covers runs that an exception cut short.
			m_printDlg		   = null;
			m_patTxCaseDataset = null;
		    if (m_procedureDataTable!=null) 
				m_procedureDataTable.Clear();
			m_procedureDataTable = null;
			if (m_patientDataTable!=null) 
				m_patientDataTable.Clear();	
			m_patientDataTable = null;
			if (m_reportDataTable!=null) 
				m_reportDataTable.Clear();	
			m_reportDataTable = null;
			if (m_displayColumnDataTable!=null) 
				m_displayColumnDataTable.Clear();	
			m_displayColumnDataTable = null;
			if (m_TotalsDataTable!=null) 
				m_TotalsDataTable.Clear();	
			m_TotalsDataTable = null;
			if (m_CaseDataTable!=null) 
				m_CaseDataTable.Clear();							
			m_CaseDataTable = null;
			if (m_PrimInsBenDataTable!=null) 
				m_PrimInsBenDataTable.Clear();							
			m_PrimInsBenDataTable = null;
			if (m_SecInsBenDataTable!=null) 
				m_SecInsBenDataTable.Clear();							
			m_SecInsBenDataTable = null;
			if (m_reportOptionsDataTable!=null) 
				m_reportOptionsDataTable.Clear();							
			m_reportOptionsDataTable = null;
			m_report		   = null;
			m_pat			   = null;
			// This also reaches the dialog when an exception skipped the cleanup at the end of
			// RunReport's try block.
			if (m_patCaseReportDlg!=null) 
				m_patCaseReportDlg.ClearMemory();
			m_patCaseReportDlg = null;
			m_patientBalanceForward	= null;	

			if (m_agingRecCollection != null)
			{
				m_agingRecCollection.Clear();
			}
			m_agingRecCollection = null;

			m_defaultCaseId	   = 0;	
			// Resets the status to Cancelled. RunReport saves its status before this call and
			// restores it afterwards.
			m_printStatus	   = EPrintStatus.Cancelled;
			m_totalFeeAmount   = 0;			
		}//end Clear memory()
		//**************************************************

		//*******************************************
		/// <summary>
		/// Run patient case report
		/// </summary>
		/// <param name="patient">patient</param>
		/// <returns>print status</returns>
		public EPrintStatus RunReport(Patient patient)
		{			
			//run the show dialog:
			m_printStatus			 = EPrintStatus.Cancelled;

			// Any exception from the dialog, the data loads or printing is shown in a message box,
			// and the status becomes Error.
			try 
			{                
				// With no patient, or a patient id of zero, there is no one to report on: no
				// dialog is shown and the run ends Cancelled.
				if (patient==null || patient.PatientId==0)
				{
					// Returning here still runs the finally block. No dialog is shown, and the
					// caller gets Cancelled.
					return m_printStatus;
				}
				else 
					m_pat = patient;	
	
				// The dialog is modal. All of its options are read after it closes, so its
				// properties are the single source of the report settings.
				m_patCaseReportDlg = new PatientCaseReport();
				m_patCaseReportDlg.ShowDialog();

				if (m_patCaseReportDlg.DialogResult == DialogResult.OK)
				{
					//create report:
					m_report		   = new PatTxCaseRpt();	

					// The balance-forward object exists only when this option is set.
					// FillPatCaseReportDataset reads it only under the same flag, so the two
					// checks must stay in step.
					if (m_patCaseReportDlg.PatientBalance)
					{
						m_patientBalanceForward = new PatientBalanceForward(
							m_pat.PatientId, m_pat.GuarantorId);
					}

					if (m_patCaseReportDlg.FamilyBalance)
					{
						m_agingRecCollection = AgingRecord.LoadInsByGuarId(m_pat.GuarantorId);
					}

					// The printer is chosen in order: the CHART/Printer app setting, then the
					// default printer of a new PrintDocument, then the first installed printer. If
					// no printer is installed, the name stays empty.
					string printerName = RegFuncs.GetAppSettingsString("CHART","Printer","");	

					if (printerName == "")  //If not defined anywhere:
					{
						System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
						printerName = pd.PrinterSettings.PrinterName;
						
						if (printerName == ""
							&& System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count>0)
						{
							printerName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[0];
						}
					}

					m_report.PrintOptions.PrinterName = printerName;

					// The dataset must be filled before GetPrintPreviewDlg, which receives it.
					// MoveColumns works on the m_report field, which is the same object passed
					// here.
					FillPatCaseReportDataset();
					CRFontChanger.Launch(m_report);					
					MoveColumns(m_report);
					m_printDlg = CR_Runner.GetPrintPreviewDlg(m_patTxCaseDataset, m_report);
					// The rebuild handler is attached only while the preview is shown or the
					// report prints, and it is removed afterwards. Removing it with a new delegate
					// works because delegates compare equal by target and method.
					m_printDlg.OnRebuildReport+=new RebuildReport(m_printDlg_OnRebuildReport);		            		
					
					if (m_patCaseReportDlg.PrintPreview==true)
					{
						// The status is set before the preview opens. A printer change inside the
						// preview runs the rebuild handler, which overwrites the status with
						// Printed.
						m_printStatus = EPrintStatus.PrintPreview ;
						m_printDlg.ShowDialog();
					}
					else 
					{
						m_printDlg.PrintToPrinter(0, 0, 0);
						m_printStatus = EPrintStatus.Printed ;
					}
					m_printDlg.OnRebuildReport-=new RebuildReport(m_printDlg_OnRebuildReport);
				}
				// This cleanup runs whether the user pressed OK or cancelled, but only when no
				// exception was thrown earlier.
				m_patCaseReportDlg.ClearMemory();
				m_patCaseReportDlg.Dispose();
			}
			catch (Exception exp)
			{
				m_printStatus = EPrintStatus.Error;
				MessageBox.Show(exp.ToString(), "error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}			
			finally 
			{
				// ClearMemory resets the status to Cancelled, so the result is kept in a local
				// variable and restored afterwards.
				EPrintStatus printStatus = m_printStatus;
				ClearMemory();
				m_printStatus = printStatus;
			}
			return m_printStatus;
		}

		//**************************************************
		/// <summary>
		/// Fill data:
		/// </summary>
		private void FillPatCaseReportDataset()
		{

			//filter some results with these objects
			InsuranceEstimator			ins			= new InsuranceEstimator(m_pat.PatientId, m_patCaseReportDlg.UseDentalPlanMaximums);
			// Every included procedure is registered with procGrp through AddProcId. The totals
			// row later reads the deductible, insurance and patient amounts from procGrp.
			ProcGroupEstimator			procGrp		= new ProcGroupEstimator(ins);
			
			m_patTxCaseDataset			= new PatTreatmentCaseDataset();
			m_reportDataTable			= m_patTxCaseDataset.Tables["ReportData"];
			// Blank rows start with empty strings or zeros, so any column left unset below holds
			// that default instead of null.
			DataRow reportRow			= GetBlankReportDataRow();
	
			reportRow["Date"]			= Utilities.GetDateString(DateTime.Today);
			reportRow["Provider"]		= m_pat.PrimaryProvider.Name_FMLT;
			reportRow["Phone"]			= m_pat.PrimaryProvider.Phone;
			reportRow["Address1"]		= m_pat.PrimaryProvider.Street;
			reportRow["Address2"]		= m_pat.PrimaryProvider.Street2;

			// The comma is added only when the city is present and at least one of state or zip is
			// present. For example, City "A", State "B", Zip "" gives "A, B ", while City "",
			// State "B", Zip "C" gives " B C".
			if (m_pat.PrimaryProvider.City.Length < 1 || (m_pat.PrimaryProvider.State.Length<1 &&  m_pat.PrimaryProvider.Zip.Length <1))
			{
				reportRow["CityStateZip"]	= string.Format("{0} {1} {2}", 
					m_pat.PrimaryProvider.City, 
					m_pat.PrimaryProvider.State,
					m_pat.PrimaryProvider.Zip);
			}
			else
			{
				reportRow["CityStateZip"]	= string.Format("{0}, {1} {2}",
					m_pat.PrimaryProvider.City, 
					m_pat.PrimaryProvider.State,
					m_pat.PrimaryProvider.Zip);
			}

			reportRow["FeeSchedName"]	= m_patCaseReportDlg.FeeScheduleName;
			m_reportDataTable.Rows.Add(reportRow);		

			m_patientDataTable			= m_patTxCaseDataset.Tables["PatientData"];
			DataRow patRow				= GetBlankPatientDataRow();
			patRow["PatName"]			= m_pat.Name_LFM;
			patRow["Birthday"]			= Utilities.GetDateString(m_pat.BirthDay);
			patRow["ChartNum"]			= m_pat.ChartNumber;
			patRow["SSNum"]				= m_pat.SSN;			
			m_patientDataTable.Rows.Add(patRow);						

			TreatmentCases	tcs = m_pat.Progress.TreatmentCases;
			// The case list is refreshed before AllCases is read, so cases loaded earlier are not
			// reused as they were.
			tcs.Refresh();
			m_CaseDataTable				= m_patTxCaseDataset.Tables["CaseData"];
			m_procedureDataTable			= m_patTxCaseDataset.Tables["ProcedureData"];
			
			foreach (TxCase tc in tcs.AllCases) 
			{
				if (FilterCase(tc)==false)
					continue;		//next case please.
				
				bool itemsAdded = false;

				// When several included cases are flagged as default, the last one wins.
				if (tc.IsDefaultCase)
					m_defaultCaseId		= tc.CaseId;

				string comment					= string.Empty;
				// The first history entry supplies the shown status, date and comment. An empty
				// history gives "None" and blanks.
				TxCaseStatusHistory[] hist		= tc.StatusHistory;

				DataRow caseRow						= GetBlankCaseDataRow();
				caseRow["CaseName"]					= tc.Description;				
				if (hist.Length == 0)
				{
					caseRow["Status"]	= "None";
					caseRow["LastUpdated"]	= "";
					comment			= "";
				}
				else
				{
					caseRow["Status"]	= hist[0].Status.ToString();
					caseRow["LastUpdated"]	= Utilities.GetDateString(hist[0].ModifiedDate);
					comment					= hist[0].Comment;
				}

				caseRow["Priority"]			= tc.Priority.ToString();

				TxFinanceDescriptionRecord financeRecord = null;
				// The finance description record is loaded only when the case links to one.
				// Otherwise the column shows "None".
				if (tc.FinanceDescId != 0)
				{
					financeRecord = new TxFinanceDescriptionRecord(
						tc.FinanceDescId);
				}

				if (financeRecord != null)
				{
					caseRow["FinanceStatus"]	= financeRecord.Description;
				}
				else
				{
					caseRow["FinanceStatus"]	= "None";					
				}

				caseRow["AdjType"]			= "?adjustment type";
				caseRow["AdjAmount"]		= -200;
				caseRow["Comment"]			= comment;

				if (tc.Note==null)
					caseRow["CaseNote"]		= "";
				else 
					caseRow["CaseNote"]		= tc.Note;

				caseRow["LinkedNames"]		= tcs.GetAlternateCaseString(tc, true);
				caseRow["CaseId"]			= tc.CaseId;

				// This sentinel date stays in place when no procedure passes the filter, so
				// FirstProcDate holds 9999-01-01 for such cases.
				DateTime earliestProcDate	= new DateTime(9999,1,1);
				
				foreach(IProgressItemContainer pic in tc.FilteredProcedures)
				{
					// Only items that are ProcedureContainer are reported. Other container types
					// in FilteredProcedures are skipped silently.
					ProcedureContainer proc = pic as ProcedureContainer;
					
					if (proc != null && FilterProcedure(proc)==true)	
					{
						itemsAdded					= true;	
						DataRow procRow				= m_procedureDataTable.NewRow();
						procRow["Date"]				= Utilities.GetDateString(proc.CreateDate,true);
						procRow["ProcDate"]			= Utilities.GetDateString(proc.Date,true);
						
						string strVisit				= "";
						// Visit numbers below 10 get a leading space so the text lines up and
						// sorts with two-digit visits. For example, 7 becomes " 7", which sorts
						// before "12".
						if (proc.TxCaseVistNumber<10) 
							strVisit=" ";
						strVisit					= strVisit + proc.TxCaseVistNumber.ToString();					
						procRow["Visit"]			= strVisit;
						procRow["Tooth"]			= proc.ToothString;
						procRow["Surface"]			= proc.Surface;
						procRow["ProcCode"]			= proc.ProcedureCode.ADACode;
						procRow["Provider"]			= proc.ProviderId;

						if (m_patCaseReportDlg.AltDescriptions==true)
							procRow["Description"]	= proc.ProcedureCode.LaymanDescription;
						else//for for layman vs. ADA.
							procRow["Description"]	= proc.ProcedureCode.Description;

						procRow["Fee"]				= proc.Amount;
						m_totalFeeAmount			= m_totalFeeAmount+proc.Amount;
						
						// Patient portion is the fee minus both insurance estimates. For example,
						// 500 − 300 − 100 = 100. The same estimates are then stored on their own
						// in PrimIns and SecIns.
						procRow["PatPortion"]		= proc.Amount - 
							procGrp.GetInsEstimator.GetPrimaryInsEstimate(proc.ProcedureId) -
							procGrp.GetInsEstimator.GetSecondaryInsEstimate(proc.ProcedureId);

						procRow["PrimIns"]       = procGrp.GetInsEstimator.GetPrimaryInsEstimate(proc.ProcedureId);
						procRow["SecIns"]        = procGrp.GetInsEstimator.GetSecondaryInsEstimate(proc.ProcedureId);

						//fee from the selected fee schedule for this procedure code:
						decimal feeAmt								= 0;
						// The fee comes from the fee schedule chosen in the dialog, narrowed to
						// short. The first matching record is used, and the fee is 0 when none
						// exists.
						EntityCollection	feesCollection						= FeeschedRecord.LoadByCodeIdAndSchedId(proc.ProcedureCodeId, (short)m_patCaseReportDlg.FeeScheduleNum);
						if (feesCollection!=null && feesCollection.Count>0)
						{
							FeeschedRecord	feeRecord							= (FeeschedRecord)feesCollection[0];
							feeAmt										= feeRecord.Amt;
						}
						procRow["FeeAmt"]							= feeAmt;

						procRow["CaseId"]			= tc.CaseId;

						m_procedureDataTable.Rows.Add(procRow);		
						// Each procedure is registered only after its row is added. This keeps the
						// procGrp totals over the same set of procedures as the table.
						procGrp.AddProcId(proc.ProcedureId);
						if (earliestProcDate>proc.Date)
						{
							earliestProcDate = proc.Date;
                        }

					}
				}//end filtered procedures.
				
				// A case with no included procedures still gets one blank procedure row carrying
				// its CaseId. This way every case row written has at least one ProcedureData row
				// with the same CaseId.
				if (itemsAdded==false)
				{					
					DataRow procRow				= GetBlankProcedureDataRow();	
                    procRow["CaseId"]			= tc.CaseId;
					m_procedureDataTable.Rows.Add(procRow);
				}

				caseRow["FirstProcDate"]	= earliestProcDate;
				m_CaseDataTable.Rows.Add(caseRow);										
			}//next case.
			// When no case passes the filter, this adds one blank row to each of the case and
			// procedure tables.
			FillAnyNullTables();

			m_displayColumnDataTable		= m_patTxCaseDataset.Tables["DisplayColumnData"];
			DataRow showFieldsRow			= m_displayColumnDataTable.NewRow();
			// Indexes 0 to 10 follow the order of the dialog's ColumnMetaData. The fee schedule
			// column's visibility comes from its own option instead.
			showFieldsRow["ShowDate"]		= GetColumnShowState(0);
			showFieldsRow["ShowVisit"]		= GetColumnShowState(1);
			showFieldsRow["ShowTooth"]		= GetColumnShowState(2);
			showFieldsRow["ShowSurface"]	= GetColumnShowState(3);
			showFieldsRow["ShowProcCode"]	= GetColumnShowState(4);
			showFieldsRow["ShowProvider"]	= GetColumnShowState(5);
			showFieldsRow["ShowDescription"]= GetColumnShowState(6);
			showFieldsRow["ShowFee"]		= GetColumnShowState(7);
			showFieldsRow["ShowPatPortion"]	= GetColumnShowState(8);
			showFieldsRow["ShowPrimIns"]	= GetColumnShowState(9);
			showFieldsRow["ShowSecIns"]		= GetColumnShowState(10);
			showFieldsRow["ShowFeeSchedule"]= m_patCaseReportDlg.FeeSchedule;
			m_displayColumnDataTable.Rows.Add(showFieldsRow);
				
			m_TotalsDataTable				= m_patTxCaseDataset.Tables["TotalsData"];
			DataRow totalsRow				= m_TotalsDataTable.NewRow();
			// With primary insurance, the totals come from procGrp. Without it, both the plan
			// total and the estimated patient pay equal the summed fees. For example, fees of 200
			// and 150 give 350 in both.
			if (procGrp.GetInsEstimator.HasPrimaryInsurance())
			{
				totalsRow["TreatmentPlan"]	= procGrp.TotalProcedureAmount();
				totalsRow["EstPatPay"]		= procGrp.PatientPortion();
			}
			else 
			{
				totalsRow["TreatmentPlan"]	= m_totalFeeAmount;
				totalsRow["EstPatPay"]		= m_totalFeeAmount;
			}
			totalsRow["Deductible"]			= procGrp.TotalDeductible();
			totalsRow["EstInsPay"]			= procGrp.TotalInsAmount();
			totalsRow["Adjustments"]		= -123;
			// This depends on RunReport having created m_patientBalanceForward under the same
			// PatientBalance flag.
			if (m_patCaseReportDlg.PatientBalance==true)
				totalsRow["PatBalance"]		= m_patientBalanceForward.GetPatBalanceForwardByDate(DateTime.Today);
			else 
				totalsRow["PatBalance"]		= 0;
			
			// The family balance is the sum of the first aging record's four buckets. For example,
			// 100 + 50 + 0 + 25 = 175. With no record, or with the option off, it is 0.
			if (m_patCaseReportDlg.FamilyBalance == true && m_agingRecCollection != null && m_agingRecCollection.Count>0)
			{
				AgingRecord agingRec = (AgingRecord)m_agingRecCollection[0];
				totalsRow["FamBalance"]		= agingRec.Aging0to30 +  
					agingRec.Aging31to60 + 
					agingRec.Aging61to90 + 
					agingRec.Aging91plus;
			}
			else 
				totalsRow["FamBalance"]		= 0;
			m_TotalsDataTable.Rows.Add(totalsRow);
							
			// The benefits come from a new estimator built with true, rather than with the
			// dialog's UseDentalPlanMaximums value used for the procedure estimates above.
			ins				= new InsuranceEstimator(m_pat.PatientId, true);
			InsuranceBenefits	primaryBenefits		= ins.PatientPrimInsBenefits;
			InsuranceBenefits	secondaryBenefits	= ins.PatientSecondaryInsBenefits;
			
			m_PrimInsBenDataTable			= m_patTxCaseDataset.Tables["PrimInsBenefits"];
			DataRow primInsBenDataRow		= m_PrimInsBenDataTable.NewRow();
			primInsBenDataRow["AnnualPlanBenefits"]		= primaryBenefits.AnnualPlanBenefits;
			primInsBenDataRow["PaidBenefitsYTD"]		= primaryBenefits.paidBenefitsYTD;
			primInsBenDataRow["PendingInsEstYTD"]		= primaryBenefits.pendingInsEstYTD;
			primInsBenDataRow["EstBenefitsRemaining"]	= primaryBenefits.EstBenefitsRemainingYTD;
			primInsBenDataRow["BenefitsExpire"]			= Utilities.GetDateString(primaryBenefits.benefitsExpire);
			primInsBenDataRow["OwedYTD_Standard"]		= primaryBenefits.StandardDeductibleOwedYTD;
			primInsBenDataRow["OwedYTD_Preventive"]		= primaryBenefits.PreventiveDeductibleOwedYTD;
			primInsBenDataRow["OwedYTD_Other"]			= primaryBenefits.OtherDeductibleOwedYTD;
			primInsBenDataRow["PrimaryIns"]				= m_pat.PrimaryInsuranceCarrier.CompanyName;
			m_PrimInsBenDataTable.Rows.Add(primInsBenDataRow);

			m_SecInsBenDataTable			= m_patTxCaseDataset.Tables["SecInsBenefits"];
			DataRow secInsBenDataRow		= m_SecInsBenDataTable.NewRow();
			secInsBenDataRow["SAnnualPlanBenefits"]		= secondaryBenefits.AnnualPlanBenefits;
			secInsBenDataRow["SPaidBenefitsYTD"]		= secondaryBenefits.paidBenefitsYTD;
			secInsBenDataRow["SPendingInsEstYTD"]		= secondaryBenefits.pendingInsEstYTD;
			secInsBenDataRow["SEstBenefitsRemaining"]	= secondaryBenefits.EstBenefitsRemainingYTD;
			secInsBenDataRow["SBenefitsExpire"]			= Utilities.GetDateString(secondaryBenefits.benefitsExpire);
			secInsBenDataRow["SOwedYTD_Standard"]		= secondaryBenefits.StandardDeductibleOwedYTD;
			secInsBenDataRow["SOwedYTD_Preventive"]		= secondaryBenefits.PreventiveDeductibleOwedYTD;
			secInsBenDataRow["SOwedYTD_Other"]			= secondaryBenefits.OtherDeductibleOwedYTD;
			secInsBenDataRow["SecondaryIns"]			= m_pat.SecondaryInsuranceCarrier.CompanyName;
			m_SecInsBenDataTable.Rows.Add(secInsBenDataRow);
			
			m_reportOptionsDataTable		= m_patTxCaseDataset.Tables["ReportOptions"];
			DataRow reportOptionsDataRow	= m_reportOptionsDataTable.NewRow();
			reportOptionsDataRow["SubtotalsByVisit"]= m_patCaseReportDlg.Subtotals;
			reportOptionsDataRow["FinanceStatus"]	= m_patCaseReportDlg.FinanceStatus;
			reportOptionsDataRow["PatBalance"]	= m_patCaseReportDlg.PatientBalance;
			reportOptionsDataRow["FamilyBalance"]= m_patCaseReportDlg.FamilyBalance;
			reportOptionsDataRow["FeeSched"]	= m_patCaseReportDlg.FeeSchedule;
			// Each Show flag is the inverse of its dialog option, so a checked option hides the
			// field.
			reportOptionsDataRow["ShowSSN"]		= !m_patCaseReportDlg.PatientSSN;
			reportOptionsDataRow["ShowChartNum"]= !m_patCaseReportDlg.PatChartNumber;
			reportOptionsDataRow["ShowBirthday"]= !m_patCaseReportDlg.PatientBirthday;
			reportOptionsDataRow["Country"]		= "Canada";
			m_reportOptionsDataTable.Rows.Add(reportOptionsDataRow);			
		}
        //*********************************
		/// <summary>
		/// get visible state (indicates whether or not visible)
		/// </summary>
		/// <param name="index">index</param>
		/// <returns>true if checkbox is checked</returns>
		private bool GetColumnShowState(int index)
		{

			// The element at this index of the dialog's metadata is cast without a check. The
			// column counts as shown only when its state is exactly Visible.
			DUGMetaDataElement mde		= (DUGMetaDataElement) m_patCaseReportDlg.ColumnMetaData[index];
			bool state					= false;
			if (mde.ColumnState == EDefaultColumnState.Visible)
			{
				state					= true;
			}			
			return state;
		}

		//**********************************
		/// <summary>
		/// filter case:
		/// </summary>
		/// <param name="caseRecord">case</param>
		/// <returns>true if included</returns>
		private bool FilterCase(TxCase caseRecord)
		{			
			// A case is kept only if its finance expiration date lies within the dialog's range,
			// both ends included. Priority and status are then checked only when "all" is not
			// chosen. Once a check excludes the case, the later checks are skipped.
			bool including = true;

			if (caseRecord.FinanceExpirationDate < m_patCaseReportDlg.ExpDateFrom)
				including = false;
			
			if (including ==true && caseRecord.FinanceExpirationDate > m_patCaseReportDlg.ExpDateTo)
				including = false;

			if (including ==true && m_patCaseReportDlg.CasePriorityAll == false)			
				including = m_patCaseReportDlg.CasePriorityItemSelected(caseRecord.Priority);
								
			if (including ==true && m_patCaseReportDlg.CaseStatusAll == false)			
				including = m_patCaseReportDlg.IsCaseStatusSelected(caseRecord.Status);

			return including;
		}

		//******************************************
		/// <summary>
		/// procedure filters:
		/// </summary>
		/// <param name="procedure">procedure</param>
		/// <returns>true of it should be included</returns>
		private bool FilterProcedure(ProcedureContainer procedure)
		{
			bool including	= true;
			
			DateTime checkDate;
			// The EntryDate option switches the date range test from the procedure date to its
			// creation date. MoveColumns swaps the two date columns under the same option.
			if (m_patCaseReportDlg.EntryDate)
			{
				checkDate			= procedure.CreateDate;
			}
			else
			{
				checkDate			= procedure.Date;
			}

			if (checkDate < m_patCaseReportDlg.ProcDateFrom)
				including = false;

			if (checkDate > m_patCaseReportDlg.ProcDateTo)
				including = false;

			// The provider bounds compare ids ignoring case, and each bound is ignored when it
			// equals the resource's "AllString" value. For example, with From "B" and To "D",
			// provider "C" is kept, while "A" and "E" are dropped.
			if (m_patCaseReportDlg.ProviderFrom != StringManager.GetString("AllString"))
			{				
				if (string.Compare(m_patCaseReportDlg.ProviderFrom, procedure.ProviderId, true) > 0)
					including = false;
			}

			if (m_patCaseReportDlg.ProviderTo != StringManager.GetString("AllString"))
			{
				if (string.Compare(m_patCaseReportDlg.ProviderTo, procedure.ProviderId, true) < 0)
				{
					including = false;
				}
			}

            // Completed procedures are dropped only when the dialog asks to exclude them.
            if (including == true 
				&& procedure.ChartStatus == EChartStatus.Completed 
				&& m_patCaseReportDlg.ExcludeCompleted == true)
			{
				including = false;
			}

			return including;
		}

		/// <summary>
		/// Called when printer changes.
		/// 
		///   New Printer & regenerate report on change. 
		///   </summary>
		/// <param name="printerName"></param>
		private void m_printDlg_OnRebuildReport(string printerName)
		{
			// The handler does nothing once the dialog or preview has been cleared. The old report
			// is closed before it is replaced.
			if (m_printDlg!=null && m_patCaseReportDlg!=null)
			{
				if (m_report!=null)
					m_report.Close();

				m_report			= new PatTxCaseRpt();	
				m_report.PrintOptions.PrinterName = printerName;	
				CRFontChanger.Launch(m_report);
				MoveColumns(m_report);
				// The rebuilt report binds to the dataset that was already filled, so no data is
				// reloaded. Only the printer, fonts and column layout are reapplied.
				m_report.SetDataSource(m_patTxCaseDataset);
				m_printDlg.InternalReport = m_report;
				// After any rebuild, RunReport returns Printed, even though the run started as a
				// preview.
				m_printStatus			= EPrintStatus.Printed ;
			}
		}

		/// <summary>
		/// Move Columns around depending on the options of the report:
		/// </summary>
		private void MoveColumns(PatTxCaseRpt report)
		{
			//make an array the same size as the metadatacollection
			//for original positions:
			//make an index array for the order of the columns.
			ReportObjects roC			= m_report.Section8.ReportObjects;
			// These lists hold the report objects of four report sections, addressed by position.
			// The code reads m_report, not the report parameter; both are the same object at every
			// call site.
			ReportObjects roS			= m_report.Section3.ReportObjects;
			ReportObjects roA			= m_report.Section10.ReportObjects;
			ReportObjects roP			= m_report.Section7.ReportObjects;
			// The gap between columns is the width of the summary section's object 13. The first
			// column starts two gaps from the left edge.
			int defaultWidth				= roS[13].Width;
			int startLeft					= defaultWidth * 2;
			// The metadata is cloned so that appending the fee schedule element leaves the
			// dialog's own collection unchanged.
			DUGMetaData mdc					= m_patCaseReportDlg.ColumnMetaData.DeepClone();

			EDefaultColumnState mstate		= EDefaultColumnState.Visible;
			if (m_patCaseReportDlg.FeeSchedule==false)
				mstate						= EDefaultColumnState.NotVisible;
			mdc.Add(new DUGMetaDataElement("FeeSchedule", "Fee Schedule", mstate, 11, 30));
	
			int[] newIndexArray				= new int[mdc.Count]; 
			int[] oldIndexArray				= new int[mdc.Count]; 
			int i							= 0;

			int descriptionIndex			= 7;
			int descriptionIndexS			= 7;
			int indexII						= 0;
			// First pass: metadata element i maps to report object i + 1, and object 7 is the
			// description. The width of each hidden column is added to the description objects so
			// they fill the freed space. Hiding element 0 also gives object 0's width to the
			// description.
			for (i=0; i<mdc.Count; i++)
			{
				DUGMetaDataElement mde	= (DUGMetaDataElement) mdc[i];	
				indexII					= i + 1;

				bool visible = false;
				if (mde.ColumnState == EDefaultColumnState.Visible)
					visible = true;

				if (visible == false)
				{
					roC[descriptionIndex].Width += roC[indexII].Width;
					roS[descriptionIndexS].Width += roS[indexII].Width;
					roA[0].Width				+= roS[indexII].Width;
					roP[0].Width				+= roS[indexII].Width;
						
					if (i==0)	//procedure code and combination
					{
						roC[descriptionIndex].Width += roC[0].Width;
						roS[descriptionIndexS].Width += roS[0].Width;
						roA[0].Width				+= roS[0].Width;
						roP[0].Width				+= roS[0].Width;
					}
				}

				oldIndexArray[i]			= mde.OriginX;
				newIndexArray[i]			= i;
			}
			// This inverts the OriginX values into a display order. For example, OriginX values
			// [2,0,1] give newIndexArray [1,2,0]. A position that no element claims keeps the
			// value it was given in the first pass.
			for (i=0; i<mdc.Count; i++)
			{
				int	j						= 0;
				for (j=0; j<mdc.Count; j++)
				{
					if (oldIndexArray[j]==i)
						newIndexArray[i]	= j;
				}
			}
			//loop through metaDatacollection:
			int offsetC						= 0;
			int offsetS						= 0;			
			// Second pass: the visible columns are placed left to right in display order. Each
			// column advances startLeft by its width plus one gap. When element 0 is visible,
			// object 0 is placed just before it.
			for (i=0; i<mdc.Count; i++)
			{
				DUGMetaDataElement mde	= (DUGMetaDataElement) mdc[ newIndexArray[i] ];	
				indexII					= newIndexArray[i] + 1;

				bool visible = false;
				if (mde.ColumnState == EDefaultColumnState.Visible)
					visible = true;

				if (visible == true)
				{
					if (newIndexArray[i] == 0)
					{
						//procedure code and combination
						roC[0].Left		= startLeft;
						roS[0].Left		= startLeft;
						startLeft		+= roC[0].Width;
						startLeft		+= defaultWidth;		
					}

					roC[indexII].Left	= startLeft;
					roS[indexII].Left	= startLeft;

					// For alt. columns, and dealing with procedure code offset:
					offsetC				= indexII - descriptionIndex;
					offsetS				= indexII - descriptionIndex;
					if (offsetC>=0) //don't put code desription before code:
						roA[ offsetC ].Left	= startLeft;
					if (offsetS>=0)
						roP[ offsetS ].Left	= startLeft;

					startLeft		+= roC[indexII].Width;
					startLeft		+= defaultWidth;							
				}
			}
		
			//Reverse the date and entry date order
			if (m_patCaseReportDlg.EntryDate == true)
			{				
				// Under the entry-date option, objects 0 and 1 trade left positions. In the
				// summary section, object 0 also moves one gap further right.
				int dateLeftX			= roC[0].Left;
				roC[0].Left				= roC[1].Left;
				roC[1].Left				= dateLeftX;

				dateLeftX				= roS[0].Left;
				roS[0].Left				= roS[1].Left + defaultWidth;
				roS[1].Left				= dateLeftX;
			}
		}//end move columns function.

		//*********************************
		/// <summary>
		/// get blank row for report data
		/// </summary>
		/// <returns>blank row...</returns>
		private DataRow GetBlankReportDataRow()
		{
			// The blank report row gives every header column an empty string so the report never
			// reads null there.
			DataRow reportRow			= m_reportDataTable.NewRow();
			reportRow["Date"]			= "";
			reportRow["Provider"]		= "";
			reportRow["Phone"]			= "";
			reportRow["Address1"]		= "";
			reportRow["Address2"]		= "";
			reportRow["CityStateZip"]	= "";
			reportRow["FeeSchedName"]	= "";
			return reportRow;
		}

		//*********************************
		/// <summary>
		/// get blank row for patient data
		/// </summary>
		/// <returns>blank row...</returns>
		private DataRow GetBlankPatientDataRow()
		{
			DataRow patRow				= m_patientDataTable.NewRow();
			patRow["PatName"]			= "";
			patRow["Birthday"]			= "";
			patRow["ChartNum"]			= "";
			patRow["SSNum"]				= "";
			return patRow;
		}

		//*********************************
		/// <summary>
		/// get blank row for caseData
		/// </summary>
		/// <returns>blank row...</returns>
		private DataRow GetBlankCaseDataRow()
		{
			DataRow caseRow						= m_CaseDataTable.NewRow();
			caseRow["CaseName"]					= "";				
			caseRow["Status"]					= "";
			caseRow["LastUpdated"]				= "";
			caseRow["Priority"]					= "";
			caseRow["FinanceStatus"]			= "";
			caseRow["AdjType"]					= "";
			caseRow["AdjAmount"]				= 0;
			caseRow["Comment"]					= "";
			caseRow["CaseNote"]					= "";
			caseRow["LinkedNames"]				= "";
			caseRow["CaseId"]					= 0;
			// A blank case row uses DateTime.MaxValue. Filled case rows instead use the 9999-01-01
			// sentinel when they have no procedures.
			caseRow["FirstProcDate"]			= DateTime.MaxValue;
			return caseRow;
		}

		//*********************************
		/// <summary>
		/// get blank row for procedureData
		/// </summary>
		/// <returns>blank row...</returns>
		private DataRow GetBlankProcedureDataRow()
		{
			DataRow procRow					= m_procedureDataTable.NewRow();
			procRow["Date"]					= "";
			procRow["ProcDate"]				= "";
			procRow["Visit"]				= "";
			procRow["Tooth"]				= "";
			procRow["Surface"]				= "";
			procRow["ProcCode"]				= "";
			procRow["Provider"]				= "";
			procRow["Description"]			= "";
			procRow["Fee"]					= 0;						
			procRow["PatPortion"]			= 0;	
			procRow["PrimIns"]				= 0;
			procRow["SecIns"]				= 0;
			procRow["FeeAmt"]				= 0;
			// Blank procedure rows default to the default case id, which is zero when no default
			// case passed the filter. The per-case blank rows overwrite it with their own CaseId.
			procRow["CaseId"]				= m_defaultCaseId;
			return procRow;
		}

		//*********************************
		/// <summary>
		/// Fill Any Null Tables, Missing than so they don't crash
		/// things.
		/// </summary>
		/// 
		private void FillAnyNullTables()
		{
			// This ensures the procedure and case tables each hold at least one row before the
			// report is built.
			if (m_procedureDataTable.Rows.Count == 0)
			{
				m_procedureDataTable.Rows.Add(GetBlankProcedureDataRow());
			}

			if (m_CaseDataTable.Rows.Count == 0)
			{
				m_CaseDataTable.Rows.Add(GetBlankCaseDataRow());
			}
		}

	}//end class
		#endregion
}
