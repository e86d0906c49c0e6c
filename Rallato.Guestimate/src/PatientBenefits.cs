using System;

namespace Rallato.Guestimate
{
	public class PatientBenefits
	{
		// From insurance carrier Table
		private Decimal m_maxBenefitIndividual = 0;
		private Decimal m_maxBenefitFamily = 0; // Maximum Family Benefits Allowed.
    
		// From Insurance Plan Table.
		private Decimal m_familyBenefitRemainingLastYear = 0;  // Family benefits remain for last year. 

		// For benefits calculation...
		private Decimal m_familyBenefitRemaining = 0;   // Family Benefits remain. 
		private Decimal m_familyPaidBenefits = 0;       // Total benefit already paid.
		private InsuredPatients m_insuredPatients;
		private bool m_primaryInsuranceFlag;

		public PatientBenefits(InsuredPatients insuredPatients, bool primaryInsuranceFlag
			, Rallato.PORep.Misc.Guestimate.InsCarrierRecord insRec
			, Rallato.PORep.Misc.Guestimate.InsuredRecord insuredRec
			, bool useDentalPlanMaximums)
		{
			m_insuredPatients = insuredPatients;
			m_primaryInsuranceFlag = primaryInsuranceFlag;

			// From insurance carrier Table
			m_maxBenefitIndividual = insRec.MaxCovPerson;
			// A non-positive carrier maximum, or disabled plan maximums, is treated as unlimited
			// rather than as zero coverage.
			if(m_maxBenefitIndividual <= 0 || !useDentalPlanMaximums)
				m_maxBenefitIndividual = Constants.UnlimitedBenefits; // Unlimited

			m_maxBenefitFamily = insRec.MaxCovFamily;
			if(m_maxBenefitFamily <= 0 || !useDentalPlanMaximums)
				m_maxBenefitFamily = Constants.UnlimitedBenefits; // Unlimited

			// From Insurance Plan Table.
			m_familyBenefitRemainingLastYear 
				= m_maxBenefitFamily - insuredRec.FamBenefitsLastYr;
			// Remaining amounts are clamped at 0 so an overpaid family never yields a negative
			// allowance.
			if(m_familyBenefitRemainingLastYear < 0)
				m_familyBenefitRemainingLastYear = 0;

			// For benefits calculation...
			m_familyBenefitRemaining = m_maxBenefitFamily 
				- insuredRec.FamilyBenefits;
			if(m_familyBenefitRemaining < 0)
				m_familyBenefitRemaining = 0;

			m_familyPaidBenefits = insuredRec.FamilyBenefits;
		}

		/// <summary>
		/// Maximum Individual Benefits Allowed
		/// </summary>
		public Decimal maxBenefitIndividual { get { return m_maxBenefitIndividual; } }

		/// <summary>
		/// Maximum Family Benefits Allowed.
		/// </summary>
		public Decimal maxBenefitFamily { get { return m_maxBenefitFamily; } }

		/// <summary>
		/// Family benefits remain for last year. (read only)
		/// </summary>
		public Decimal familyBenefitRemainingLastYear { get { return m_familyBenefitRemainingLastYear; } }

		/// <summary>
		/// Benefits remain for the member.      
		/// </summary>
		/// <param name="patId">Id of the patient</param>
		/// <returns>Benefit remainining.</returns>
		public Decimal CalcIndividualBenefitRemaining(int patId, bool thisYear)
		{
			int patIndex = m_insuredPatients.PatientIndex(patId);
			InsuredPatient insPat = m_insuredPatients.GetPatient(patIndex);
			// Remaining = individual maximum less paid less pending for the chosen year, floored
			// at 0; e.g. 1500 - 900 - 200 = 400.
			Decimal indivBenefitRemaining = m_maxBenefitIndividual 
				- insPat.IndividalBenefitsPaid(thisYear)
				- insPat.IndividalPendingBenefits(thisYear);
			if(indivBenefitRemaining < 0)
				indivBenefitRemaining = 0;
			return indivBenefitRemaining;
		}

