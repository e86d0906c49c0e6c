/*
 * Estimates what one insurance plan, primary or secondary as chosen by a flag, will pay toward a
 * family's procedures, working from data already loaded into a DatabaseData object. The
 * constructor loads that data, builds the insured-patient list and calls
 * RecalculateProcedureEstimates. That method makes fresh benefit and deductible trackers, then
 * feeds unpaid-claim procedures, today's family procedures and one treatment case's procedures, in
 * that order, through FillProceduresFromCollection. Because of that order, earlier groups and
 * earlier-sorted records draw on deductibles and maximums first. When another estimator is passed
 * in, its per-procedure estimates are copied first, so a non-primary estimator can cap its
 * payments against the other plan's. The public getters then search or sum the three resulting
 * estimate lists.
 */
using System;
using System.Globalization;
using Rallato.PORep;
using Rallato.PORep.Misc.Guestimate;
using Rallato.Persist;
using System.Collections;
using Rallato.Shared.Nondb;
using ToothNumberingSystem = Rallato.Common.Mouth.EToothNumberingSystem;

namespace Rallato.Guestimate
{
/// <summary>
/// A mega-class that replaces the code inside Estimate.cs in Open Dental.
///  Usage:  Create an object of this class inside the "CreateData" function in Estimate.cs
///  CAUTION! Functions in this class assume that all data has been pulled from the database.
/// </summary>
	public class SingleInsuranceEstimator
	{
		/// <summary>
		/// Supplies the current date to the deductible estimator and is handed to DatabaseData for
		/// its reads.
		/// </summary>
		private IDataAccess m_dataAccess;
		private PatRecord   m_patRecord;
		private PatientBenefits m_patientBenefits;
		private CompareGuesProcedures m_guesProcComparer;
		private CompareTxProcedures m_TxProcComparer;

		/// <summary>
		/// The other plan's estimates, one ProcedureEstData per procedure, rebuilt by
		/// FillOtherInsuranceArray. It stays null when no other estimator is given, and
		/// FindOtherInsEst then returns zero.
		/// </summary>
		private ArrayList m_otherInsProcedures;
		/// <summary>
		/// Results for unpaid-claim procedures. Like the next two lists, it is cleared and refilled
		/// on every recalculation and holds ProcedureEstData entries in processing order.
		/// </summary>
		private ArrayList m_claimProcedureEstimate = new ArrayList();
		private ArrayList m_todaysProcedureEstimate = new ArrayList();
		private ArrayList m_TxProcedureEstimate = new ArrayList();
		/// <summary>
		/// Selects the insured id, which pre-auth fields are read, how the comparers rank pre-auth
		/// amounts, and whether other-plan capping runs (it runs only when false).
		/// </summary>
		private bool m_primaryInsuranceFlag;
		private bool m_useDentalPlanMaximums;
		private bool m_calculateTxPlanProcedures;

		/// <summary>
		/// Read directly by FillOtherInsuranceArray, including its private lists, so it must have
		/// finished its own calculation before being passed in.
		/// </summary>
		private SingleInsuranceEstimator m_otherInsEstimator;

		private InsuredPatients m_insuredPatients;

		private DatabaseData    m_insData;

		/// <summary>
		/// Picks the comparer in FillProceduresFromCollection. It is true only while the
		/// treatment-case list is being filled.
		/// </summary>
		private bool m_sortByTxCase;

		/// <summary>
		/// Tracks deductibles as procedures are processed. It is recreated on each recalculation,
		/// so earlier runs leave no consumed amounts behind.
		/// </summary>
		private DeductibleEstimator m_deductibleEstimator;
		
		public SingleInsuranceEstimator(IDataAccess dataAccess, PatRecord patRecord, bool primaryInsuranceFlag,
										bool useDentalPlanMaximums,
										bool calculateTxPlanProcedures, int caseId, SingleInsuranceEstimator otherInsEstimator)
		{
			m_insuredPatients = null;

			m_dataAccess = dataAccess;
			m_patRecord = patRecord;
			m_sortByTxCase = false;
			m_calculateTxPlanProcedures = calculateTxPlanProcedures;
			m_primaryInsuranceFlag = primaryInsuranceFlag;

			m_guesProcComparer = new CompareGuesProcedures(m_primaryInsuranceFlag);
			m_TxProcComparer = new CompareTxProcedures(m_primaryInsuranceFlag);

			// The primary plan reads PrInsuredId and the secondary plan reads ScInsuredId, so each
			// estimator loads only its own plan's insured and carrier.
			int insuredId = 0;
			if (m_primaryInsuranceFlag)
				insuredId = patRecord.PrInsuredId;
			else
				insuredId = patRecord.ScInsuredId;

			m_insData = new DatabaseData(dataAccess, primaryInsuranceFlag,
										patRecord.FamilyId, insuredId);

			// Must come after m_insData is created, because it reads m_insData.PatientCollection.
			// The uninsured-procedure removal below depends on the list it builds.
			FillInsuredPatientsArray();
			m_insData.RemoveAllUninsuredProcedures(m_insuredPatients);

			// Computes the first set of estimates immediately, so the getters hold valid data as
			// soon as construction finishes.
			RecalculateProcedureEstimates(useDentalPlanMaximums, calculateTxPlanProcedures, otherInsEstimator, caseId);
		}

