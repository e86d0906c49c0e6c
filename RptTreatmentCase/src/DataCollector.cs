/*
 * Gathers everything a treatment case report prints for one patient and case. The sources are the
 * report dialog's settings, the patient and case records, the insurance estimators and stored
 * records. The results are held in fields that the report reads back through the getters.
 * FillDataMembers is the entry point: it stores its arguments, then runs the fill steps in a fixed
 * order, because later steps read fields and estimators that earlier ones set. Tooth chart,
 * patient education, signature and snapshot images are written as PNG files to the temporary
 * folder, and the report receives only their paths. A per-instance counter numbers those files so
 * their names differ.
 */
using System;
using System.Collections;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Chart.Engine2D;
using Rallato.POAssist;
using Rallato.POAssist.Finance;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Consents;
using Rallato.PORep.Finance;
using Rallato.PORep.PatientEd;
using Rallato.PORep.Signature;
using Rallato.PORep.TreatmentPlan;
using Rallato.Shared;
using Rallato.Shared.Nondb;
using Rallato.Guestimate;
using Rallato.ReportBase;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Drawing2D;
using Microsoft.Ink;
using Rallato.PORep.Operatory;

namespace RptTreatmentCase
{
	/// <summary>
	/// DataCollector implements the IGatheredData interface using temporary 
	/// file storage.
	/// </summary>
	public class DataCollector : IGatheredData
	{
		// Local data members
		private Patient m_patient = null;
		private TxCase m_currentCaseRecord = null;
		private ITxCaseDialog m_treatmentCaseDialog = null;
		private ArrayList m_patEdTopicArray = null;
		/// <summary>
		/// Topic ids already placed in the patient education output; TopicWasAdded both checks and
		/// extends this list, so each topic is added at most once.
		/// </summary>
		private ArrayList m_patEdAddedTopics = null;

		// Number of image files that are saved
		private int m_imageFileCount = 0;

		// Used to track amount of procedures in case record
		private decimal m_totalCaseAmount = new decimal(0);
	
		/// <summary>
		/// Reassigned in FillDataMembers: first built for the case and wrapped by the group
		/// estimator, then rebuilt from the patient id alone for the benefit figures.
		/// </summary>
		private Rallato.Guestimate.InsuranceEstimator m_insEstimator;
		private Rallato.Guestimate.ProcGroupEstimator m_groupInsEstimator;

		/// <summary>
		/// Cache of all topic records, loaded on the first findTopic call and reused by every later
		/// lookup.
		/// </summary>
		private EntityCollection m_patEdTopics;
		private PatientBalanceForward m_patientBalanceForward;
		private EntityCollection m_agingRecCollection;

		private ReportInfo m_reportInfo;
		private ReportOptions m_reportOptions;
		private AppearanceOptions m_appearanceOptions;
		private ProcedureDisplayOptions m_procedureDisplayOptions;
		/// <summary>
		/// After FillProcedureData this holds only the procedures that passed FilterProcedureRec,
		/// in case order, with no null slots.
		/// </summary>
		private ProcedureData[] m_procedureDataArray;
		private ProcedureTotals m_procedureTotals;
		private TxCaseTotals m_txCaseTotals;
		
		private InsuranceBenefits m_primaryInsuranceBenefits;
		private InsuranceBenefits m_secondaryInsuranceBenefits;

		private TxCaseData m_txCaseData;
		private ArrayList m_patientEducationArray;
		private ArrayList m_signedConsentArray;
		private Snapshot[] m_snapshotArray;



