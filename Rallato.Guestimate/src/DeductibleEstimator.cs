/*
 * Works out how much of each procedure's charge goes toward a deductible, for the standard,
 * preventive or other category. The constructor builds the policy limits, the patient's remaining
 * lifetime deductible (from the primary or secondary fields) and two DeductibleYear entries of
 * family totals: index 0 for last year and index 1 for this year. GetProcedurePreDeductible picks
 * the year from the procedure date, stores it in m_currentDedYearIndex and returns the smallest of
 * the lifetime, family and individual remainders, capped at the charge. UpdateDeductibles then
 * books the amount into lifetime, family pending and per-patient pending totals. It reuses that
 * stored index, so it must follow the Get call for the same procedure.
 */
#region Using Directives

using System;
using System.Collections;
using Rallato.PORep.Misc.Guestimate;

#endregion Using Directives

namespace Rallato.Guestimate
{
	public class DeductibleEstimator
	{
		/// <summary>
		/// Policy limits. Any limit given as zero or less is held as Constants.UnlimitedDeductible,
		/// so a missing limit never restricts the minimum taken later.
		/// </summary>
		private PolicyDeductible m_policyDeductibles;
		/// <summary>
		/// Holds exactly two DeductibleYear objects: index 0 is last year's family totals and index
		/// 1 is this year's.
		/// </summary>
		private ArrayList m_familyDeductibleYearArray;
		private int m_RenewMonth;
		private DateTime m_renewDate;
		/// <summary>
		/// Shared state between the Get and Update paths. GetProcedurePreDeductible sets it per
		/// procedure, and every family and individual helper reads it to choose the year.
		/// </summary>
		private int m_currentDedYearIndex;
		private InsuredPatients m_insuredPatients;
		/// <summary>
		/// These three start at the limit minus what the patient record shows as already met, are
		/// floored at zero in the constructor, and then drop by each applied amount.
		/// </summary>
		private decimal m_stdLifetimeDeductibleRemaining;
		private decimal m_prvLifetimeDeductibleRemaining;
		private decimal m_othLifetimeDeductibleRemaining;