		public void RecalculateProcedureEstimates(bool useDentalPlanMaximums, bool calculateTxPlanProcedures,
			SingleInsuranceEstimator otherInsEstimator, int caseId)
		{
			// Rebuilds the patient list from scratch, so per-patient data built in a previous run
			// is not reused.
			FillInsuredPatientsArray();
			m_calculateTxPlanProcedures = calculateTxPlanProcedures;

			m_useDentalPlanMaximums = useDentalPlanMaximums;

			m_otherInsProcedures = null;

			m_otherInsEstimator = otherInsEstimator;

			// A new PatientBenefits object each run means benefit usage recorded in UpdateBenefits
			// restarts from the loaded data.
			m_patientBenefits = new PatientBenefits(
				m_insuredPatients, m_primaryInsuranceFlag,
				m_insData.InsuranceCarrierRec, m_insData.InsuredRec, m_useDentalPlanMaximums);

			// The other estimator's results must be copied before any procedure is filled, because
			// GetProcProcPreInsuranceEstimate reads them through FindOtherInsEst for a non-primary
			// plan.
			if (m_otherInsEstimator != null)
			{
				FillOtherInsuranceArray();
			}

			bool blfUseDentalPlanMaximums = useDentalPlanMaximums;
			m_deductibleEstimator = new DeductibleEstimator(
				m_insData.InsuranceCarrierRec,
				m_patRecord,
				m_insuredPatients,
				m_insData.InsuredRec,
				m_dataAccess.GetCurrentDate(),
				m_primaryInsuranceFlag,
				blfUseDentalPlanMaximums);

			// The order of the three fills matters. Claims are processed first, then today's work,
			// then the treatment case, and each one consumes deductible and benefit left by the
			// previous one.
			m_claimProcedureEstimate.Clear();
			FillProceduresFromCollection(
				m_insData.UnpaidClaimProcedureCollection, m_claimProcedureEstimate);

			m_todaysProcedureEstimate.Clear();
			FillProceduresFromCollection(
				m_insData.TodaysFamilyProcedureCollection, m_todaysProcedureEstimate);

			m_TxProcedureEstimate.Clear();
			// Switches to the visit-number ordering only for the treatment-case list and resets
			// afterwards, so later fills use the date-based comparer.
			m_sortByTxCase = true;
			FillProceduresFromCollection(
				m_insData.GetTxProceduresByCase(m_patRecord.PatId, caseId), m_TxProcedureEstimate);
			m_sortByTxCase = false;
		}

		/// <summary>
		/// Looks in the claim list, then today's list, then the treatment list (only when treatment
		/// procedures are calculated), and the first match wins. When nothing matches it returns
		/// zeros with procedureFound false. The returned record always has PatientId 0 and ThisYear
		/// true.
		/// </summary>
		public ProcedureEstData GetProcedureEstimateData(int procedureId, out bool procedureFound) {
			procedureFound = false;

			decimal estimate = new decimal(0);
			decimal procedureAmount = new decimal(0);
			decimal deductible = new decimal(0);
			bool found = false;
			int i;
			bool thisYear = true;

			for (i = 0; i < m_claimProcedureEstimate.Count && !found; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_claimProcedureEstimate[i];

				if (procEstData.ProcedureId == procedureId) {
					procedureFound = true;
					estimate = procEstData.Estimate;
					procedureAmount = procEstData.ProcedureAmount;
					deductible = procEstData.Deductible;
					found = true;
				}
			}

			for (i = 0; i < m_todaysProcedureEstimate.Count && !found; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_todaysProcedureEstimate[i];

				if (procEstData.ProcedureId == procedureId) {
					procedureFound = true;
					estimate = procEstData.Estimate;
					procedureAmount = procEstData.ProcedureAmount;
					deductible = procEstData.Deductible;
					found = true;
				}

			}

			if (m_calculateTxPlanProcedures)
			{
				for (i = 0; i < m_TxProcedureEstimate.Count && !found; i++) {
					ProcedureEstData procEstData = (ProcedureEstData)m_TxProcedureEstimate[i];

					if (procEstData.ProcedureId == procedureId) {
						procedureFound = true;
						estimate = procEstData.Estimate;
						procedureAmount = procEstData.ProcedureAmount;
						deductible = procEstData.Deductible;
						found = true;
					}

				}
			}

			//ProcedureId, PatientId and Annual max proc date are not used so just return zero
			return (new ProcedureEstData(procedureId, 0, estimate, procedureAmount, deductible, thisYear));
		}
																											   
		/// <summary>
		/// Sums all entries for one patient across the three lists. thisYearOnly filters only the
		/// unpaid-claim entries; today's and treatment-plan entries are summed regardless of year.
		/// </summary>
		public ProcedureEstData GetPatientEstimateData(int patId, bool thisYearOnly) {
			decimal estimate = new decimal(0);
			decimal procedureAmount = new decimal(0);
			decimal deductible = new decimal(0);

			int i;
			for (i = 0; i < m_claimProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_claimProcedureEstimate[i];

				if (procEstData.PatientId == patId) {
					if (!thisYearOnly || procEstData.ThisYear) {
						estimate += procEstData.Estimate;
						procedureAmount += procEstData.ProcedureAmount;
						deductible += procEstData.Deductible;
					}
				}
			}

			for (i = 0; i < m_todaysProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_todaysProcedureEstimate[i];

				if (procEstData.PatientId == patId) {
					estimate += procEstData.Estimate;
					procedureAmount += procEstData.ProcedureAmount;
					deductible += procEstData.Deductible;
				}
			}

			if (m_calculateTxPlanProcedures) {
				for (i = 0; i < m_TxProcedureEstimate.Count; i++) {
					ProcedureEstData procEstData = (ProcedureEstData)m_TxProcedureEstimate[i];


					if (procEstData.PatientId == patId) {
						estimate += procEstData.Estimate;
						procedureAmount += procEstData.ProcedureAmount;
						deductible += procEstData.Deductible;
					}
				}
			}

			//ThisYear is not used so just return true
			return (new ProcedureEstData(0, patId, estimate, procedureAmount, deductible, true));
		}
			
		/// <summary>
		/// Same sums as GetPatientEstimateData without the treatment-plan list, so only claim and
		/// today's procedures count as pending.
		/// </summary>
		public ProcedureEstData GetPatientPendingEstimateData(int patId, bool thisYearOnly) {
			decimal estimate = new decimal(0);
			decimal procedureAmount = new decimal(0);
			decimal deductible = new decimal(0);
			int i;
			for (i = 0; i < m_claimProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_claimProcedureEstimate[i];

				if (procEstData.PatientId == patId) {
					if (!thisYearOnly || procEstData.ThisYear) {
						estimate += procEstData.Estimate;
						procedureAmount += procEstData.ProcedureAmount;
						deductible += procEstData.Deductible;
					}
				}
			}

			for (i = 0; i < m_todaysProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_todaysProcedureEstimate[i];

				if (procEstData.PatientId == patId) {
					estimate += procEstData.Estimate;
					procedureAmount += procEstData.ProcedureAmount;
					deductible += procEstData.Deductible;
				}
			}

			//ThisYear is not used so just return true
			return (new ProcedureEstData(0, patId, estimate, procedureAmount, deductible, true));
		}
			