		/// <summary>
		/// Creates the output objects that the fill methods write into; the procedure data,
		/// procedure totals and snapshot array stay unset until FillDataMembers runs.
		/// </summary>
		public DataCollector()
		{
			m_reportInfo = new ReportInfo();
			m_reportOptions = new ReportOptions();
			m_appearanceOptions = new AppearanceOptions();
			m_procedureDisplayOptions = new ProcedureDisplayOptions();
			m_txCaseTotals = new TxCaseTotals();
			m_primaryInsuranceBenefits = new InsuranceBenefits();
			m_secondaryInsuranceBenefits = new InsuranceBenefits();
			m_txCaseData = new TxCaseData();
			m_patientEducationArray = new ArrayList();
			m_signedConsentArray = new ArrayList();
			m_snapshotArray = null;
			m_agingRecCollection = null;
			m_patEdTopicArray = null;
			m_patEdAddedTopics = new ArrayList();

            // Clean up upon construction.
            Utilities.PrepareTempFolder();
        }

        
        /// <summary>
        /// Forces large arrays to null to aid memory clean up.
        /// </summary>
		public void ClearMemory()
		{
			// Every field a getter returns is set to null here, so the getters return null
			// afterwards.
			m_patient = null;
			m_currentCaseRecord = null;
			m_treatmentCaseDialog = null;
			m_patEdTopicArray = null;
			m_patEdAddedTopics = null;
			m_insEstimator = null;
			m_groupInsEstimator = null;
			m_patEdTopics = null;
			m_patientBalanceForward = null;
			m_agingRecCollection = null;
			m_reportInfo = null;
			m_reportOptions = null;
			m_appearanceOptions = null;
			m_procedureDisplayOptions = null;
			m_procedureDataArray = null;
			m_procedureTotals = null;
			m_txCaseTotals = null;
			m_primaryInsuranceBenefits = null;
			m_secondaryInsuranceBenefits = null;
			m_txCaseData = null;
			m_patientEducationArray = null;
			m_signedConsentArray = null;
			m_snapshotArray = null;
		}

        
        /// <summary>
        /// Fills the report data members.
        /// </summary>
		public void FillDataMembers(ITxCaseDialog treatmentCaseDialog,
			Patient patient,
			TxCase currentCaseRecord,
			ArrayList snapshotList,
			ArrayList patEdTopicArray)
		{
			// The arguments are stored first because every fill step reads them from the fields;
			// the dialog, patient and case are dereferenced without null checks.
			m_treatmentCaseDialog = treatmentCaseDialog;
			m_patient = patient;
			m_currentCaseRecord = currentCaseRecord;
			m_patEdTopicArray = patEdTopicArray;
			
			// FillReportInfo must run before FillCaseData, which copies the tooth image path that
			// FillReportInfo sets.
			FillReportInfo();
			FillReportOptions();
			FillCaseData();
			FillAppearanceOptions();
			FillProcedureDisplayOptions();

			// The estimators are built before FillProcedureData, which reads each procedure's
			// estimate through the group estimator and then adds the procedure to it.
			m_insEstimator = new InsuranceEstimator(null, m_patient.PatientId, m_currentCaseRecord.CaseId, m_treatmentCaseDialog.UseDentalPlanMaximums);
			m_groupInsEstimator = new ProcGroupEstimator( m_insEstimator ); 

			// The balance source and aging records are loaded only when shown; FillTotalsData
			// reads them under the same dialog flags.
			if (m_treatmentCaseDialog.ShowPatBalance)
			{
				m_patientBalanceForward = new PatientBalanceForward(m_patient.PatientId,m_patient.GuarantorId);
			}
			if (m_treatmentCaseDialog.ShowFamilyBalance)
			{
				m_agingRecCollection = AgingRecord.LoadInsByGuarId(m_patient.GuarantorId);
			}

			// FillTotalsData needs the case amount and procedure totals that FillProcedureData
			// accumulates, so these two calls can't be swapped.
			FillProcedureData();
			FillTotalsData(m_groupInsEstimator);
			
			// The second estimator, built from the patient id alone, supplies the year-to-date
			// benefit figures; the group estimator keeps the case estimator it was given.
			m_insEstimator = new InsuranceEstimator(null, m_patient.PatientId, true);
			Rallato.Guestimate.InsuranceBenefits primInsBenes = m_insEstimator.PatientPrimInsBenefits;
			Rallato.Guestimate.InsuranceBenefits famPrimInsBenes = m_insEstimator.FamilyPrimInsBenefits;
			FillInsuranceBenefits(m_primaryInsuranceBenefits, primInsBenes, famPrimInsBenes);
			m_primaryInsuranceBenefits.insuranceName = m_patient.PrimaryInsuranceCarrier.CompanyName;

			Rallato.Guestimate.InsuranceBenefits secInsBenes = m_insEstimator.PatientSecondaryInsBenefits;
			Rallato.Guestimate.InsuranceBenefits famSecInsBenes = m_insEstimator.FamilySecondaryInsBenefits;
			FillInsuranceBenefits(m_secondaryInsuranceBenefits, secInsBenes, famSecInsBenes);
			m_secondaryInsuranceBenefits.insuranceName = m_patient.SecondaryInsuranceCarrier.CompanyName;

			FillSignedConsentArray();
			FillSnapshotsData(snapshotList);

			// Runs after FillProcedureData so topics linked to the case's procedures come first;
			// topics chosen in the dialog are then added only if not already present.
			AddPatEducationArray();
		}
		
		#region IGathered Members

		/// <summary>
		/// Each getter hands back the field itself, so the caller shares the very object that the
		/// fill methods wrote.
		/// </summary>
		public ReportInfo GetReportInfo()
		{
			return m_reportInfo;
		}

		public ReportOptions GetReportOptions()
		{
			return m_reportOptions;
		}

		public AppearanceOptions GetAppearanceOptions()
		{
			return m_appearanceOptions;
		}

		public ProcedureDisplayOptions GetProcedureDisplayOptions()
		{
			return m_procedureDisplayOptions;
		}

		public ProcedureData[] GetProcedureDataArray()
		{
			return m_procedureDataArray;
		}

		public ProcedureTotals GetProcedureTotals()
		{
			return m_procedureTotals;
		}

		public TxCaseTotals GetTxCaseTotals()
		{
			return m_txCaseTotals;
		}
	
		public InsuranceBenefits GetPrimInsuranceBenefits()
		{
			return m_primaryInsuranceBenefits;
		}

		public InsuranceBenefits GetSecInsuranceBenefits()
		{
			return m_secondaryInsuranceBenefits;
		}

		public TxCaseData GetTxCaseData()
		{
			return m_txCaseData;
		}

		public ArrayList GetPatientEducationArray()
		{
			return m_patientEducationArray;
		}
		
		public ArrayList GetSignedConsentArray()
		{
			return m_signedConsentArray;
		}

		public Snapshot[] GetSnapshotArray()
		{
			return m_snapshotArray;
		}
		#endregion IGathered Members

        #region Fill Data Members
	
		// Some of the local members that are being filled here,
		// include the ReportInfo structure, publicity informatiom, 
		// patient-specific information, and other.

		private void FillReportInfo()
		{
			#region fill private zone
			// Provider name, phone and address come from the patient's primary provider, while the
			// web and e-mail addresses come from the dialog.
			m_reportInfo.provName =  m_patient.PrimaryProvider.Name_FMLT;
			m_reportInfo.provPhone = m_patient.PrimaryProvider.Phone;
			m_reportInfo.provAddress1 = m_patient.PrimaryProvider.Street;
			m_reportInfo.provAddress2 = m_patient.PrimaryProvider.Street2;
			string theCity = m_patient.PrimaryProvider.City;
			string theState = m_patient.PrimaryProvider.State;
			string theZip = m_patient.PrimaryProvider.Zip;
			m_reportInfo.provCity = theCity;
			m_reportInfo.provState = theState;
			m_reportInfo.provZip = theZip;
			m_reportInfo.provWebAddress = m_treatmentCaseDialog.WebAddress;
			m_reportInfo.provEMailAddress = m_treatmentCaseDialog.EmailAddress;
			#endregion fill private zone
			
			#region fill patient zone
			m_reportInfo.patName = m_patient.Name_FML;
			m_reportInfo.patBirthdate = Utilities.GetDateString(m_patient.BirthDay);
			m_reportInfo.patChartNum = m_patient.ChartNumber;
			m_reportInfo.patSSN = m_patient.SSN;
			#endregion fill patient zone

			#region case stuff to fill
			m_reportInfo.caseName = m_currentCaseRecord.Description;
            // The tooth chart is drawn to a temporary PNG here; an empty path comes back when
            // drawing fails.
            string toothFileName = CreateToothImage();
			m_reportInfo.toothImagePath = toothFileName;
			#endregion case stuff to fill
			

		} //end FillReportInfo
		
