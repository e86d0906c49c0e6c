using System;

namespace Rallato.Guestimate
{
	/// <summary>
	///	Holds the annual plan benefits for the patient and the yet unknown estimated data.
	/// </summary>
	public class InsuranceBenefits	
	{
		private decimal		m_annualPlanBenefits;
		private decimal		m_paidBenefitsYTD;
		private decimal		m_pendingInsEstYTD;
		private decimal		m_EstBenefitsRemainingYTD;
		private DateTime    m_benefitsExpire;
		/// <summary>Standard Deductible Amount To Be Paid Before Insurance Starts Paying</summary>
		private decimal		m_StandardDeductibleOwedYTD;
		/// <summary>Preventive Deductible Amount To Be Paid Before Insurance Starts Paying</summary>
		private decimal		m_PreventiveDeductibleOwedYTD;
		/// <summary>Other Deductible Amount To Be Paid Before Insurance Starts Paying</summary>
		private decimal		m_OtherDeductibleOwedYTD;

		/// <summary>The policy listed Standard Deductible for this current/last year</summary>
		private decimal		m_policyStandardDeductibleYTD;
		/// <summary>The policy listed Preventive Deductible for this current/last year</summary>
		private decimal		m_policyPreventiveDeductibleYTD;
		/// <summary>The policy listed Other/Diagnostic Deductible for this current/last year</summary>
		private decimal		m_policyOtherDeductibleYTD;		