		/// <summary>
		/// Instantiatize deductible logic, use pat-based lifetime deds. if 'primary_ins' is false
		/// </summary>
		/// <param name="ins_rec"></param>
		/// <param name="pat_rec"></param>
		/// <param name="insuredPatients">A class that has all the procedures and claims that are paid in the current time period</param>
		/// <param name="insured_rec"></param>
		/// <param name="todaysDate">The current date</param>
		/// <param name="primaryIns">determines whether to use pat's primary</param>
		/// <param name="useDeductibles"></param>
		public DeductibleEstimator(InsCarrierRecord ins_rec, PatRecord pat_rec, InsuredPatients insuredPatients, InsuredRecord insured_rec, DateTime todaysDate, bool primaryIns, bool useDeductibles)
		{
			m_currentDedYearIndex = 0;
			m_RenewMonth = ins_rec.RenewMonth;
			m_insuredPatients = insuredPatients;

			// With deductibles turned off, all nine limits are zero, and PolicyDeductible turns
			// each into UnlimitedDeductible. GetProcedurePreDeductible then always returns 0
			// through its half-of-unlimited check.
			if (useDeductibles)
				m_policyDeductibles = new PolicyDeductible(ins_rec.StdDedPersonLT, ins_rec.StdDedPerson, ins_rec.StdDedFamily, ins_rec.PrvDedPersonLT,
					ins_rec.PrvDedPerson, ins_rec.PrvDedFamily, ins_rec.OthDedLT, ins_rec.OthDedPerson, ins_rec.OthDedFamily);
			else
				m_policyDeductibles = new PolicyDeductible(0, 0, 0, 0, 0, 0, 0, 0, 0);

			// The flag only chooses which already-met lifetime fields are subtracted. Example:
			// standard lifetime 100 and PrStdDedLT 40 leave 60 remaining.
			if (primaryIns)
			{
				m_stdLifetimeDeductibleRemaining = m_policyDeductibles.standardLifetime - pat_rec.PrStdDedLT;
				m_prvLifetimeDeductibleRemaining = m_policyDeductibles.preventiveLifetime - pat_rec.PrPrvDedLT;
				m_othLifetimeDeductibleRemaining = m_policyDeductibles.otherLifetime - pat_rec.PrOthDedLT;
			}
			else
			{

				m_stdLifetimeDeductibleRemaining = m_policyDeductibles.standardLifetime - pat_rec.SecStdDedLT;
				m_prvLifetimeDeductibleRemaining = m_policyDeductibles.preventiveLifetime - pat_rec.SecPrvDedLT;
				m_othLifetimeDeductibleRemaining = m_policyDeductibles.otherLifetime - pat_rec.SecOthDedLT;
			}


			//make sure the value is not negative
			if (m_stdLifetimeDeductibleRemaining < 0)
				m_stdLifetimeDeductibleRemaining = 0;
			if (m_prvLifetimeDeductibleRemaining < 0)
				m_prvLifetimeDeductibleRemaining = 0;
			if (m_othLifetimeDeductibleRemaining < 0)
				m_othLifetimeDeductibleRemaining = 0;


			DeductibleYear tmpYear;

			// Last year's family totals come from the insured record's LastYr fields and go into
			// index 0. Pending starts at zero.
			tmpYear = new DeductibleYear(false);

			//Get the info from the table:
			tmpYear.Standard.YTD_Paid = insured_rec.FamStdDeductLastYr;
			tmpYear.Preventive.YTD_Paid = insured_rec.FamPrvDeductLastYr;
			tmpYear.Other.YTD_Paid = insured_rec.FamOthDeductLastYr;

			m_familyDeductibleYearArray = new ArrayList();
			m_familyDeductibleYearArray.Add(tmpYear);

			// This year's family totals come from the Met fields and go into index 1, the entry
			// that FamilyDeductiblesPaidThisYear returns.
			tmpYear = new DeductibleYear(true);
			tmpYear.Standard.YTD_Paid = insured_rec.FamStdDeductMet;
			tmpYear.Preventive.YTD_Paid = insured_rec.FamPrvDeductMet;
			tmpYear.Other.YTD_Paid = insured_rec.FamOthDeductMet;

			m_familyDeductibleYearArray.Add(tmpYear);

			// A renew month of 0 means there is no renewal. The renewal date is MaxValue, which
			// callers read as no renewal, and all work uses the index 1 year.
			if (m_RenewMonth == 0)
				m_renewDate = DateTime.MaxValue;
			else
			{
				// Gives the first day of the most recent renewal month on or before today.
				// Example: renew month 7 and today in month 3 of year Y give month 7, day 1, of
				// Y-1. Today in month 7 or later gives month 7, day 1, of Y.
				if (todaysDate.Month < m_RenewMonth)
					//If it's earlier this year, then the renewal date is last year
					m_renewDate = new DateTime(todaysDate.Year - 1, m_RenewMonth, 1);
				else
					m_renewDate = new DateTime(todaysDate.Year, m_RenewMonth, 1);
			}
		}
		/// <summary>
		/// Get the renewal date
		/// </summary>
		public DateTime renewDate
		{
			get { return m_renewDate; }
		}

		/// <summary>
		/// Get  the current year's deductibles.
		/// </summary>
		public DeductibleYear FamilyDeductiblesPaidThisYear
		{
			get
			{
				// Always index 1, whatever the renewal date or the procedure dates.
				return ((DeductibleYear)(m_familyDeductibleYearArray[1]));
			}
		}