		/// <summary>
		/// Family-wide version of the pending sum: every patient's claim entries (filtered by
		/// thisYearOnly) plus all of today's entries.
		/// </summary>
		public ProcedureEstData GetFamilyPendingEstimateData(bool thisYearOnly) {
			decimal estimate = new decimal(0);
			decimal procedureAmount = new decimal(0);
			decimal deductible = new decimal(0);
			int i;
			for (i = 0; i < m_claimProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_claimProcedureEstimate[i];

				if (!thisYearOnly || procEstData.ThisYear) {
					estimate += procEstData.Estimate;
					procedureAmount += procEstData.ProcedureAmount;
					deductible += procEstData.Deductible;
				}
			}

			for (i = 0; i < m_todaysProcedureEstimate.Count; i++) {
				ProcedureEstData procEstData = (ProcedureEstData)m_todaysProcedureEstimate[i];
				estimate += procEstData.Estimate;
				procedureAmount += procEstData.ProcedureAmount;
				deductible += procEstData.Deductible;
			}

			//PatId and ThisYear are not used so just return zero
			return (new ProcedureEstData(0, 0, estimate, procedureAmount, deductible, true));
		}

		/// <summary>
		/// Owed is the policy's standard individual deductible minus what the patient has paid,
		/// clamped to the range 0 to max. With max 50: paid 20 gives 30, paid 70 gives 0, and paid
		/// -10 gives 60, which clamps to 50. A max above Constants.UnlimitedDeductible is reported
		/// as 0 owed.
		/// </summary>
		public decimal PatStandardDeductibleOwed(int patId, bool thisYear) {
			decimal owed = new decimal(0);

			decimal annualIndividualMax = m_deductibleEstimator.policyDeductibles.standardAnnualIndividual;
			InsuredPatient insPatient =
				m_insuredPatients.GetPatient(m_insuredPatients.PatientIndex(patId));

			owed = annualIndividualMax - insPatient.StandardDeductiblePaid(thisYear);

			if (owed > annualIndividualMax)
				owed = annualIndividualMax;
			else
				if (owed < new decimal(0))
					owed = new decimal(0);

			// Applied after clamping, so an unlimited-deductible sentinel never surfaces as a real
			// amount owed.
			if (owed > Constants.UnlimitedDeductible)
				owed = new decimal(0);

			return owed;
		}

		/// <summary>
		/// Same computation and clamping as PatStandardDeductibleOwed, using the preventive
		/// deductible and preventive amount paid.
		/// </summary>
		public decimal PatPreventiveDeductibleOwed(int patId, bool thisYear) {
			decimal owed = new decimal(0);

			decimal annualIndividualMax = m_deductibleEstimator.policyDeductibles.preventiveAnnualIndividual;
			InsuredPatient insPatient =
				m_insuredPatients.GetPatient(m_insuredPatients.PatientIndex(patId));

			owed = annualIndividualMax - insPatient.PreventiveDeductiblePaid(thisYear);

			if (owed > annualIndividualMax)
				owed = annualIndividualMax;
			else
				if (owed < new decimal(0))
					owed = new decimal(0);

			if (owed > Constants.UnlimitedDeductible)
				owed = new decimal(0);

			return owed;
		}

		/// <summary>
		/// Same computation and clamping as PatStandardDeductibleOwed, using the "other" deductible
		/// category.
		/// </summary>
		public decimal PatOtherDeductibleOwed(int patId, bool thisYear) {
			decimal owed = new decimal(0);

			decimal annualIndividualMax = m_deductibleEstimator.policyDeductibles.otherAnnualIndividual;
			InsuredPatient insPatient =
				m_insuredPatients.GetPatient(m_insuredPatients.PatientIndex(patId));

			owed = annualIndividualMax - insPatient.OtherDeductiblePaid(thisYear);

			if (owed > annualIndividualMax)
				owed = annualIndividualMax;
			else
				if (owed < new decimal(0))
					owed = new decimal(0);

			if (owed > Constants.UnlimitedDeductible)
				owed = new decimal(0);

			return owed;
		}

		/// <summary>
		/// Values above Constants.UnlimitedBenefits stand for no limit and are returned as 0.
		/// </summary>
		public decimal IndividualBenefitRemaining(int patId, bool thisYear) {
			decimal benefitRemaining = new decimal(0);
			
			benefitRemaining = m_patientBenefits.CalcIndividualBenefitRemaining(patId, thisYear);

			if (benefitRemaining > Constants.UnlimitedBenefits)
				benefitRemaining = new decimal(0);
			
			return benefitRemaining;
		}

						
		/// <summary>
		/// As with IndividualBenefitRemaining, an unlimited maximum is reported as 0.
		/// </summary>
		public decimal MaxBenefitIndividual {
			get {
				decimal temp = m_patientBenefits.maxBenefitIndividual;
				if ( temp > Constants.UnlimitedBenefits)
					temp = new decimal(0);

				return temp;
			}
		}
			

		public decimal MaxBenefitFamily {
			get {
				decimal temp = m_patientBenefits.maxBenefitFamily;
				if ( temp > Constants.UnlimitedBenefits)
					temp = new decimal(0);

				return temp;
			}
		}

		
		/// <summary>
		/// A null patient collection leaves an empty list rather than null, so later lookups still
		/// have an object to call.
		/// </summary>
		private void FillInsuredPatientsArray() {
			m_insuredPatients = new InsuredPatients();
			
			if (m_insData.PatientCollection != null) {

				foreach (PatRecord patRecord in m_insData.PatientCollection) {
					m_insuredPatients.AddPatient(patRecord, m_primaryInsuranceFlag);
				}
			}
		}
		