		/// <summary>
		/// Final Family Benefits Remaining! Can't be negative!      
		/// </summary>
		/// <returns>Benefit remainining.</returns>
		public Decimal familyBenefitRemaining
		{
			get
			{
				Decimal fbr = m_familyBenefitRemaining;
				// The stored value can go negative after UpdateBenefits subtracts more than
				// remained, so the getter clamps it.
				if( fbr < 0 )
					fbr = 0;
				return fbr;
			}
		}

		/// <summary>
		/// The individual portion of the family benefits
		/// </summary>
		/// <param name="patId">Id of the patient</param>
		/// <returns>individual benefits used</returns>
		public Decimal IndividualPaidBenefits(int patId)
		{
			int patIndex = m_insuredPatients.PatientIndex(patId);
			Decimal paidBenefits = m_insuredPatients.GetPatient(patIndex).IndividalBenefitsPaid(true);
			if( paidBenefits < 0 )
				paidBenefits = 0;
			return paidBenefits;
		}

		/// <summary>
		/// The total family benefits (individual members)
		/// </summary>
		/// <returns>family benefits used</returns>
		public Decimal FamilyPaidBenefits
		{
			get
			{
				Decimal paidBenefits = m_familyPaidBenefits;
				if( paidBenefits < 0 )
					paidBenefits = 0;
				return paidBenefits;
			}
		}

		/// <summary>
		/// Only the capped amount is recorded against the patient's pending benefits, but the full
		/// benefitUsed is subtracted from the family remainder.
		/// </summary>
		public void UpdateBenefits(int patId, Decimal benefitUsed, bool thisYearFlag)
		{
			int patIndex = m_insuredPatients.PatientIndex(patId);
			Decimal indivBenefitRemaining = 
				CalcIndividualBenefitRemaining(patId, thisYearFlag) - benefitUsed;
			Decimal benefitUsedToUse = benefitUsed;
			if( indivBenefitRemaining < 0 )
			{
				// Caps the pending amount at what the patient has left, e.g. 400 remaining and 600
				// used records 400.
				benefitUsedToUse = CalcIndividualBenefitRemaining(patId, thisYearFlag);
			}
			m_insuredPatients.GetPatient(patIndex).UpdateIndividalPendingBenefits(benefitUsedToUse, thisYearFlag);
			if( thisYearFlag )
				m_familyBenefitRemaining -= benefitUsed;
			else
				m_familyBenefitRemainingLastYear -= benefitUsed;
		}

		/// <summary>
		/// Returns the pre-insurance estimate limited by the smaller of the individual and family
		/// remaining benefits for the chosen year; e.g. estimate 800, individual 400, family 1000
		/// gives 400. Does not record the usage; call UpdateBenefits for that.
		/// </summary>
		public Decimal CalculateInsuranceEstimate(int patId, Decimal preInsuranceEstimate, bool thisYearFlag)
		{
			Decimal insuranceEstimate = 0;
			Decimal limitingBenefit = 0;
			Decimal familyBenefitsRemaining;

			if( thisYearFlag )
				familyBenefitsRemaining = this.familyBenefitRemaining;
			else
				familyBenefitsRemaining = this.familyBenefitRemainingLastYear;
			if( familyBenefitsRemaining < 0 )
				familyBenefitsRemaining = 0;

			// Calculate how much benefits remaining and use to calculate an insurance estimate
			if( CalcIndividualBenefitRemaining(patId, thisYearFlag) > familyBenefitsRemaining )
				limitingBenefit = familyBenefitsRemaining;
			else
				limitingBenefit = this.CalcIndividualBenefitRemaining(patId, thisYearFlag);

			// Check to see whether or not the pre-insurance estimate amount is bigger
			// than the maximum benefits allowed for the patient
			if( preInsuranceEstimate > limitingBenefit )
				insuranceEstimate = limitingBenefit;
			else
				insuranceEstimate = preInsuranceEstimate;

			return insuranceEstimate;
		}
	}
}