		/// <summary>
		/// Determine how much deductible applies to this procedure, given 
		///		type of Benefit, and the date priors,
		///		Lifetime and annual deductible
		/// </summary>
		/// <param name="procedure"></param>
		/// <param name="deductibleType"></param>
		public decimal GetProcedurePreDeductible(GuesProcedureRecord procedure, EDeductibleType deductibleType)
		{
			decimal deductibleApplied;	//How much this procedure applied toward the deductible

			//Fundamentally, three basic values apply:
			//		(1) The remaining Lifetime deductible
			//		(2) The remaining Annual deductible (for this person)
			//		(3) The remaining Annual deductible (for the family)
			if (m_RenewMonth != 0 && procedure.Date < m_renewDate)
				m_currentDedYearIndex = 0;	//Last Year
			else
				m_currentDedYearIndex = 1;		//This Year

			deductibleApplied = 0;


			decimal family_ytd_ded;
			decimal lifetime_ded;
			decimal individual_ded;

			lifetime_ded = GetLifetimeDeductibleRemaining(deductibleType);
			family_ytd_ded = GetYTD_familyDeductibleRemaining(deductibleType);
			individual_ded = GetYTD_individualDeductibleRemaining(deductibleType, procedure.PatId);

			// The tightest limit wins. Example: lifetime 60, family 150 and individual 50 give 50.
			// A patient missing from m_insuredPatients gives an individual remainder of 0, so
			// nothing is applied.
			deductibleApplied = Smallest(lifetime_ded, family_ytd_ded, individual_ded);

			// Remainders built from UnlimitedDeductible stay near that huge value. If the minimum
			// is still above half of it, every limit is unlimited and nothing applies. Otherwise
			// the amount is capped at the charge: 50 remaining on a 30 charge applies 30.
			if (deductibleApplied > Constants.UnlimitedDeductible / 2)
				//This is a really high deductible.  Must be an unlimited one.
				deductibleApplied = (decimal)0;
			else
				deductibleApplied = Smallest(deductibleApplied, procedure.Amount);
			return deductibleApplied;
		}

		/// <summary>
		/// Update any deductibles (lifetime, ytd_family, ytd_ind) toward the next year
		/// </summary>
		/// <param name="patId">If for a procedure paid, the PatID</param>
		/// <param name="deductibleType"></param>
		/// <param name="deductibleApplied"></param>
		public void UpdateDeductibles(int patId, EDeductibleType deductibleType, decimal deductibleApplied)
		{
			// All three updates read m_currentDedYearIndex as the last GetProcedurePreDeductible
			// call left it. Calling this for a different procedure in between would book into the
			// wrong year.
			UpdateLifetimeDeductibleRemaining(deductibleType, deductibleApplied);
			UpdateYTD_familyDeductibleRemaining(deductibleType, deductibleApplied);

			UpdateYTD_individualDeductibleRemaining(patId, deductibleType, deductibleApplied);
		}

		/// <summary>
		/// Pass me the set of Decimals, I give the smallest.
		/// </summary>
		/// <param name="decimals"></param>
		/// <returns></returns>
		public decimal Smallest(params decimal[] decimals)
		{
			decimal retVal;
			// Starts at decimal.MaxValue, so an empty argument list returns decimal.MaxValue.
			retVal = decimal.MaxValue;
			for (int i = 0; i < decimals.Length; i++)
			{
				if (retVal > decimals[i])
					retVal = decimals[i];
			}
			return retVal;
		}

		private decimal GetLifetimeDeductibleRemaining(EDeductibleType deductibleType)
		{

			// A type outside the three cases returns 0. Since Smallest takes the minimum, this
			// makes GetProcedurePreDeductible apply nothing.
			decimal retval = 0;
			switch (deductibleType)
			{
				case EDeductibleType.Standard:
					retval = m_stdLifetimeDeductibleRemaining;
					break;
				case EDeductibleType.Preventive:
					retval = m_prvLifetimeDeductibleRemaining;
					break;
				case EDeductibleType.Other:
					retval = m_othLifetimeDeductibleRemaining;
					break;
			}
			return retval;
		}