		/// <summary>
		/// Builds a flat list of the other plan's estimates covering this plan's unpaid-claim
		/// procedures plus the other estimator's own today and treatment lists. Every entry comes
		/// from GetProcedureEstimateData, so entries that are not found are zero-estimate records
		/// rather than nulls.
		/// </summary>
		private void FillOtherInsuranceArray() {
			bool found;
			OtherClaimData otherClaims = new OtherClaimData();
			if (m_otherInsProcedures != null) {
				m_otherInsProcedures.Clear();
			} else {
				m_otherInsProcedures = new ArrayList();
			}

			ProcedureEstData procEstData = null;
			if (m_insData.UnpaidClaimProcedureCollection != null) {
				foreach (GuesProcedureRecord procrec in m_insData.UnpaidClaimProcedureCollection) {
					procEstData = m_otherInsEstimator.GetProcedureEstimateData(procrec.ProcedureId, out found);

					// An unpaid-claim procedure that the other estimator did not compute takes its
					// other-plan amount from the claim's recorded insurance payment via
					// OtherClaimData.
					if (!found) {
						otherClaims.AddClaim(procrec.ClaimId);
						procEstData.Estimate = otherClaims.GetAmtInsPaid(procrec.ClaimId, procrec.ProcedureId);
					}
								
					m_otherInsProcedures.Add(procEstData);
				}
			}

			// Reuses the other estimator's list only for its procedure ids. The estimate is
			// fetched again, so the search order of claim, today and treatment applies.
			if (m_otherInsEstimator.m_todaysProcedureEstimate != null) {
				foreach (ProcedureEstData tempProcEst in m_otherInsEstimator.m_todaysProcedureEstimate) {
                    procEstData = m_otherInsEstimator.GetProcedureEstimateData(tempProcEst.ProcedureId, out found);
					m_otherInsProcedures.Add(procEstData);
				}
			}

			if (m_otherInsEstimator.m_TxProcedureEstimate != null) {
				foreach (ProcedureEstData tempProcEst in m_otherInsEstimator.m_TxProcedureEstimate) {
					procEstData = m_otherInsEstimator.GetProcedureEstimateData(tempProcEst.ProcedureId, out found);
					m_otherInsProcedures.Add(procEstData);
				}
			}

		}
		
		/// <summary>
		/// Core estimation pass: sorts the collection in place, drops repeated procedure ids, then
		/// computes each procedure's estimate in sorted order. Results are appended to the given
		/// list, and the benefit and deductible trackers are updated as it goes. A null collection
		/// adds nothing.
		/// </summary>
		private void FillProceduresFromCollection(EntityCollection procedureCollection,
			ArrayList procedureArrayList) {
			if (procedureCollection != null) {

				if (m_sortByTxCase) {
					procedureCollection.Sort(m_TxProcComparer);
				} else {
					procedureCollection.Sort(m_guesProcComparer);
				}
				// if any procs are repeated like 1,2,2 then remove the last proc Index 1 and 2
				int i=0;
				int	prevProcId = 0;
				// Walks backwards after sorting, so of adjacent records with the same ProcedureId
				// only the one with the highest index survives. For ids 1,2,2 the record at index
				// 1 is removed.
				for (i = procedureCollection.Count-1 ; i >= 0 ; i--) {
					GuesProcedureRecord procRecord = (GuesProcedureRecord)procedureCollection[i];
					if (prevProcId != procRecord.ProcedureId)
						prevProcId = procRecord.ProcedureId;
					else
						procedureCollection.RemoveAt(i);
				}
				
				// Each record's deductible and estimate are recorded before the next record runs,
				// so a procedure sorted earlier gets first claim on the remaining deductible and
				// maximum.
				foreach (GuesProcedureRecord procRecord in procedureCollection) {
					EDeductibleType specificDeductible = GetDeductibleType(procRecord);
					decimal procPreDeductibleAmount = new decimal(0);
					decimal insuranceEstimate = new decimal(0);
					decimal deductibleApplied = new decimal(0);
					bool thisYear = false;

					procPreDeductibleAmount = m_deductibleEstimator.GetProcedurePreDeductible(procRecord, specificDeductible);
					
					insuranceEstimate = GetProcPreInsuranceEstimate(procRecord, procPreDeductibleAmount, out deductibleApplied);
					// A renewal date of DateTime.MaxValue counts every procedure as this benefit
					// year. Otherwise only procedures on or after the renewal date count.
					if (procRecord.Date >= m_deductibleEstimator.renewDate || m_deductibleEstimator.renewDate == DateTime.MaxValue) {
						thisYear = true;
					}
	
					// The pre-insurance estimate is passed through the patient's benefit limits,
					// which may reduce it, before negatives are clamped.
					insuranceEstimate = m_patientBenefits.CalculateInsuranceEstimate(procRecord.PatId, insuranceEstimate, thisYear);

					// A negative estimate can arise, for example in coverage mode 3 when the copay
					// exceeds the percentage amount: 50 × 80% − 60 gives −20, which is stored as
					// 0.
					if (insuranceEstimate < new decimal(0)) {
						insuranceEstimate = new decimal(0);
					}
					if (deductibleApplied < new decimal(0)) {
						deductibleApplied = new decimal(0);
					}

					m_patientBenefits.UpdateBenefits(procRecord.PatId, insuranceEstimate, thisYear);
					m_deductibleEstimator.UpdateDeductibles(procRecord.PatId, specificDeductible,
						deductibleApplied);
					ProcedureEstData procedureEstData = new ProcedureEstData(procRecord.ProcedureId,
						procRecord.PatId, insuranceEstimate, procRecord.Amount, deductibleApplied,
						thisYear);
					procedureArrayList.Add(procedureEstData);
				}
			}
		}