		/// <summary>
		/// Paints the dental chart for the current case into a 1240 by 767 bitmap and saves it
		/// through CopyImageFile. Any exception is written to the console and leaves the returned
		/// path empty, so the report continues without the chart.
		/// </summary>
		private string CreateToothImage()
		{
			string toothFileName = "";
			try
			{
				IChartEngine chart = TxCaseUtilities.Get2DChartEngine();
                int imageWidth = 1240;
                int imageHeight = 767;
                Bitmap bitmap = new Bitmap(imageWidth, imageHeight);
                float dpiX = bitmap.HorizontalResolution;
				float dpiY = bitmap.VerticalResolution;
				// Mono gives a new bitmap no resolution (0); the screen's 96 dpi is meant.
				if (dpiX <= 0 || dpiY <= 0) dpiX = dpiY = 96f;
                // At 96 dpi this sets 144 by 144 before painting; the later change to 300 dpi
                // alters only the stored resolution, not the pixel count of the saved image.
                bitmap.SetResolution(dpiX * 1.5f, dpiY * 1.5f);

                // The filter keeps the case's treatment plan, existing work and conditions. It
                // keeps completed work only when the dialog doesn't exclude completed procedures,
                // which matches FilterProcedureRec.
                ReportProgressFilter filter = new ReportProgressFilter(m_patient.Progress.Items);
				filter.ViewByCase = m_currentCaseRecord;
				filter.ViewTreatementPlan = true;
				filter.ViewProgressNotes = false;
				filter.ViewExistingWork = true;
				filter.ViewExams = false;
				filter.ViewConditions = true;
				filter.ViewCompletedWork = !m_treatmentCaseDialog.ExcludeCompletedProcs;
				filter.ViewClinicalNotes = false;

				((Rallato2DTeethControl)chart).SetTeethImageSet(m_treatmentCaseDialog.TeethStyle);

				// The chart draws the mouth view that the filter derives from the patient's
				// progress items.
				chart.Mouth = filter.MouthFilter;
				
				chart.PaintToBitmap( bitmap );
				bitmap.SetResolution(300f, 300f);
				toothFileName = CopyImageFile(bitmap);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			return toothFileName;
		}

		private void FillReportOptions()
		{
			// Each option copies a dialog flag; the three Hide settings are inverted into show
			// flags.
			m_reportOptions.ShowTxPlanTotal = m_treatmentCaseDialog.ShowTxPlanTotal;
			m_reportOptions.ShowFeeExpirationDate = m_treatmentCaseDialog.ShowFeeExpirationDate;
			m_reportOptions.showFinanceStatus = m_treatmentCaseDialog.ShowFinanceStatus;
			m_reportOptions.showPatBalance = m_treatmentCaseDialog.ShowPatBalance;
			m_reportOptions.showFamilyBalance = m_treatmentCaseDialog.ShowFamilyBalance;
			m_reportOptions.showCaseNote = m_treatmentCaseDialog.ShowTxCaseNote;
			m_reportOptions.printSubtotals = m_treatmentCaseDialog.PrintSubtotals;
			m_reportOptions.showSSNum = m_treatmentCaseDialog.ShowSSN;
			m_reportOptions.showChartNum = m_treatmentCaseDialog.ShowChartNum;
			m_reportOptions.showBirthday = m_treatmentCaseDialog.ShowBirthday;
			m_reportOptions.showSnapshots = m_treatmentCaseDialog.ShowSnapshots;
			m_reportOptions.showSignedConsent = m_treatmentCaseDialog.ShowSignedConsent;
			m_reportOptions.showGraphicChart = m_treatmentCaseDialog.ShowGraphicChart;
			m_reportOptions.showPatEd = m_treatmentCaseDialog.ShowPatEducation;
			m_reportOptions.showProcNotes = m_treatmentCaseDialog.IncludeProcNotes;
			m_reportOptions.showFamilyBenefits = !(m_treatmentCaseDialog.HideFamBenefits);
			m_reportOptions.showDentalInsBenefits = !(m_treatmentCaseDialog.HideInsBenefits);
			m_reportOptions.showInsEstimates = !(m_treatmentCaseDialog.HideInsEstimates);
			m_reportOptions.printPreview = m_treatmentCaseDialog.PrintPreview;
		}

		private void FillAppearanceOptions()
		{
			m_appearanceOptions.topMargin = m_treatmentCaseDialog.TopMargin;
			m_appearanceOptions.bottomMargin = m_treatmentCaseDialog.BottomMargin;
			m_appearanceOptions.useCoverPage = m_treatmentCaseDialog.UseCoverPage;
			m_appearanceOptions.headerColor1 = m_treatmentCaseDialog.HeaderColor1;
			m_appearanceOptions.headerColor2 = m_treatmentCaseDialog.HeaderColor2;
			m_appearanceOptions.subHeaderColor = m_treatmentCaseDialog.SubHeaderColor;
			m_appearanceOptions.fontColor = m_treatmentCaseDialog.FontColor;
			m_appearanceOptions.headerFontColor = m_treatmentCaseDialog.HeaderFontColor;
			m_appearanceOptions.ReportStyle = m_treatmentCaseDialog.ReportStyle;
			m_appearanceOptions.logoImageFileName = "LogoImage.png";
		}

		private void FillProcedureDisplayOptions() 
		{
			m_procedureDisplayOptions.showDate = m_treatmentCaseDialog.ShowColumnDate;
			m_procedureDisplayOptions.showVisit = m_treatmentCaseDialog.ShowColumnVisit;
			m_procedureDisplayOptions.showTooth = m_treatmentCaseDialog.ShowColumnTooth;
			m_procedureDisplayOptions.showSurface = m_treatmentCaseDialog.ShowColumnSurface;
			m_procedureDisplayOptions.showProcCode = m_treatmentCaseDialog.ShowColumnProcedureCode;
			m_procedureDisplayOptions.showProvider = m_treatmentCaseDialog.ShowColumnProvider;
			m_procedureDisplayOptions.showDescription = m_treatmentCaseDialog.ShowColumnDescription;
			m_procedureDisplayOptions.showProcAmount = m_treatmentCaseDialog.ShowColumnProcAmount;
			m_procedureDisplayOptions.showPatPortion = m_treatmentCaseDialog.ShowColumnPatientPortion;
			m_procedureDisplayOptions.showPrimInsPortion = m_treatmentCaseDialog.ShowColumnPrimInsPortion;
			m_procedureDisplayOptions.showSecInsPortion = m_treatmentCaseDialog.ShowColumnSecInsPortion;
			m_procedureDisplayOptions.showFeeSchedule = m_treatmentCaseDialog.CompareToFee;

			string feeScheduleName = m_treatmentCaseDialog.FeeScheduleName;
			int FeesSchedNum = 0;
			// A name whose fourth character is a dot has its first three characters parsed as a
			// schedule number; a parse failure falls back to 0.
			if (feeScheduleName.Length > 3 && feeScheduleName[3] == '.')
			{
				try
				{
					FeesSchedNum = int.Parse(feeScheduleName.Substring(0, 3));
				}
				catch (Exception)
				{
					FeesSchedNum = 0;
				}
			}
			
			// Example: "012.Standard" parses to 12 and becomes "Fee - 12", while "000.Base" or
			// "ABC.Base" give 0 and keep their full name.
			if (feeScheduleName.Length > 1 && FeesSchedNum > 0)
			{
				feeScheduleName = "Fee - " + FeesSchedNum.ToString();
			}
			m_procedureDisplayOptions.feeScheduleName = feeScheduleName;
		}

		/// <summary>
		/// procedureData fields that aren't covered here:
		/// completed
		/// procAmount
		///	primIns
		/// secIns
		/// patPortion
		/// feeSched
		/// visitTotals
		/// </summary>
		private void FillProcedureData()
		{
			// The case amount and procedure totals start over on each call, since FillTotalsData
			// reads them afterwards.
			m_totalCaseAmount = new decimal(0);
			m_procedureTotals = new ProcedureTotals();
			
			if (m_currentCaseRecord != null)
			{
				int ix = 0;
				int procArrayIndex = 0;
				VisitTotals visitTotalsData = new VisitTotals();
				
				// The array is first sized to every filtered procedure so that slot ix matches
				// procedure ix; rejected slots stay null and are squeezed out below.
				m_procedureDataArray = new ProcedureData[ m_currentCaseRecord.FilteredProcedures.Length ];
				for (ix = 0; ix < m_currentCaseRecord.FilteredProcedures.Length; ix++)
				{
					ProcedureContainer p = (ProcedureContainer)m_currentCaseRecord.FilteredProcedures[ix];

					// A new running total starts whenever the visit number differs from that of
					// the last accepted procedure. Procedures of one visit share one VisitTotals
					// object, so after the loop each of them points at that visit's full totals. A
					// visit that reappears after a different one gets a fresh object.
					if (p.TxCaseVistNumber != visitTotalsData.VisitNumber)
					{
						visitTotalsData = new VisitTotals();
					}

					if (FilterProcedureRec(p))
					{
						AddProcedureRecToArray(p, m_groupInsEstimator, ix, visitTotalsData);
						// The procedure joins the group estimator only after
						// AddProcedureRecToArray has read its own estimate.
						m_groupInsEstimator.AddProcId(p.ProcedureId);

						AddPatEducationInfo(p.ProcedureCodeId);
						procArrayIndex++;
					}
					else
					{
						m_procedureDataArray[ix] = null;
					}
				}//end for

				// Example: with five procedures and slots 1 and 3 rejected, procArrayIndex ends at
				// 3, and the copy keeps slots 0, 2 and 4 in that order.
				ProcedureData[] tempProcedureData = 
					new ProcedureData[procArrayIndex];
				
				procArrayIndex = 0;
				for (ix = 0; ix < m_procedureDataArray.Length; ix++)
				{
					if (m_procedureDataArray[ix] != null)
					{
						tempProcedureData[procArrayIndex] = m_procedureDataArray[ix];
						procArrayIndex++;
					}
				}

				m_procedureDataArray = tempProcedureData;
			}
		} //end FillProcedureData

		/// <summary>
		/// A procedure passes when its visit is in the dialog's visit list, or no visit filter
		/// applies, and it isn't a completed procedure while the dialog excludes completed work.
		/// </summary>
		private bool FilterProcedureRec(ProcedureContainer procedure)
		{
			bool showProcedureRecord = true;
			bool visitCheckPassed = true;
			bool ExcludeCompletedCheckPassed = true;
			// A visit filter applies only when the list is non-empty and its first entry isn't
			// negative, so a first entry of -1 admits every visit. Example: a list of 2 and 4
			// passes visits 2 and 4 and rejects visit 3.
			ArrayList visitNums = m_treatmentCaseDialog.VisitNumberArray;

			// Check for any filtered visit numbers.
			if (visitNums != null
				&& visitNums.Count > 0
				&& (int) visitNums[0] > -1)
			{
				visitCheckPassed = false;

				for (int i = 0; i < visitNums.Count; i++)
				{
					if (procedure.TxCaseVistNumber == (int) visitNums[i])
					{
						visitCheckPassed = true;
					}
				}
			}


			if (m_treatmentCaseDialog.ExcludeCompletedProcs 
				&& procedure.ChartStatus == EChartStatus.Completed)
			{
				ExcludeCompletedCheckPassed = false;
			}

			if (ExcludeCompletedCheckPassed == false || visitCheckPassed == false)
			{
				showProcedureRecord = false;
			}

			return showProcedureRecord;
		}

		/// <summary>
		/// This method adds a ProcedureRecord to the procedureDataArray.
		/// </summary>
		/// <param name="procRec">ProcedureRecord</param>
		/// <param name="groupInsEstimator">ProcGroupEstimator</param>
		/// <param name="index">int</param>
		/// <param name="visitTotalsData">ref VisitTotals</param>
		private void AddProcedureRecToArray(ProcedureContainer procRec,
			ProcGroupEstimator groupInsEstimator, int index, VisitTotals visitTotalsData)
		{
			// Completed procedures get no amounts and add nothing to any total; only open
			// procedures carry fee, insurance and patient portion figures.
			m_procedureDataArray[index] = new ProcedureData();
			m_procedureDataArray[index].chartStatus = procRec.ChartStatus;

			if (procRec.ChartStatus != EChartStatus.Completed)
			{
				// register the procedure amount
				m_procedureDataArray[index].procAmount = procRec.Amount;
				m_procedureTotals.ProcAmount += procRec.Amount;
				visitTotalsData.ProcAmount += procRec.Amount;

				// Increment counter to keep a case total.
				m_totalCaseAmount += procRec.Amount;
				
				// remaining portion to departse
				decimal remainingPortion = procRec.Amount;

				// register the Primary Insurance
				decimal procEstimate = groupInsEstimator.GetInsEstimator.GetPrimaryInsEstimate(procRec.ProcedureId);
				m_procedureDataArray[index].primIns = procEstimate;
				m_procedureTotals.PrimIns += procEstimate;
				visitTotalsData.PrimIns += procEstimate;
				// The patient portion is what the two insurance estimates leave: an amount of 100
				// with a primary estimate of 60 and a secondary estimate of 15 gives 25.
				remainingPortion -= procEstimate;

				// register the Secondary Insurance
				procEstimate = groupInsEstimator.GetInsEstimator.GetSecondaryInsEstimate(procRec.ProcedureId);
				m_procedureDataArray[index].secIns = procEstimate;
				m_procedureTotals.SecIns += procEstimate;
				visitTotalsData.SecIns += procEstimate;
				remainingPortion -= procEstimate;

				// register patient portion
				m_procedureDataArray[index].patPortion = remainingPortion;
				m_procedureTotals.PatPortion += remainingPortion;
				visitTotalsData.PatPortion += remainingPortion;
				
				// Load fee schedule
				EntityCollection feeScheduleRecs = FeeschedRecord.LoadByCodeIdAndSchedId(procRec.ProcedureCodeId, (short)m_treatmentCaseDialog.FeeScheduleNum);

				// Default fee schedule amount to zero
				decimal feeSchedAmount = 0;
				// Only the first fee record for the code and the dialog's schedule number is used,
				// and the fee stays zero when there is none. The schedule number is cast to short
				// for the lookup.
				if (feeScheduleRecs != null && feeScheduleRecs.Count > 0)
				{
					FeeschedRecord feeScheduleRec = (FeeschedRecord)(feeScheduleRecs[0]);
					feeSchedAmount = feeScheduleRec.Amt;
				}
				m_procedureDataArray[index].feeSched = feeSchedAmount;
				m_procedureTotals.FeeSched += feeSchedAmount;
				visitTotalsData.FeeSchedule += feeSchedAmount;
				
				// set completed flag
				m_procedureDataArray[index].completed = false;
			}
			else
			{
				m_procedureDataArray[index].completed = true;
			}
		
			// Now put except case amount fields into place.
			m_procedureDataArray[index].procDate = procRec.Date;
			m_procedureDataArray[index].visit = procRec.TxCaseVistNumber;
			// Recording the visit number on the shared totals is what lets FillProcedureData
			// detect the next visit change.
			visitTotalsData.VisitNumber = procRec.TxCaseVistNumber;
			m_procedureDataArray[index].tooth = procRec.ToothString;
			if (procRec.Surface != null)
			{
				// Commas are stripped, so a surface of "M,O,D" prints as "MOD".
				m_procedureDataArray[index].surface = procRec.Surface.Replace(",", "");
			}
			else
			{
				m_procedureDataArray[index].surface = "";
			}
			m_procedureDataArray[index].procCode = procRec.AdaCode;
			m_procedureDataArray[index].provider = procRec.ProviderId;
            // The dialog chooses between the code's layman description and its standard
            // description.
            if (m_treatmentCaseDialog.UseAlternateDescriptions)
            {
                m_procedureDataArray[index].description = procRec.ProcedureCode.LaymanDescription;
            }
            else
            {
                m_procedureDataArray[index].description = procRec.ProcedureCode.Description;
            }
			m_procedureDataArray[index].visitTotals = visitTotalsData;

			// With no note on the procedure, the note field is left as it was.
			if (procRec.Note != null)
			{
				m_procedureDataArray[index].note = procRec.Note;
			}
		} //end AddProcedureRecToArray

		//
		// Here we'll add the patient education stuff
		// 
		#region Patient Education Info

		private void AddPatEducationInfo(int procCodeId)
		{
            // For each topic linked to the procedure code, the topic is looked up in the cached
            // list and added once; links to unknown topic ids are skipped.
            if (m_treatmentCaseDialog.ShowPatEducation)
            {
                PETopicRecord topicRec = null;
                EntityCollection peLinkColl = PELinkRecord.LoadAllByProc(procCodeId);
                if (peLinkColl != null)
                {
                    foreach (PELinkRecord peLinkRec in peLinkColl)
                    {
                        topicRec = findTopic(peLinkRec.TopicId);
                        if (topicRec != null && TopicWasAdded(topicRec.TopicId) == false)
                        {
                            AddPatEdTopic(topicRec);
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Adds the selected patient ed
        /// </summary>
		private void AddPatEducationArray()
		{
			// Adds the topics chosen in the dialog. Each entry is cast to PETopicRecord; an entry
			// that throws is logged and skipped without stopping the rest.
			if (m_treatmentCaseDialog.ShowPatEducation && m_patEdTopicArray != null)
			{
				PETopicRecord topicRec = null;

				for (int i = 0; i < m_patEdTopicArray.Count; i++)
				{
					try 
					{
						topicRec = (PETopicRecord) m_patEdTopicArray[i];

						if (TopicWasAdded(topicRec.TopicId) == false)
						{
							AddPatEdTopic(topicRec);
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
					}
				}
			}
		}

		private PETopicRecord findTopic(int topicId)
		{
			PETopicRecord thePETopicRecord = null;
			
			// Load all topics if necessary
			if (m_patEdTopics == null)
			{
				// Loaded once per collector; every later lookup searches this same collection.
				m_patEdTopics = PETopicRecord.LoadAll();
			}
			
			if (m_patEdTopics != null)
			{
				// Linear search that stops at the first record with the requested id.
				for (int ix = 0; ix < m_patEdTopics.Count && thePETopicRecord == null; ix++)
				{
					if (((PETopicRecord)m_patEdTopics[ix]).TopicId == topicId)
					{
						thePETopicRecord = (PETopicRecord)m_patEdTopics[ix];
					}
				}
			}

			return thePETopicRecord;
		}

		/// <summary>
		/// This method checks to see if a patient ed topic was already added to the
		/// patient ed report. If the topic is not in the patientEducationArray yet, 
		/// than add it to the patient ed list. 
		/// </summary>
		/// <param name="topicIdToLookFor">int</param>
		/// <returns>true if topic found, else false</returns>
		private bool TopicWasAdded(int topicIdToLookFor)
		{
			// Checking also records: an unseen id is appended and false is returned, so the caller
			// must add the topic right away. Example: ids 7 then 7 give false, then true. A topic
			// counts as added even if AddPatEdTopic then produces no entry for it.
			bool returnVal = false;

			if (m_patEdAddedTopics != null)
			{
				foreach (int currentTopicId in m_patEdAddedTopics)
				{
					if (topicIdToLookFor == currentTopicId)
					{
						returnVal = true;
					}
				}
			}
			
			if (returnVal == false)
			{
				m_patEdAddedTopics.Add(topicIdToLookFor);
			}

			return returnVal;
		}

		private void AddPatEdTopic(PETopicRecord topic)
		{
			// The text is read first; GetPatEdInfo returns an empty string unless both the graphic
			// file and the text file exist.
			string theText = GetPatEdInfo(topic);

			try 
			{
				string partialPatEdPathToUse = RegFuncs.GetDatabasePath() + @"pated\";
				string imagePath = "";
				string textPath = "";
				imagePath = partialPatEdPathToUse + topic.PrintGraphicFileName;

				// A topic whose graphic file isn't found under the pated folder adds no entry, and
				// any exception below is dropped without a message.
				if (File.Exists(imagePath))
				{
					PatientEducation patEd = new PatientEducation();
					
					m_imageFileCount++;
					string uniqueFileName = Utilities.GetUniqueFileName(m_imageFileCount, "bmp");
					Bitmap tempBitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(imagePath)));  // read as a file: the backslash path is mapped for files only
					// The generated name's last three characters are swapped from bmp to png,
					// matching the format it is saved in.
					uniqueFileName = uniqueFileName.Substring(0, uniqueFileName.Length - 3);
					uniqueFileName = uniqueFileName + "png";

					// The resolution is doubled before the image is drawn into a fixed 150x130
					// bitmap.
					// (a JPEG giving only an aspect ratio reads as 0 dpi under Mono, as 96 under Windows)
					tempBitmap.SetResolution((tempBitmap.HorizontalResolution > 0 ? tempBitmap.HorizontalResolution : 96f) * 2, (tempBitmap.VerticalResolution > 0 ? tempBitmap.VerticalResolution : 96f) * 2);
					// ResizeBitmap stretches the image to exactly 150 by 130 pixels whatever its
					// original proportions.
					Bitmap resizedImage = ResizeBitmap(tempBitmap, 150, 130);
				
					string temporaryBitmapSavePath = Utilities.GetTmpPath() + "\\" + uniqueFileName;
					using (Stream file = File.Create(temporaryBitmapSavePath))
						resizedImage.Save(file, System.Drawing.Imaging.ImageFormat.Png);
					// Store the saved image path.
					patEd.patEdImagePath = Utilities.GetTmpPath() + @"\" + uniqueFileName;
					patEd.patEdText = theText;
					// The text path stays empty; only the text read earlier is passed on.
					patEd.patEdTextPath = textPath;
					patEd.patEdTopicTitle = topic.Title;
					m_patientEducationArray.Add(patEd);
				}
			}	
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stretches the whole source onto a new bitmap of exactly the given size, so the aspect
		/// ratio isn't kept; the source bitmap itself is left unchanged.
		/// </summary>
		private Bitmap ResizeBitmap(Bitmap bmp, int nWidth, int nHeight)
		{
			Bitmap result = new Bitmap(nWidth, nHeight);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(bmp, 0, 0, nWidth, nHeight);
			}
			return result;
		}
		
		private string GetPatEdInfo(PETopicRecord topic)
		{
			string patEdInfo = "";

			try
			{
				string partialPatEdPathToUse = RegFuncs.GetDatabasePath() + @"pated\";
				string imagePath = "";
				string textPath = "";
				imagePath = partialPatEdPathToUse + topic.PrintGraphicFileName;
				textPath = partialPatEdPathToUse + topic.PrintTextFileName;
				if (File.Exists(imagePath) && File.Exists(textPath))
				{
					// The whole text file becomes the topic's text.
					StreamReader sr = new StreamReader(textPath);
					patEdInfo = sr.ReadToEnd();
				}
			}
			catch (Exception)
			{
			}

			return patEdInfo;
		}
		#endregion Patient Education Info

        /// <summary>
        /// Fills the Totals struction with date.
        /// </summary>
        /// <param name="groupInsEstimator"> the insurance estimator</param>
		private void FillTotalsData(ProcGroupEstimator groupInsEstimator)
		{
			// The treatment plan total is the sum of the open procedure amounts from
			// FillProcedureData. The estimated insurance payment adds the primary and secondary
			// totals, e.g. 600 + 150 = 750.
			decimal decimalValue = new decimal(0);
			m_txCaseTotals.treatmentPlanTotal = m_totalCaseAmount;
			m_txCaseTotals.estDeductApplied = groupInsEstimator.TotalDeductible();
			m_txCaseTotals.estInsPayment = m_procedureTotals.PrimIns + m_procedureTotals.SecIns;
			m_txCaseTotals.estPatPortion = m_procedureTotals.PatPortion;

			if (m_treatmentCaseDialog.ShowPatBalance)
			{
				DateTime dt = DateTime.Today;
				// The balance forward is taken as of today; m_patientBalanceForward exists here
				// because FillDataMembers builds it under the same flag.
				decimalValue = m_patientBalanceForward.GetPatBalanceForwardByDate(dt);

				m_txCaseTotals.patBalance = decimalValue;
			}
			else
			{
				m_txCaseTotals.patBalance = new decimal(0);
			}

			if (m_treatmentCaseDialog.ShowFamilyBalance 
				&& m_agingRecCollection != null 
				&& m_agingRecCollection.Count > 0)
			{
				// The family balance sums the four aging buckets of the first aging record only:
				// 100 + 50 + 0 + 25 gives 175. A hidden balance or an empty collection gives zero.
				AgingRecord agingrec = (AgingRecord)m_agingRecCollection[0];
				decimalValue = agingrec.Aging0to30 
					+ agingrec.Aging31to60 
					+ agingrec.Aging61to90
					+ agingrec.Aging91plus;
				m_txCaseTotals.familyBalance = decimalValue;
			}
			else
			{
				m_txCaseTotals.familyBalance = new decimal(0);
			}

			TxFinanceDescriptionRecord fdRec = null;
			// A finance description id of 0 means the case has none, and financeStatus is then
			// left as it was.
			if (m_currentCaseRecord.FinanceDescId != 0)
			{
				fdRec = new TxFinanceDescriptionRecord(m_currentCaseRecord.FinanceDescId);
			}
			
			if (fdRec != null)
			{
				m_txCaseTotals.financeStatus = fdRec.Description;
			}
			m_txCaseTotals.feeExpirationDate = m_currentCaseRecord.TxCaseRecord.FinanceExpDate;
		}

        private void FillInsuranceBenefits(InsuranceBenefits insuranceBenefits,
                                          Rallato.Guestimate.InsuranceBenefits patientBenefits, 
                                          Rallato.Guestimate.InsuranceBenefits familyBenefits)
		{
            // Copies patient and family figures side by side into the report structure; only the
            // expiry date has no family counterpart.
            insuranceBenefits.annualPlanBenefits = patientBenefits.AnnualPlanBenefits;
            insuranceBenefits.famAnnualBenefits = familyBenefits.AnnualPlanBenefits;

            insuranceBenefits.paidBenefitsYTD = patientBenefits.paidBenefitsYTD;
            insuranceBenefits.famPaidBenefitsYTD = familyBenefits.paidBenefitsYTD;

            insuranceBenefits.pendingInsEstYTD = patientBenefits.pendingInsEstYTD;
            insuranceBenefits.famPendingInsEstYTD = familyBenefits.pendingInsEstYTD;

            insuranceBenefits.estBenefitsRemaining = patientBenefits.EstBenefitsRemainingYTD;
            insuranceBenefits.famEstBenefitsRemaining = familyBenefits.EstBenefitsRemainingYTD;

            insuranceBenefits.benefitsExpire = patientBenefits.benefitsExpire;

            insuranceBenefits.owedYTD_Preventive = patientBenefits.PreventiveDeductibleOwedYTD;
            insuranceBenefits.owedYTD_Standard = patientBenefits.StandardDeductibleOwedYTD;
            insuranceBenefits.owedYTD_Other = patientBenefits.OtherDeductibleOwedYTD;

            insuranceBenefits.famOwedYTD_Preventive = familyBenefits.PreventiveDeductibleOwedYTD;
            insuranceBenefits.famOwedYTD_Standard = familyBenefits.StandardDeductibleOwedYTD;
            insuranceBenefits.famOwedYTD_Other = familyBenefits.OtherDeductibleOwedYTD;
		}

		private void FillSignedConsentArray()
		{
			// Every signed consent recorded against the case id is added, in the order the
			// collection returns them.
			if (m_treatmentCaseDialog.ShowSignedConsent)
			{
				EConsentType cType = EConsentType.SignedConsent;
				EntityCollection coll = SignedConsentRecord.LoadAllByOwner(cType, m_currentCaseRecord.CaseId);

				if (coll != null && coll.Count > 0)
				{
					foreach(SignedConsentRecord cRec in coll)
					{
						FillSignedConsent(cRec);
					}
				}
			}
		}

		private void FillSignedConsent(SignedConsentRecord consentRecord)
		{
			SignedConsent signedConsent = null;

			// A consent without a form id is skipped and adds no entry to the array.
			if (consentRecord.ConsentFormId == 0)
			{
				return;
			}

			signedConsent = new SignedConsent();

			ConsentFormRecord form = new ConsentFormRecord(consentRecord.ConsentFormId);
			SignatureRecord patientSignature = new SignatureRecord(consentRecord.PatientSignatureId);
			SignatureRecord provSignature = new SignatureRecord(consentRecord.PraticeSignatureId);

			if (form != null && patientSignature != null && provSignature != null)
			{

				signedConsent.reportTitle = form.Name;

				string consentText = form.Text;
				//Need to append AdditionalInfo and AdditionalNotes
				//onto the text
				if (consentRecord.AdditionalInfo != null && consentRecord.AdditionalInfo.Length > 0)
				{
					// AdditionalNotes is appended only together with non-empty AdditionalInfo,
					// each after its own line break.
					consentText += "\n";
					consentText += consentRecord.AdditionalInfo;
					consentText += "\n";
					consentText += consentRecord.AdditionalNotes;
				}
				
				signedConsent.consentText = consentText;


				// Without a signer name the patient's full name is printed; a missing provider
				// name prints as a single space.
				if (patientSignature.SignerName == null)
				{
					signedConsent.patientName = m_patient.Name_FMLT;
				}
				else
				{
					signedConsent.patientName = patientSignature.SignerName;
				}

				// Each signature gets its own counter-numbered file name. The stored path is
				// rebuilt the same way SaveSignatureToFile builds it, and the returned path isn't
				// read.
				m_imageFileCount++;
				string uniqueFileName = Utilities.GetUniqueFileName(m_imageFileCount, "png");

				SaveSignatureToFile(patientSignature, uniqueFileName);
				signedConsent.patSignaturePath = Utilities.GetTmpPath() + "\\" + uniqueFileName;
				
				signedConsent.patDate = patientSignature.SignedDate;

				if (provSignature.SignerName == null)
				{
					signedConsent.provName = " ";
				}
				else
				{
					signedConsent.provName = provSignature.SignerName;
				}

				m_imageFileCount++;
				uniqueFileName = Utilities.GetUniqueFileName(m_imageFileCount, "png");

				SaveSignatureToFile(provSignature, uniqueFileName);
				signedConsent.provSignaturePath = Utilities.GetTmpPath() + "\\" + uniqueFileName;

				signedConsent.provDate = provSignature.SignedDate;
			}

			m_signedConsentArray.Add(signedConsent);
		}

		/// <summary>
		/// Turns the stored signature into image bytes according to its data type and decodes them.
		/// It then doubles the resolution and stretches the result to 175 by 60 pixels before
		/// saving it as PNG. Any failure is logged to the console and returns an empty path.
		/// </summary>
		private string SaveSignatureToFile(SignatureRecord sigRec, string fileName)
		{
			// This method returns a string with the path of the image. The
			// image is saved to a file in a temporary directory.
			string imagePathReturned = "";

			try
			{
				// Get the data.
				byte[] imgData = null;

				switch (sigRec.DataType)
				{
					case ESignatureDataType.Image:
						imgData = sigRec.Data;
						break;

					// Ink data is rendered over a white background of the width and height
					// recorded with the signature.
					case ESignatureDataType.Ink:
						Microsoft.Ink.Ink inkedSig = new Microsoft.Ink.Ink();
						inkedSig.Load(sigRec.Data);

						Image backGround = new Bitmap(sigRec.Width, sigRec.Height);
						Graphics bgGraphics = Graphics.FromImage(backGround);
						bgGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, 
							sigRec.Width, sigRec.Height);
						bgGraphics.Dispose();

						RallatoInk rallatoInk = new RallatoInk(inkedSig, backGround);
						imgData = rallatoInk.GetOverlayImageBytes(false);
						break;

					// Other data types become a blank white 10 by 10 image encoded with
					// ImageConverter, so the steps below still produce a file.
					default: // not implemented
						Image notUsed = new Bitmap(10, 10);
						Graphics blackBox = Graphics.FromImage(notUsed);
						blackBox.FillRectangle(new SolidBrush(Color.White), 0, 0, 10, 10);
						blackBox.Dispose();
						ImageConverter imgConvert = new ImageConverter();
						imgData = new byte[notUsed.Width * notUsed.Height];
						imgData = (byte[])imgConvert.ConvertTo(notUsed, imgData.GetType());
						break;
				}

				// Convert to a System.Drawing.Image.
				MemoryStream memoryStream = new MemoryStream(imgData, 0, imgData.Length);
				Image theImage = Image.FromStream(memoryStream, true);

				// Save the image to a .png file.
				imagePathReturned = Utilities.GetTmpPath() + "\\" + fileName;

                Bitmap tempBitmap = (Bitmap)theImage;

                tempBitmap.SetResolution(tempBitmap.HorizontalResolution * 2, tempBitmap.VerticalResolution * 2);

                Bitmap resizedImage = ResizeBitmap(tempBitmap, 175, 60);

                resizedImage.Save(imagePathReturned, ImageFormat.Png);
			}

			catch (Exception ex)
			{
				imagePathReturned = "";
				Console.WriteLine(ex.Message);
			}

			return imagePathReturned;
		}

		/// <summary>
		/// The snapshot array stays null when snapshots are hidden or no list was passed. Otherwise
		/// each list item, which must be a Bitmap, is saved as a PNG and kept by path in the same
		/// order.
		/// </summary>
		private void FillSnapshotsData(ArrayList snapshotList)
		{
			if (m_treatmentCaseDialog.ShowSnapshots)
			{
				if (snapshotList == null)
				{
					return;
				}

				m_snapshotArray = new Snapshot[snapshotList.Count];
				for (int i = 0; i < snapshotList.Count; i++)
				{
					Snapshot snapshot = new Snapshot();
					snapshot.snapshotPath = CopyImageFile((Bitmap)snapshotList[i]);
					m_snapshotArray[i] = snapshot;
				}
			}
		}

		private void FillCaseData()
		{
			TreatmentCases txCasesColl = m_patient.Progress.TreatmentCases;
			string alternateCaseString = null;

			m_txCaseData.CaseName = m_currentCaseRecord.Description;
			// A priority of 0 prints as a blank; any other value prints as its number, e.g. 2 as
			// "2".
			if (m_currentCaseRecord.Priority == 0)
			{
				m_txCaseData.Priority = " ";
			}
			else
			{
				m_txCaseData.Priority = m_currentCaseRecord.Priority.ToString();
			}
			m_txCaseData.CaseNote = m_currentCaseRecord.Note;

			// The alternate case text comes from the patient's treatment case collection, relative
			// to the current case.
			alternateCaseString = txCasesColl.GetAlternateCaseString(m_currentCaseRecord, false);
			m_txCaseData.AlternateCases = alternateCaseString;

			// Relies on FillReportInfo having already run, which the call order in FillDataMembers
			// ensures.
			m_txCaseData.TeethImage = m_reportInfo.toothImagePath;
		}

		#endregion Fill Data Members


		#region Image File Utilities

		/// <summary>
		/// This method saves an image to the temporary directory.
		/// </summary>
		/// <param name="imageToCopy">System.Drawing.Bitmap</param>
		/// <returns>string - Image file path</returns>
		private string CopyImageFile(Bitmap imageToCopy)
		{
			// Each call bumps the shared counter before naming the file, so chart, snapshot,
			// signature and education images in one collector never reuse a counter value.
			string thePath = "";
			m_imageFileCount++;

			thePath = Utilities.GetTmpPath();
			string uniqueFileName = Utilities.GetUniqueFileName(m_imageFileCount, "png");
			thePath = thePath + @"\" + uniqueFileName;

			// Written through a file stream, which takes the backslash path as the file system does.
			using (System.IO.Stream file = System.IO.File.Create(thePath))
				imageToCopy.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			thePath = Utilities.GetTmpPath() + @"\" + uniqueFileName;

			return thePath;
		}
		#endregion Image File Utilities
	} //end DataCollector
}