		private decimal GetYTD_familyDeductibleRemaining(EDeductibleType deductibleType)
		{

			//This is the only function that looks at family deductibles
			decimal retval = new decimal(0);
			DeductibleYear tmpYear;

			// Family remainder is the annual family limit minus paid plus pending, for the year
			// chosen by the current index. Pending grows with each UpdateDeductibles call, so
			// later procedures see less remaining.
			tmpYear = (DeductibleYear)m_familyDeductibleYearArray[m_currentDedYearIndex];
			switch (deductibleType)
			{
				case EDeductibleType.Standard:
					retval = m_policyDeductibles.standardAnnualFamily - (tmpYear.Standard.YTD_Paid + tmpYear.Standard.YTD_pending);
					break;
				case EDeductibleType.Preventive:
					retval = m_policyDeductibles.preventiveAnnualFamily - (tmpYear.Preventive.YTD_Paid + tmpYear.Preventive.YTD_pending);
					break;
				case EDeductibleType.Other:
					retval = m_policyDeductibles.otherAnnualFamily - (tmpYear.Other.YTD_Paid + tmpYear.Other.YTD_pending);
					break;
			}
			return retval;
		}

		private decimal GetYTD_individualDeductibleRemaining(EDeductibleType deductibleType, int patId)
		{
			decimal retval = new decimal(0);
			DeductibleYear tmpYear;

			tmpYear = (DeductibleYear)m_familyDeductibleYearArray[m_currentDedYearIndex];
			bool benefitsCurrentYear;
			// Turns the year index into the flag that InsuredPatients uses to pick a patient's
			// current-year or prior-year totals.
			if (m_currentDedYearIndex == 0)
				benefitsCurrentYear = false;
			else
				benefitsCurrentYear = true;

			// A negative index means the patient is not in the insured list. In that case retval
			// stays 0.
			int patientIndex = m_insuredPatients.PatientIndex(patId);
			if (patientIndex >= 0)
			{
				switch (deductibleType)
				{
					case EDeductibleType.Standard:
						// Individual remainder is the per-person annual limit minus that patient's
						// paid and pending amounts for the chosen year.
						retval = m_policyDeductibles.standardAnnualIndividual - (m_insuredPatients.GetPatient(patientIndex).StandardDeductiblePaid(benefitsCurrentYear) + m_insuredPatients.GetPatient(patientIndex).StandardPendingDeductible(benefitsCurrentYear));
						break;
					case EDeductibleType.Preventive:
						retval = m_policyDeductibles.preventiveAnnualIndividual - (m_insuredPatients.GetPatient(patientIndex).PreventiveDeductiblePaid(benefitsCurrentYear) + m_insuredPatients.GetPatient(patientIndex).PreventivePendingDeductible(benefitsCurrentYear));
						break;
					case EDeductibleType.Other:
						retval = m_policyDeductibles.otherAnnualIndividual - (m_insuredPatients.GetPatient(patientIndex).OtherDeductiblePaid(benefitsCurrentYear) + m_insuredPatients.GetPatient(patientIndex).OtherPendingDeductible(benefitsCurrentYear));
						break;
				}
			}
			return retval;
		}

		private void UpdateLifetimeDeductibleRemaining(EDeductibleType deductibleType, decimal DeductibleApplied)
		{
			// Zero applications are skipped, so calls that applied nothing leave the totals
			// unchanged.
			if (DeductibleApplied == 0.0m)
				return;

			switch (deductibleType)
			{
				case EDeductibleType.Standard:
					// Unlike the constructor, these decrements are not floored at zero.
					m_stdLifetimeDeductibleRemaining -= DeductibleApplied;
					break;
				case EDeductibleType.Preventive:
					m_prvLifetimeDeductibleRemaining -= DeductibleApplied;
					break;
				case EDeductibleType.Other:
					m_othLifetimeDeductibleRemaining -= DeductibleApplied;
					break;
			}
		}
		private void UpdateYTD_familyDeductibleRemaining(EDeductibleType deductibleType, decimal DeductibleApplied)
		{
			if (DeductibleApplied == 0.0m)
				return;


			DeductibleYear tmpYear;

			// Pending is added to the same year entry that the preceding Get call used for the
			// remainder, which keeps the family check consistent for the next procedure.
			tmpYear = (DeductibleYear)m_familyDeductibleYearArray[m_currentDedYearIndex];
			switch (deductibleType)
			{
				case EDeductibleType.Standard:
					tmpYear.Standard.YTD_pending += DeductibleApplied;
					break;
				case EDeductibleType.Preventive:
					tmpYear.Preventive.YTD_pending += DeductibleApplied;
					break;
				case EDeductibleType.Other:
					tmpYear.Other.YTD_pending += DeductibleApplied;
					break;
			}
		}