		/// <summary>
		/// Returns the first non-zero estimate for the procedure id. Zero-valued matches are
		/// skipped by the loop condition, so the result is 0 if no match is non-zero.
		/// </summary>
		private decimal FindOtherInsEst(int procId) {
			decimal estimate = new decimal(0);
			if (m_otherInsProcedures!=null) {
				ProcedureEstData procEstData = null;
				for (int i = 0; i < m_otherInsProcedures.Count && estimate == new decimal(0); i++) {
					procEstData = (ProcedureEstData)m_otherInsProcedures[i];
					if (procEstData.ProcedureId == procId) {
						estimate = procEstData.Estimate;
					}
				}
			}
			return estimate;
		}

		/// <summary>
		/// Produces the plan's payment before benefit limits and returns, through the out
		/// parameter, the deductible taken from this procedure. The estimate and deductible
		/// together never exceed procedure.Amount. A pre-auth amount, a pay-table amount or the fee
		/// itself is converted back to a full "real" amount, and coverage is applied to it.
		/// </summary>
		private decimal GetProcPreInsuranceEstimate(GuesProcedureRecord procedure, decimal preDeductibleAmount,
			out decimal deductibleApplied)
		{
			decimal returnValue = new decimal(0);

			decimal userDefinedEstimate;
			decimal procedureRealAmount = new decimal(0);
			decimal coPaymentAmount = new decimal(0);			
			decimal coverageTablePercent = GetCoverageTablePercent(procedure, out coPaymentAmount);
			decimal payTableAmount = GetPayTableAmount(procedure.AdaCode);
			
			EPreAuthStatus insEstSource =  EPreAuthStatus.Rejected; 

			// No deductible is reported here, so this procedure consumes none of the patient's
			// deductible.
			if (procedure.DonotBillIns) {
				// skip the estimate so the deductible estimate is left untouched
				deductibleApplied = new decimal(0);
				returnValue = new decimal(0);
			} else {
				// −1 marks "no accepted pre-auth". An accepted pre-auth of 0 still counts as
				// user-defined, because the check further down is >= 0.
				userDefinedEstimate = new decimal(-1);
				
				if (m_primaryInsuranceFlag) {
					// find the highest coinsurance authorized by admin
					if (procedure.AuthStatus == EPreAuthStatus.Accepted) {
						
						userDefinedEstimate = procedure.PrPreAuthAmt;
					}

					insEstSource = procedure.AuthStatus;
				} else {

					// find the highest coinsurance authorized by admin
					if (procedure.AuthStatus2 == EPreAuthStatus.Accepted) {
							userDefinedEstimate = procedure.ScPreAuthAmt;
						} 
				
					insEstSource = procedure.AuthStatus2;
				}
				
				// Only an accepted status sets userDefinedEstimate, so a rejected status always
				// ends here with no estimate and no deductible.
				if (insEstSource == EPreAuthStatus.Rejected && userDefinedEstimate <= new decimal(0)) {
					deductibleApplied = new decimal(0);
					return new decimal(0);
				}
				
				// A positive accepted pre-auth is honoured even for codes that have no coverage
				// percent.
				if ( (userDefinedEstimate > new decimal(0)) && (coverageTablePercent == new decimal(0)) ) {
					coverageTablePercent = new decimal(100);
				}

				// With no coverage percent, a positive pay-table amount means 100% coverage of it.
				// No pay-table entry (−1) or a zero amount yields no estimate.
				if (coverageTablePercent == new decimal(0) ) {
					if(payTableAmount <= new decimal(0)) {
						deductibleApplied = new decimal(0);
						returnValue =  new decimal(0);
						return returnValue;
					}
					coverageTablePercent =new decimal(100);
				}
			
				// new decimal(1,0,0,false,2) is 0.01, so this divides by the percent as a
				// fraction. For example, a pre-auth of 80 at 80% gives a real amount of 80 / 0.80
				// = 100. Percents below 1 are raised to 1 to avoid dividing by zero.
				if (userDefinedEstimate >= new decimal(0)) {
					if (coverageTablePercent < new decimal(1))	// If the % is less than 1%, make it 1%
						coverageTablePercent = new decimal(1);
					procedureRealAmount = userDefinedEstimate/(coverageTablePercent * (new decimal(1, 0, 0, false, 2)));
				} else if (payTableAmount >= new decimal(0)) {

					if (coverageTablePercent < new decimal(1))	// if the % is less than 1%, make it 1%
						coverageTablePercent = new decimal(1);

					// Same back-calculation from the pay-table amount. For example, 60 at 50%
					// gives 120.
					procedureRealAmount = payTableAmount/(coverageTablePercent * (new
						decimal(1, 0, 0, false, 2)));
				} else {
					// Reached only when there is no accepted pre-auth and no pay-table entry, so
					// the procedure's own fee is the base.
					procedureRealAmount = procedure.Amount;
				}

				//if procedure amount is not final check for only for deductible amt
				// for final ones  check deductible and procedure amount is realistic
				if (preDeductibleAmount < procedureRealAmount) {
					// The deductible is smaller than the real amount, so coverage applies to the
					// remainder and the whole pre-deductible amount is taken.
					returnValue = CalculatePreInsuranceEstimate(procedureRealAmount, coPaymentAmount,
						preDeductibleAmount, coverageTablePercent);

					// Caps the estimate at the procedure fee, since a back-calculated real amount
					// can exceed it.
					if (returnValue > procedure.Amount)
						returnValue = procedure.Amount;

					deductibleApplied = preDeductibleAmount;

					// Description - if the proc amt is not final then check that deductible is not more than amt
					if (RegionInfo.CurrentRegion.ThreeLetterISORegionName == "CAN") {
						// In the CAN region, a non-primary plan caps its estimate plus the other
						// plan's estimate at the real amount, or at the fee when an accepted
						// pre-auth exists.
						if (!m_primaryInsuranceFlag) {

							decimal otherInsEst = FindOtherInsEst(procedure.ProcedureId);

							decimal numToCompare = procedureRealAmount;

							//if proc amt is final and <  amt add deductible to othins est else to proc amt
							if (procedureRealAmount > new decimal(0) && procedureRealAmount < procedure.Amount) {
								numToCompare = procedureRealAmount;
							} 

							// Description - if the proc amt was not final then check for estimate is greater 
							// than proc amt
							if (userDefinedEstimate != new decimal(-1)) {
								// With an accepted pre-auth the fee is the ceiling instead of the
								// back-calculated amount.
								numToCompare = procedure.Amount;
							}

							// For example, with a ceiling of 100 and the other plan paying 70, an
							// estimate of 50 becomes 30. If the other plan alone exceeds the
							// ceiling, the estimate becomes 0.
							if ((returnValue + otherInsEst) > (numToCompare)) {
								returnValue = (numToCompare)- otherInsEst;
								if (returnValue < new decimal(0)) 
									returnValue = new decimal(0);
							}
					}
					}  else {
						// Outside that region, a non-primary plan always uses the fee as the
						// ceiling for the combined payment of both plans.
						if (!m_primaryInsuranceFlag) {
							decimal otherInsEst = FindOtherInsEst(procedure.ProcedureId);
							if ((returnValue + otherInsEst) > (  procedure.Amount)) {
								returnValue = (procedure.Amount) - otherInsEst;
								if (returnValue < new decimal(0)) 
									returnValue = new decimal(0);
							}
						} 
					}
				} else {
					// procedure.Amount will be null if procedure amount is not final so assign procedure realamount
					if (procedureRealAmount > procedure.Amount) {
						// The deductible covers the whole real amount. It is capped at the fee,
						// all of it is taken as deductible, and the plan pays nothing.
						procedureRealAmount = procedure.Amount;
					}
					deductibleApplied = procedureRealAmount;
					returnValue = new decimal(0);
				}
			}

			// Final guard: with fee 100, deductible 50 and estimate 80, the estimate becomes 50,
			// so the two never exceed the fee.
			if (returnValue + deductibleApplied > procedure.Amount) {
				returnValue = procedure.Amount - deductibleApplied;
			}

			return returnValue;
		}