		public InsuranceBenefits()
		{
			m_annualPlanBenefits = 0;
			m_paidBenefitsYTD = 0;
			m_pendingInsEstYTD = 0;
			m_EstBenefitsRemainingYTD = 0;
			// Placeholder expiry for an object built without an estimator. It is earlier than any
			// real renewal-based date.
			m_benefitsExpire = new DateTime(1770,1,1);
			m_StandardDeductibleOwedYTD = 0;
			m_PreventiveDeductibleOwedYTD = 0;
			m_OtherDeductibleOwedYTD = 0;
			m_policyStandardDeductibleYTD = 0;
			m_policyPreventiveDeductibleYTD = 0;
			m_policyOtherDeductibleYTD = 0;
		}
		/// <summary>
		/// Fills either the family totals (familyFlag true, patId ignored) or the individual totals
		/// for patId from one insurance's estimator.
		/// </summary>
		public InsuranceBenefits(SingleInsuranceEstimator singleInsEstimator, bool familyFlag, int patId)
		{			
			if (familyFlag)
			{
				m_annualPlanBenefits			= singleInsEstimator.patientBenefits.maxBenefitFamily; //##CELDISC##
				m_paidBenefitsYTD				= singleInsEstimator.patientBenefits.FamilyPaidBenefits;
				m_pendingInsEstYTD				= singleInsEstimator.GetFamilyPendingEstimateData(true).Estimate;
				m_EstBenefitsRemainingYTD		= singleInsEstimator.patientBenefits.familyBenefitRemaining;
				//WinER 7.4.0.25
				m_policyStandardDeductibleYTD		= singleInsEstimator.deductibleEstimator.policyDeductibles.standardAnnualFamily;//##CELDISC##
				// Family deductible owed is the policy family deductible less what the family has
				// paid this year. Example: 150 - 50 = 100 owed.
				m_StandardDeductibleOwedYTD			= m_policyStandardDeductibleYTD	- singleInsEstimator.deductibleEstimator.FamilyDeductiblesPaidThisYear.Standard.YTD_Paid;
				m_policyPreventiveDeductibleYTD		= singleInsEstimator.deductibleEstimator.policyDeductibles.preventiveAnnualFamily;
				m_PreventiveDeductibleOwedYTD		= m_policyPreventiveDeductibleYTD - singleInsEstimator.deductibleEstimator.FamilyDeductiblesPaidThisYear.Preventive.YTD_Paid;
				m_policyOtherDeductibleYTD			= singleInsEstimator.deductibleEstimator.policyDeductibles.otherAnnualFamily;
				m_OtherDeductibleOwedYTD			= m_policyOtherDeductibleYTD - singleInsEstimator.deductibleEstimator.FamilyDeductiblesPaidThisYear.Other.YTD_Paid;
				
			}
			else
			{
				m_annualPlanBenefits		= singleInsEstimator.patientBenefits.maxBenefitIndividual; //##CELDISC##
				m_paidBenefitsYTD			= singleInsEstimator.patientBenefits.IndividualPaidBenefits(patId); //##CELDISC##
				m_pendingInsEstYTD			= singleInsEstimator.GetPatientPendingEstimateData(patId, true).Estimate; //##CELDISC##
				m_EstBenefitsRemainingYTD	= singleInsEstimator.patientBenefits.CalcIndividualBenefitRemaining( patId, true);
				//WinER 7.4.0.25
				m_StandardDeductibleOwedYTD			= singleInsEstimator.PatStandardDeductibleOwed(patId, true);
				m_PreventiveDeductibleOwedYTD		= singleInsEstimator.PatPreventiveDeductibleOwed(patId, true);
				m_OtherDeductibleOwedYTD			= singleInsEstimator.PatOtherDeductibleOwed(patId, true);
				m_policyStandardDeductibleYTD		= singleInsEstimator.deductibleEstimator.policyDeductibles.standardAnnualIndividual;
				m_policyPreventiveDeductibleYTD		= singleInsEstimator.deductibleEstimator.policyDeductibles.preventiveAnnualIndividual;
				m_policyOtherDeductibleYTD			= singleInsEstimator.deductibleEstimator.policyDeductibles.otherAnnualIndividual;
				
			}
			//protect from overflow errors when adding the values up.
			if(this.m_annualPlanBenefits>Constants.UnlimitedBenefits)
			{
				// Values above Constants.UnlimitedBenefits are stored as 0 so that adding them up
				// later cannot overflow. The pending estimate is not checked here; its getter only
				// floors it at 0.
				m_annualPlanBenefits = 0;
			}
			if(this.m_paidBenefitsYTD>Constants.UnlimitedBenefits)
			{
				m_paidBenefitsYTD = 0;
			}
			if(this.m_EstBenefitsRemainingYTD>Constants.UnlimitedBenefits)
			{
				m_EstBenefitsRemainingYTD = 0;
			}
			//##############
			if(this.m_StandardDeductibleOwedYTD>Constants.UnlimitedDeductible)
			{
				// The same overflow guard for owed deductibles, using
				// Constants.UnlimitedDeductible. Policy deductibles are limited only by their
				// getters.
				m_StandardDeductibleOwedYTD = 0;
			}
			if(this.m_PreventiveDeductibleOwedYTD>Constants.UnlimitedDeductible)
			{
				m_PreventiveDeductibleOwedYTD = 0;
			}
			if(this.m_OtherDeductibleOwedYTD>Constants.UnlimitedDeductible)
			{
				m_OtherDeductibleOwedYTD = 0;
			}
			//#############
			if(singleInsEstimator.deductibleEstimator.renewDate!=DateTime.MaxValue)
			{
				//derive the expiration time from the RenewDate from the deductible info
				//note: this assumes that all plans expire on the last day of the policy because
				//		there is no expiration date on the insurance, patientinsurance or deductibles.
				//The renewdate is derived as	- patient benefit period if available
				//							  - plan benefit period if available
				//							  - create from current year
				int monthOfExpire, yearOfExpire, dayOfExpire;
				// Renew month minus one, year plus one, gives the last month of the benefit year.
				// Example: renew date 15 Jul 2024 gives June 2025, so benefits expire 30 Jun 2025.
				monthOfExpire = singleInsEstimator.deductibleEstimator.renewDate.Month - 1;//we always want it based of the previous month as all policies start in the expire year.
				yearOfExpire = singleInsEstimator.deductibleEstimator.renewDate.Year + 1;
				// A January renewal gives month 0, so wrap to December of the renewal year.
				// Example: renew date 1 Jan 2024 gives 31 Dec 2024.
				if(monthOfExpire<1)
				{
					monthOfExpire = 12;
					yearOfExpire--;
				}

				//get the last day of the month of the expire date.
				dayOfExpire = DateTime.DaysInMonth(yearOfExpire,monthOfExpire);  
				m_benefitsExpire = new DateTime(yearOfExpire,monthOfExpire,dayOfExpire);  
			}
			else
			{
				// No renewal date is known, so the benefits are treated as never expiring.
				m_benefitsExpire = DateTime.MaxValue;
			}
		}
		/// <summary>
		///	This field can be changed in the future so Guestimate clients will need new methods to retrieve
		/// this information.
		/// </summary>
		public decimal AnnualPlanBenefits 
		{
			get 
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_annualPlanBenefits>Constants.UnlimitedBenefits/2)			
				{
					return 0;
				}
				return this.m_annualPlanBenefits;
			}
		}
		public decimal paidBenefitsYTD
		{
			get 
			{
				return this.m_paidBenefitsYTD;
			}
		}
		public decimal pendingInsEstYTD
		{
			get
			{
				// A negative pending estimate is reset to 0 in the field itself. Later reads see 0
				// even though it was stored negative.
				if(this.m_pendingInsEstYTD<0)
				{
					m_pendingInsEstYTD = 0;
				}
				return this.m_pendingInsEstYTD;
			}
		}
		public decimal EstBenefitsRemainingYTD
		{
			get 
			{
				// The stored m_EstBenefitsRemainingYTD is not returned. Remaining is always
				// recomputed from the capped getters.
				decimal EstRemaining;

				// Example: annual 1500, pending 200, paid 300 gives 1000 remaining.
				EstRemaining = AnnualPlanBenefits - pendingInsEstYTD - paidBenefitsYTD;

				// An overdrawn plan reports 0 rather than a negative balance. An unlimited-sized
				// result also reports 0, so "none left" and "unlimited" read the same.
				if(EstRemaining<0 || EstRemaining>=Constants.UnlimitedBenefits/2)
					EstRemaining = 0;

				return EstRemaining;
			}
		}
		//validity of this field depends on the clearing house
		public DateTime benefitsExpire 
		{
			get	{return this.m_benefitsExpire;		}
		}
		public decimal StandardDeductibleOwedYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_StandardDeductibleOwedYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_StandardDeductibleOwedYTD;
			}
		}
		public decimal PreventiveDeductibleOwedYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_PreventiveDeductibleOwedYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_PreventiveDeductibleOwedYTD;
			}
		}
		public decimal OtherDeductibleOwedYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_OtherDeductibleOwedYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_OtherDeductibleOwedYTD;
			}
		}
		public decimal PolicyStandardDeductibleYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations. ##CELDISC##
				if(this.m_policyStandardDeductibleYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_policyStandardDeductibleYTD;
			}
		}
		public decimal PolicyPreventiveDeductibleYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_policyPreventiveDeductibleYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_policyPreventiveDeductibleYTD;
			}
		}
		public decimal PolicyOtherDeductibleYTD
		{
			get
			{
				//protect from overflow errors in some of the calculations.
				if(this.m_policyOtherDeductibleYTD>Constants.UnlimitedDeductible/2)
				{
					return 0;
				}
				return this.m_policyOtherDeductibleYTD;
			}		
		}
	}
}