		private void UpdateYTD_individualDeductibleRemaining(int patId, EDeductibleType
			deductibleType, decimal DeductibleApplied)
		{
			if (DeductibleApplied == 0.0m)
				return; //just ignore

			DeductibleYear tmpYear;

			tmpYear = (DeductibleYear)m_familyDeductibleYearArray[m_currentDedYearIndex];
			bool benefitsCurrentYear;
			if (m_currentDedYearIndex == 0)
				benefitsCurrentYear = false;
			else
				benefitsCurrentYear = true;

			// A patient not found in the list gets no per-person update, but the lifetime and
			// family updates above have already happened.
			int patientIndex = m_insuredPatients.PatientIndex(patId);
			if (patientIndex >= 0)
			{
				switch (deductibleType)
				{
					case EDeductibleType.Standard:
						// Reads the patient's current pending amount for the chosen year and
						// writes back that amount plus this application.
						m_insuredPatients.GetPatient(patientIndex).UpdateStandardPendingDeductible((m_insuredPatients.GetPatient(patientIndex).StandardPendingDeductible(benefitsCurrentYear) + DeductibleApplied), benefitsCurrentYear);
						break;
					case EDeductibleType.Preventive:
						m_insuredPatients.GetPatient(patientIndex).UpdatePreventivePendingDeductible((m_insuredPatients.GetPatient(patientIndex).PreventivePendingDeductible(benefitsCurrentYear) + DeductibleApplied), benefitsCurrentYear);
						break;
					case EDeductibleType.Other:
						m_insuredPatients.GetPatient(patientIndex).UpdateOtherPendingDeductible((m_insuredPatients.GetPatient(patientIndex).OtherPendingDeductible(benefitsCurrentYear) + DeductibleApplied), benefitsCurrentYear);
						break;
				}
			}
		}

		public PolicyDeductible policyDeductibles
		{
			get { return m_policyDeductibles; }

		}

	} //End of DeductibleEstimator Class


	/// <summary>
	/// Simple container  for deductibles, annual, family, lifetime
	/// </summary>
	public class PolicyDeductible
	{
		private decimal m_standardLifetime;
		private decimal m_standardAnnualIndividual;
		private decimal m_standardAnnualFamily;
		private decimal m_preventiveLifetime;
		private decimal m_preventiveAnnualIndividual;
		private decimal m_preventiveAnnualFamily;
		private decimal m_otherLifetime;
		private decimal m_otherAnnualIndividual;
		private decimal m_otherAnnualFamily;