		/// <summary>
		/// Applies the coverage percent according to the carrier's InsCov mode. For UCR 200,
		/// deductible 50, copay 20 and 80%: modes 0 and 1 and unknown modes give 120, mode 2 gives
		/// (130 × 0.8) = 104, and mode 3 gives 120 − 20 = 100.
		/// </summary>
		private decimal CalculatePreInsuranceEstimate(decimal UCRAmt, decimal CoPayAmt,
			decimal preDeductibleAmount, decimal coverageTablePercent)
		{
			decimal returnValue = new decimal(0);
			decimal percent = coverageTablePercent * (new decimal(1, 0, 0, false, 2));
			switch (m_insData.InsuranceCarrierRec.InsCov) {
				case 0:	// procResultInsCov_UCRLessDeductible
					returnValue = (UCRAmt - preDeductibleAmount) * (percent);
					break;
				case 1:	// procResultInsCov_MutuallyExclusive
					returnValue = (UCRAmt - preDeductibleAmount) * (percent);
					break;
				case 2:	// procResultInsCov_PaymentBasedOnOtherInsurance
					returnValue = (UCRAmt - preDeductibleAmount - CoPayAmt) * (percent);
					break;
				case 3:	// procResultInsCov_TreatedAsMedical
					returnValue = (UCRAmt - preDeductibleAmount)* (percent) - CoPayAmt;
					break;
				default:	// procResultInsCov_UCRLessDeductible
					returnValue = (UCRAmt - preDeductibleAmount) * (percent);
					break;
			}
			return returnValue;
		}

