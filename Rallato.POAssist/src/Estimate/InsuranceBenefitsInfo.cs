/*
 * Wraps one plan's benefit figures with that plan's deductible estimator, so the benefits dialog
 * can read both through one interface. Each property reads straight through to the wrapped
 * benefits object. The two deductible getters pick the standard, preventive or other figure by the
 * type asked. The deductible estimator is used only for the renewal month and may be null, as
 * EstimateHelper passes it when the patient lacks that insurance.
 */
using System;
using Rallato.Guestimate;

namespace InsEstimator
{
    /// <summary>
    /// One plan's yearly benefits for a patient or a family, as the benefits dialog shows them.
    /// </summary>
    public interface IInsuranceBenefits
    {
        int RenewMonth { get; }
        DateTime BenefitsExpire { get; }
        decimal AnnualPlanBenefitsRequirement { get; }
        decimal PaidBenefitsYTD { get; }
        decimal PendingInsEstYTD { get; }
        decimal EstBenefitsRemainingYTD { get; }
        decimal GetDeductibleOwedYTD(EDeductibleType type);
        decimal GetDeductibleRequirement(EDeductibleType type);
    }

    /// <summary>
    /// The benefits of Rallato.Guestimate with the renewal month of the plan's deductibles.
    /// </summary>
    public class InsuranceBenefitsInfo : IInsuranceBenefits
    {
        private readonly InsuranceBenefits _benefits;
        private readonly DeductibleEstimator _deductibles;

        /// <summary>
        /// Benefits must not be null, since every member but RenewMonth reads it without a check;
        /// deductibles may be null.
        /// </summary>
        public InsuranceBenefitsInfo(InsuranceBenefits benefits, DeductibleEstimator deductibles)
        {
            _benefits = benefits;
            _deductibles = deductibles;
        }

        /// <summary>
        /// The month the plan renews; 0 when no renewal date is known.
        /// </summary>
        public int RenewMonth
        {
            // DateTime.MaxValue counts as no renewal date. A renewal date in March gives 3, while
            // a null estimator or MaxValue gives 0.
            get { return (_deductibles == null || _deductibles.renewDate == DateTime.MaxValue) ? 0 : _deductibles.renewDate.Month; }
        }

        public DateTime BenefitsExpire { get { return _benefits.benefitsExpire; } }
        public decimal AnnualPlanBenefitsRequirement { get { return _benefits.AnnualPlanBenefits; } }
        public decimal PaidBenefitsYTD { get { return _benefits.paidBenefitsYTD; } }
        public decimal PendingInsEstYTD { get { return _benefits.pendingInsEstYTD; } }
        public decimal EstBenefitsRemainingYTD { get { return _benefits.EstBenefitsRemainingYTD; } }

        public decimal GetDeductibleOwedYTD(EDeductibleType type)
        {
            switch (type)
            {
                case EDeductibleType.Standard: return _benefits.StandardDeductibleOwedYTD;
                case EDeductibleType.Preventive: return _benefits.PreventiveDeductibleOwedYTD;
                case EDeductibleType.Other: return _benefits.OtherDeductibleOwedYTD;
                // Any other type gives 0 rather than throwing, so an unexpected type reads as
                // nothing owed.
                default: return 0m;
            }
        }

        public decimal GetDeductibleRequirement(EDeductibleType type)
        {
            switch (type)
            {
                case EDeductibleType.Standard: return _benefits.PolicyStandardDeductibleYTD;
                case EDeductibleType.Preventive: return _benefits.PolicyPreventiveDeductibleYTD;
                case EDeductibleType.Other: return _benefits.PolicyOtherDeductibleYTD;
                // Any other type likewise gives a requirement of 0.
                default: return 0m;
            }
        }
    }
}