		/// <summary>
		/// Each argument that is zero or negative is replaced by Constants.UnlimitedDeductible. A
		/// value of 0 therefore means no limit, never a limit of zero.
		/// </summary>
		public PolicyDeductible(decimal standardLifetime, decimal standardAnnualIndividual, decimal standardAnnualFamily, decimal preventiveLifetime, decimal preventiveAnnualIndividual, decimal preventiveAnnualFamily, decimal otherLifetime, decimal otherAnnualIndividual, decimal otherAnnualFamily)
		{
			if (standardLifetime > 0)
				m_standardLifetime = standardLifetime;
			else
				m_standardLifetime = Constants.UnlimitedDeductible;

			if (standardAnnualIndividual > 0)
				m_standardAnnualIndividual = standardAnnualIndividual;
			else
				m_standardAnnualIndividual = Constants.UnlimitedDeductible;

			if (standardAnnualFamily > 0)
				m_standardAnnualFamily = standardAnnualFamily;
			else
				m_standardAnnualFamily = Constants.UnlimitedDeductible;

			if (preventiveLifetime > 0)
				m_preventiveLifetime = preventiveLifetime;
			else
				m_preventiveLifetime = Constants.UnlimitedDeductible;

			if (preventiveAnnualIndividual > 0)
				m_preventiveAnnualIndividual = preventiveAnnualIndividual;
			else
				m_preventiveAnnualIndividual = Constants.UnlimitedDeductible;

			if (preventiveAnnualFamily > 0)
				m_preventiveAnnualFamily = preventiveAnnualFamily;
			else
				m_preventiveAnnualFamily = Constants.UnlimitedDeductible;


			if (otherLifetime > 0)
				m_otherLifetime = otherLifetime;
			else
				m_otherLifetime = Constants.UnlimitedDeductible;

			if (otherAnnualIndividual > 0)
				m_otherAnnualIndividual = otherAnnualIndividual;
			else
				m_otherAnnualIndividual = Constants.UnlimitedDeductible;

			if (otherAnnualFamily > 0)
				m_otherAnnualFamily = otherAnnualFamily;
			else
				m_otherAnnualFamily = Constants.UnlimitedDeductible;
		}


		public decimal standardLifetime
		{
			get { return m_standardLifetime; }

		}

		public decimal standardAnnualIndividual
		{
			get { return m_standardAnnualIndividual; }

		}

		public decimal standardAnnualFamily
		{
			get { return m_standardAnnualFamily; }

		}

		public decimal preventiveLifetime
		{
			get { return m_preventiveLifetime; }

		}

		public decimal preventiveAnnualIndividual
		{
			get { return m_preventiveAnnualIndividual; }

		}

		public decimal preventiveAnnualFamily
		{
			get { return m_preventiveAnnualFamily; }

		}

		public decimal otherLifetime
		{
			get { return m_otherLifetime; }

		}

		public decimal otherAnnualIndividual
		{
			get { return m_otherAnnualIndividual; }

		}

		public decimal otherAnnualFamily
		{
			get { return m_otherAnnualFamily; }

		}
	}

	public class AnnualDeductible
	{
		/// <summary>
		/// Paid is loaded from the insured record. Pending is added on top during estimation, and
		/// the family remainder subtracts both.
		/// </summary>
		private decimal m_YTD_Paid;
		private decimal m_YTD_pending;

		public AnnualDeductible()
		{
			m_YTD_Paid = 0.0m;
			m_YTD_pending = 0.0m;
		}

		public decimal YTD_Paid
		{
			get
			{
				return m_YTD_Paid;
			}
			set
			{
				m_YTD_Paid = value;
			}
		}
		public decimal YTD_pending
		{
			get
			{
				return m_YTD_pending;
			}
			set
			{
				m_YTD_pending = value;
			}
		}
	}

	public class DeductibleYear
	{
		private AnnualDeductible m_standard;
		private AnnualDeductible m_preventive;
		private AnnualDeductible m_other;
		/// <summary>
		/// Recorded at construction as true for the this-year entry and false for last year's. The
		/// estimator selects years by array index, not by this flag.
		/// </summary>
		private bool m_benefitsThisYear;

		//Set return flag to 'true' if the indices reflect THIS year.
		public DeductibleYear(bool benefitsThisYear)
		{
			m_benefitsThisYear = benefitsThisYear;
			m_standard = new AnnualDeductible();
			m_preventive = new AnnualDeductible();
			m_other = new AnnualDeductible();
		}


		public AnnualDeductible Standard
		{

			get { return m_standard; }
		}

		public AnnualDeductible Preventive
		{

			get { return m_preventive; }
		}

		public AnnualDeductible Other
		{

			get { return m_other; }
		}

		public bool BenefitsThisYear
		{
			get { return m_benefitsThisYear; }
		}
	}
}