		/// <summary>
		/// Exact, case-sensitive match on the procedure code, and the first row wins. −1 means no
		/// entry, which callers treat differently from an entry of 0.
		/// </summary>
		private decimal GetPayTableAmount(string AdaCode) {
			decimal returnValue = new decimal(-1);
			bool  found = false;
			Gues_da2Record rec1 = null;
			for (int i = 0; i < m_insData.Gues_da2Collection.Count && !found; i++) {
				rec1 = (Gues_da2Record)m_insData.Gues_da2Collection[i];
				if (rec1.ADACode == AdaCode) {
					found = true;
					returnValue = rec1.Amount;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// The first coverage-table row whose code range contains the procedure's code decides the
		/// deductible category. Codes with no matching row use Standard, and value 255 or any
		/// unknown value means None.
		/// </summary>
		private EDeductibleType GetDeductibleType(GuesProcedureRecord procedure) {
			EDeductibleType deductibleType = EDeductibleType.Standard;
			InsTab2Record rec;
			bool  found  = false;
			for (int i = 0; i < m_insData.CoverageTableCollection.Count && !found; i++) {

				rec = (InsTab2Record)m_insData.CoverageTableCollection[i];

				// Range test uses case-insensitive string ordering, so "D2140" falls within
				// "D2000" to "D2999". Codes of different lengths compare character by character,
				// not numerically.
				if (String.Compare(procedure.AdaCode, rec.BegProc, true) >= 0 &&
					String.Compare(procedure.AdaCode, rec.EndProc, true) <=0) {

					switch ((int)rec.DeductibleType) {
						case 0: 
							deductibleType = EDeductibleType.Standard;
							break;
						case 1: 
							deductibleType = EDeductibleType.Preventive;
							break;
						case 2: 
							deductibleType = EDeductibleType.Other;
							break;
						case 255: 
							deductibleType = EDeductibleType.None;							
							break;
						default: 
							deductibleType = EDeductibleType.None;
							break;
					}
					found = true;
				}
			}
			return deductibleType;
		}


		
		/// <summary>
		/// Uses the same first-matching-row range test as the other coverage lookups. Any non-zero
		/// PreAuthReq means required, and a code with no row returns false.
		/// </summary>
		public bool PreEstRequired(string AdaCode)
		{
			bool blnPreEstRequired = false;
			InsTab2Record rec;
			bool found = false;
			for (int intCt = 0; intCt < m_insData.CoverageTableCollection.Count && !found; intCt++)
			{
				rec = (InsTab2Record)m_insData.CoverageTableCollection[intCt];
				if (String.Compare(AdaCode, rec.BegProc, true) >= 0 &&
					String.Compare(AdaCode, rec.EndProc, true) <= 0)
				{
					if (rec.PreAuthReq != 0)
					{
						blnPreEstRequired = true;
					}
					found = true;
				}
			}
			return blnPreEstRequired;
		}

		/// <summary>
		/// Returns the PercentPay of the first row whose range contains the code, plus its copay.
		/// No matching row returns 0 percent and 0 copay, which GetProcPreInsuranceEstimate then
		/// resolves through the pay table.
		/// </summary>
		private decimal GetCoverageTablePercent(GuesProcedureRecord procedure, out decimal CoPayAmount)
		{
			decimal returnValue = new decimal(0);
			CoPayAmount = new decimal(0);
			InsTab2Record rec;
			bool  found  = false;
			for (int i = 0; i < m_insData.CoverageTableCollection.Count && !found; i++) {

				rec = (InsTab2Record)m_insData.CoverageTableCollection[i];

				if (String.Compare(procedure.AdaCode, rec.BegProc, true) >= 0 &&
					String.Compare(procedure.AdaCode, rec.EndProc, true) <=0) {

					returnValue = rec.PercentPay;

					CoPayAmount = rec.CoPayment ;
					// A copay strictly between 0 and 1 is a fraction of the fee: 0.2 on a 150 fee
					// gives 30. Other values are used as a fixed amount.
					if ((CoPayAmount < new decimal(1)) && (CoPayAmount > new decimal(0))) {
						CoPayAmount = procedure.Amount * CoPayAmount;
					}

					found = true;
				}
			}
			return returnValue;
		}
		
		/// <summary>
		/// Description - Returns the list of procedures for the current amount for a transcase
		/// </summary>
		/// <param name="CaseId"></param>
		/// <returns></returns>
		public ArrayList GetCaseProcedures(int CaseId)
		{
			// Fetches the case's procedures again from the data source and keeps only records
			// tagged with CaseId, in the order the collection returns them.
			ArrayList list = new ArrayList();
			
			Rallato.Persist.EntityCollection coll = m_insData.GetTxProceduresByCase(m_patRecord.PatId, CaseId);

			foreach (GuesProcedureRecord procRecord in coll)
			{
				if (procRecord.TxCaseId == CaseId) 
				{
					list.Add(procRecord);
				}
			}
			return list;
		}
		
		/// <summary>
		/// Linear search of today's family procedures by id. Returns null when none matches.
		/// </summary>
		private GuesProcedureRecord GetTodayFamilyProcedure(int procId) {
			GuesProcedureRecord retVal = null;
			GuesProcedureRecord procedure = null;
			int i = 0;
			for (i = 0; i < m_insData.TodaysFamilyProcedureCollection.Count && retVal == null; i++) {
				procedure = (GuesProcedureRecord)m_insData.TodaysFamilyProcedureCollection[i];
				if (procedure.ProcedureId == procId) {
					retVal = (GuesProcedureRecord)m_insData.TodaysFamilyProcedureCollection[i];
				}
			}
			return retVal;
		}

		public DeductibleEstimator deductibleEstimator {
			get { return m_deductibleEstimator; }
		}

		public PatientBenefits patientBenefits {
			get { return m_patientBenefits; }
		}

		/// <summary>
		/// Returns null when the patient list has not been built or the patient is not in it (a
		/// negative index).
		/// </summary>
		public InsuredPatient PatientInfo(int patId)	 
		{
			InsuredPatient p = null;
			if (m_insuredPatients != null)
			{
				int i = m_insuredPatients.PatientIndex(patId);
				if ( i >= 0)
				{
					p = m_insuredPatients.GetPatient(i);
				}
			}
			return p;
		}

		public decimal GetTodaysProcInsuranceEstimate(int procId) 
		{
			decimal returnValue = new decimal(-1);
			GuesProcedureRecord procedure = GetTodayFamilyProcedure(procId); 
			return returnValue;
		}

		/// <summary>
		/// Orders treatment-case procedures for FillProceduresFromCollection. The keys are visit
		/// number, then date, then positive pre-auth amounts first, then higher fee first, then
		/// procedure code id, then Universal tooth number, then ProcedureId, all ascending except
		/// fee.
		/// </summary>
		internal class CompareTxProcedures : IComparer
			{
			private bool m_primaryInsuranceFlag;
			public CompareTxProcedures(bool primaryInsuranceFlag) {
				m_primaryInsuranceFlag = primaryInsuranceFlag;
			}

			public int Compare(object x, object y) {
				bool byToothLocation = false;
				byToothLocation = true;

				// RangeStart is converted to a Universal tooth number and parsed as an integer, so
				// the tooth key compares numerically rather than as text.
				string thisTooth = ToothFormatting.GetToothNum((int)((GuesProcedureRecord)x).RangeStart, 
					ToothNumberingSystem.Universal);
				int x1 =0;
				x1 = int.Parse(thisTooth);

				thisTooth = ToothFormatting.GetToothNum((int)((GuesProcedureRecord)y).RangeStart,  ToothNumberingSystem.Universal);
				int y1 =0;
				y1 = int.Parse(thisTooth);

				short xval = ((GuesProcedureRecord)x).TxCaseVistNumber;
				short yval = ((GuesProcedureRecord)y).TxCaseVistNumber;

				// A visit number of 0 is replaced by the largest short value, so procedures with
				// no visit sort after every numbered visit.
				if(xval == 0)
					xval = 32767;
				
				if(yval == 0)
					yval = 32767;

				if (xval < yval)
					return -1;

				if( xval >yval)
					return 1;

				if (((GuesProcedureRecord)x).Date < ((GuesProcedureRecord)y).Date) {
					return -1;
				}
				if (((GuesProcedureRecord)x).Date > ((GuesProcedureRecord)y).Date) {
					return 1;
				}

				// The primary pre-auth key is checked only for a primary plan. The secondary
				// pre-auth key below applies for either plan, so procedures with an authorized
				// amount are estimated first.
				if (m_primaryInsuranceFlag && ((GuesProcedureRecord)x).PrPreAuthAmt > new decimal(0) && ((GuesProcedureRecord)y).PrPreAuthAmt <=
					 new decimal(0)) {
					return -1;
				}
				if (m_primaryInsuranceFlag && ((GuesProcedureRecord)x).PrPreAuthAmt <= new decimal(0) && ((GuesProcedureRecord)y).PrPreAuthAmt >
					 new decimal(0)) {
					return 1;
				}
				if (((GuesProcedureRecord)x).ScPreAuthAmt > new decimal(0) && ((GuesProcedureRecord)y).ScPreAuthAmt <= new decimal(0)) {
					return -1;
				}
				if (((GuesProcedureRecord)x).ScPreAuthAmt <= new decimal(0) && ((GuesProcedureRecord)y).ScPreAuthAmt > new decimal(0)) {
					return 1;
				}

				// A higher fee sorts first, so on the same visit and date the larger procedure
				// draws on the deductible and maximum before smaller ones.
				if (((GuesProcedureRecord)x).Amount > ((GuesProcedureRecord)y).Amount) {
					return -1;
				}
				if (((GuesProcedureRecord)x).Amount < ((GuesProcedureRecord)y).Amount) {
					return 1;
				}


				if (((GuesProcedureRecord)x).ProcCodeId < ((GuesProcedureRecord)y).ProcCodeId) {
					return -1;
				}
				if (((GuesProcedureRecord)x).ProcCodeId > ((GuesProcedureRecord)y).ProcCodeId) {
					return 1;
				}
				if (x1 < y1) {

					if (byToothLocation) {
						return -1;
					}	
				} 
				if (x1 > y1) {
					if (byToothLocation) {
						return 1;
					}
				}

				if (((GuesProcedureRecord)x).RangeStart < ((GuesProcedureRecord)y).RangeStart && !byToothLocation ) {
					return -1;
				}
				if (((GuesProcedureRecord)x).RangeStart > ((GuesProcedureRecord)y).RangeStart && !byToothLocation) {
					return 1;
				}

				// ProcedureId is the last key, so two records compare equal only when they share
				// an id. This keeps duplicates adjacent for the removal loop.
				if (((GuesProcedureRecord)x).ProcedureId < ((GuesProcedureRecord)y).ProcedureId) {
					return -1;
				}
				if (((GuesProcedureRecord)x).ProcedureId > ((GuesProcedureRecord)y).ProcedureId) {
					return 1;
				}
				return 0;
			}
		}


		/// <summary>
		/// Ordering used for claim and today's lists: the same keys as CompareTxProcedures but
		/// without the visit number, so date is the leading key.
		/// </summary>
		internal class CompareGuesProcedures : IComparer
		{
			private bool m_primaryInsuranceFlag;
			public CompareGuesProcedures(bool primaryInsuranceFlag) {
				m_primaryInsuranceFlag = primaryInsuranceFlag;
			}

			/// <summary>
			/// The tooth numbers are parsed before any key is compared, so every comparison
			/// converts both records' RangeStart values.
			/// </summary>
			public int Compare(object x, object y) {
				bool byToothLocation = false;
				byToothLocation = true;

				string thisTooth = ToothFormatting.GetToothNum((int)((GuesProcedureRecord)x).RangeStart, 
					ToothNumberingSystem.Universal);
				int x1 =0;
				x1 = int.Parse(thisTooth);

				thisTooth = ToothFormatting.GetToothNum((int)((GuesProcedureRecord)y).RangeStart,  ToothNumberingSystem.Universal);
				int y1 =0;
				y1 = int.Parse(thisTooth);

				// Earlier dates come first, so within one list older procedures consume deductible
				// and benefits before later ones.
				if (((GuesProcedureRecord)x).Date < ((GuesProcedureRecord)y).Date) {
					return -1;
				}
				if (((GuesProcedureRecord)x).Date > ((GuesProcedureRecord)y).Date) {
					return 1;
				}

				if (m_primaryInsuranceFlag && ((GuesProcedureRecord)x).PrPreAuthAmt > new decimal(0) && ((GuesProcedureRecord)y).PrPreAuthAmt <=
					 new decimal(0)) {
					return -1;
				}
				if (m_primaryInsuranceFlag && ((GuesProcedureRecord)x).PrPreAuthAmt <= new decimal(0) && ((GuesProcedureRecord)y).PrPreAuthAmt >
					 new decimal(0)) {
					return 1;
				}
				if (((GuesProcedureRecord)x).ScPreAuthAmt > new decimal(0) && ((GuesProcedureRecord)y).ScPreAuthAmt <= new decimal(0)) {
					return -1;
				}
				if (((GuesProcedureRecord)x).ScPreAuthAmt <= new decimal(0) && ((GuesProcedureRecord)y).ScPreAuthAmt > new decimal(0)) {
					return 1;
				}

				if (((GuesProcedureRecord)x).Amount > ((GuesProcedureRecord)y).Amount) {
					return -1;
				}
				if (((GuesProcedureRecord)x).Amount < ((GuesProcedureRecord)y).Amount) {
					return 1;
				}


				// The procedure code id ascending breaks ties left after date, pre-auth and fee,
				// before the tooth number and ProcedureId are compared.
				if (((GuesProcedureRecord)x).ProcCodeId < ((GuesProcedureRecord)y).ProcCodeId) {
					if (byToothLocation) {
						return -1;
					}	
				} 
				if (((GuesProcedureRecord)x).ProcCodeId > ((GuesProcedureRecord)y).ProcCodeId) {
					if (byToothLocation) {
						return 1;
					}	
				} 
				if (x1 < y1) {

					if (byToothLocation) {
						return -1;
					}	
				} 
				if (x1 > y1) {
					if (byToothLocation) {
						return 1;
					}
				}

				if (((GuesProcedureRecord)x).ProcedureId < ((GuesProcedureRecord)y).ProcedureId) {
					return -1;
				}
				if (((GuesProcedureRecord)x).ProcedureId > ((GuesProcedureRecord)y).ProcedureId) {
					return 1;
				}
				return 0;
			}
		}
	}



}
