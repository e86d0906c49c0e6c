using System;
using Rallato.Common.Insurance;
using Rallato.Guestimate;

namespace Rallato.Common.Insurance
{
    /// <summary>
    /// Which of a patient's two insurances an amount belongs to.
    /// </summary>
    public enum EInsurancePosition
    {
        Primary = 0,
        Secondary = 1,
    }
}

namespace InsEstimator
{
    /// <summary>
    /// The estimate of one procedure under both insurances, and the part the patient pays.
    /// </summary>
    public class ProcedureEstData
    {
        private readonly decimal _primary;
        private readonly decimal _secondary;

        public ProcedureEstData(int procedureId, decimal amount, decimal primary, decimal secondary)
        {
            ProcedureId = procedureId;
            Amount = amount;
            _primary = primary;
            _secondary = secondary;
        }

        public int ProcedureId { get; private set; }
        public decimal Amount { get; private set; }

        /// <summary>
        /// Also holds the estimates figured without the plan maximums and the deductibles
        /// applied to each insurance.
        /// </summary>
        public ProcedureEstData(int procedureId, decimal amount, decimal primary, decimal secondary,
            decimal primaryWOutMax, decimal secondaryWOutMax, decimal primaryDed, decimal secondaryDed)
            : this(procedureId, amount, primary, secondary)
        {
            _primaryWOutMax = primaryWOutMax;
            _secondaryWOutMax = secondaryWOutMax;
            _primaryDed = primaryDed;
            _secondaryDed = secondaryDed;
        }

        private readonly decimal _primaryWOutMax;
        private readonly decimal _secondaryWOutMax;
        private readonly decimal _primaryDed;
        private readonly decimal _secondaryDed;

        public decimal GetInsuranceEstimateWOutMax(EInsurancePosition position)
        {
            return position == EInsurancePosition.Primary ? _primaryWOutMax : _secondaryWOutMax;
        }

        public decimal GetDedAmount(EInsurancePosition position)
        {
            return position == EInsurancePosition.Primary ? _primaryDed : _secondaryDed;
        }

        /// <summary>
        /// The fee less both estimates figured without the plan maximums, never below zero.
        /// </summary>
        public decimal PatPortionWout
        {
            get { return Math.Max(0m, Amount - _primaryWOutMax - _secondaryWOutMax); }
        }


        public decimal GetInsuranceEstimate(EInsurancePosition position)
        {
            return position == EInsurancePosition.Primary ? _primary : _secondary;
        }

        /// <summary>
        /// The fee less both estimates, never below zero.
        /// </summary>
        public decimal PatPortion
        {
            get { return Math.Max(0m, Amount - _primary - _secondary); }
        }
    }

    /// <summary>
    /// The insurance estimate of one patient as the business objects use it: the primary and
    /// secondary estimates of each procedure, computed for one treatment case and guess option.
    /// </summary>
    public interface IInsuranceEstimator
    {
        void RecalculateEstimates(int caseId, GuesEnums.GuestimateOptions option);
        void RepopulateEstimator(int patId, int caseId, GuesEnums.GuestimateOptions option, bool force);
        ProcedureEstData GetProcedureEstData(int procedureId);
        bool HasPrimaryInsurance();
        bool HasSecondaryInsurance();
        SingleInsuranceEstimator PrimaryInsEstimator { get; }
        SingleInsuranceEstimator SecondaryInsEstimator { get; }
        decimal GetPrimaryInsEstimate(int procedureId);
        decimal GetSecondaryInsEstimate(int procedureId);
        decimal GetPrimaryDeductible(int procedureId);
        decimal GetSecondaryDeductible(int procedureId);
        bool PreEstRequired(bool primary, int procedureCodeId);
        decimal GetTotalPatSingleInsEst(bool primary, int patId, int visitNumber, bool byVisit, bool excludeCompleted);
        decimal GetTotalTxCaseInsEst(int visitNumber, int patId, bool byVisit, bool excludeCompleted);
        decimal GetTotalTxProcEstDeductible(int visitNumber, bool byVisit, bool excludeCompleted);
        decimal GetTotalTxPlanPatPortion(int visitNumber, bool byVisit, bool excludeCompleted);
        decimal GetTotalPaidClaimsYearToDate(int patId, bool primary, bool family);
        IInsuranceBenefits GetInsuranceBenefits(int patId, EInsurancePosition position, bool family);
    }

    /// <summary>
    /// Builds the guess estimator of Rallato.Guestimate for a patient and case and answers
    /// through it.
    /// </summary>
    public class EstimateHelper : IInsuranceEstimator
    {
        private int _patId;
        private int _caseId;
        private GuesEnums.GuestimateOptions _option;
        private InsuranceEstimator _estimator;
        private InsuranceEstimator _estimatorWOutMax;

        public EstimateHelper(int patId, int caseId, GuesEnums.GuestimateOptions option)
        {
            RepopulateEstimator(patId, caseId, option, true);
        }

        public InsuranceEstimator Estimator
        {
            get { return _estimator; }
        }

        public void RecalculateEstimates(int caseId, GuesEnums.GuestimateOptions option)
        {
            _caseId = caseId;
            _option = option;
            _estimator.RecalculateEstimates(caseId, option);
            _estimatorWOutMax = null;
        }

        /// <summary>
        /// Builds the estimator anew for another patient, or when forced; otherwise only
        /// recalculates it for the case and option.
        /// </summary>
        public void RepopulateEstimator(int patId, int caseId, GuesEnums.GuestimateOptions option, bool force)
        {
            if (force || _estimator == null || patId != _patId)
            {
                _patId = patId;
                _caseId = caseId;
                _option = option;
                _estimator = new InsuranceEstimator(null, patId, caseId, option);
                _estimatorWOutMax = null;
            }
            else
                RecalculateEstimates(caseId, option);
        }

        /// <summary>
        /// The procedure's fee and its primary and secondary estimates; the fee is the one the
        /// primary estimator holds (0 without primary insurance or when it has no estimate).
        /// </summary>
        public ProcedureEstData GetProcedureEstData(int procedureId)
        {
            decimal amount = 0m;
            if (_estimator.PrimaryInsEstimator != null)
            {
                bool found;
                Rallato.Guestimate.ProcedureEstData data = _estimator.PrimaryInsEstimator.GetProcedureEstimateData(procedureId, out found);
                if (found)
                    amount = data.ProcedureAmount;
            }
            InsuranceEstimator wOutMax = EstimatorWOutMax;
            return new ProcedureEstData(procedureId, amount,
                _estimator.GetPrimaryInsEstimate(procedureId), _estimator.GetSecondaryInsEstimate(procedureId),
                wOutMax.GetPrimaryInsEstimate(procedureId), wOutMax.GetSecondaryInsEstimate(procedureId),
                _estimator.GetPrimaryDeductible(procedureId), _estimator.GetSecondaryDeductible(procedureId));
        }

        /// <summary>
        /// The estimator of the same patient, case and option with the plan maximums left out:
        /// the main one when it was built so, otherwise one built for it on first use.
        /// </summary>
        private InsuranceEstimator EstimatorWOutMax
        {
            get
            {
                if (_option == GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums)
                    return _estimator;
                if (_estimatorWOutMax == null || _estimatorWOutMax.PatientId != _patId || _estimatorWOutMax.CaseId != _caseId)
                    _estimatorWOutMax = new InsuranceEstimator(null, _patId, _caseId, GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums);
                return _estimatorWOutMax;
            }
        }

        public bool HasPrimaryInsurance()
        {
            return _estimator.HasPrimaryInsurance();
        }

        public bool HasSecondaryInsurance()
        {
            return _estimator.HasSecondaryInsurance();
        }

        public SingleInsuranceEstimator PrimaryInsEstimator
        {
            get { return _estimator.PrimaryInsEstimator; }
        }

        public SingleInsuranceEstimator SecondaryInsEstimator
        {
            get { return _estimator.SecondaryInsEstimator; }
        }

        public decimal GetPrimaryInsEstimate(int procedureId)
        {
            return _estimator.GetPrimaryInsEstimate(procedureId);
        }

        public decimal GetSecondaryInsEstimate(int procedureId)
        {
            return _estimator.GetSecondaryInsEstimate(procedureId);
        }

        public decimal GetPrimaryDeductible(int procedureId)
        {
            return _estimator.GetPrimaryDeductible(procedureId);
        }

        public decimal GetSecondaryDeductible(int procedureId)
        {
            return _estimator.GetSecondaryDeductible(procedureId);
        }

        /// <summary>
        /// Whether the coverage table of the primary (or secondary) plan asks a pre-estimate for
        /// the procedure code; false without that insurance.
        /// </summary>
        public bool PreEstRequired(bool primary, int procedureCodeId)
        {
            SingleInsuranceEstimator single = primary ? _estimator.PrimaryInsEstimator : _estimator.SecondaryInsEstimator;
            Rallato.PORep.ProcedureCodeRecord code = Rallato.POAssist.RallatoSysCache.ProcedureCodes.LookUpById(procedureCodeId);
            return single != null && code != null && single.PreEstRequired(code.ADACode);
        }

        /// <summary>
        /// The case's treatment procedures the estimator holds (none without primary insurance),
        /// those of one visit when byVisit, less the completed ones when excludeCompleted.
        /// </summary>
        private System.Collections.Generic.List<Rallato.PORep.Misc.Guestimate.GuesProcedureRecord> CaseProcedures(int visitNumber, bool byVisit, bool excludeCompleted)
        {
            var list = new System.Collections.Generic.List<Rallato.PORep.Misc.Guestimate.GuesProcedureRecord>();
            System.Collections.ArrayList procs = _estimator.GetCaseProcedures(_caseId);
            if (procs == null)
                return list;
            foreach (Rallato.PORep.Misc.Guestimate.GuesProcedureRecord proc in procs)
            {
                if (byVisit && proc.TxCaseVistNumber != visitNumber)
                    continue;
                if (excludeCompleted && proc.ChartStatus == (short)Rallato.PORep.EChartStatus.Completed)
                    continue;
                list.Add(proc);
            }
            return list;
        }

        /// <summary>
        /// The primary (or secondary) estimates of the patient's procedures in the case.
        /// </summary>
        public decimal GetTotalPatSingleInsEst(bool primary, int patId, int visitNumber, bool byVisit, bool excludeCompleted)
        {
            decimal total = 0m;
            foreach (var proc in CaseProcedures(visitNumber, byVisit, excludeCompleted))
                if (proc.PatId == patId)
                    total += primary ? _estimator.GetPrimaryInsEstimate(proc.ProcedureId) : _estimator.GetSecondaryInsEstimate(proc.ProcedureId);
            return total;
        }

        /// <summary>
        /// Both insurances' estimates of the patient's procedures in the case.
        /// </summary>
        public decimal GetTotalTxCaseInsEst(int visitNumber, int patId, bool byVisit, bool excludeCompleted)
        {
            return GetTotalPatSingleInsEst(true, patId, visitNumber, byVisit, excludeCompleted)
                + GetTotalPatSingleInsEst(false, patId, visitNumber, byVisit, excludeCompleted);
        }

        /// <summary>
        /// The deductibles both insurances apply to the case's procedures.
        /// </summary>
        public decimal GetTotalTxProcEstDeductible(int visitNumber, bool byVisit, bool excludeCompleted)
        {
            decimal total = 0m;
            foreach (var proc in CaseProcedures(visitNumber, byVisit, excludeCompleted))
                total += _estimator.GetPrimaryDeductible(proc.ProcedureId) + _estimator.GetSecondaryDeductible(proc.ProcedureId);
            return total;
        }

        /// <summary>
        /// What the patient pays of the case's procedures: each fee less both estimates, never
        /// below zero.
        /// </summary>
        public decimal GetTotalTxPlanPatPortion(int visitNumber, bool byVisit, bool excludeCompleted)
        {
            decimal total = 0m;
            foreach (var proc in CaseProcedures(visitNumber, byVisit, excludeCompleted))
                total += Math.Max(0m, proc.Amount - _estimator.GetPrimaryInsEstimate(proc.ProcedureId) - _estimator.GetSecondaryInsEstimate(proc.ProcedureId));
            return total;
        }

        /// <summary>
        /// The benefits the primary (or secondary) plan paid this year, for the patient or the family.
        /// </summary>
        public decimal GetTotalPaidClaimsYearToDate(int patId, bool primary, bool family)
        {
            return GetInsuranceBenefits(patId, primary ? EInsurancePosition.Primary : EInsurancePosition.Secondary, family).PaidBenefitsYTD;
        }

        /// <summary>
        /// The benefits of one plan for the patient (or the family); empty without that insurance.
        /// </summary>
        public IInsuranceBenefits GetInsuranceBenefits(int patId, EInsurancePosition position, bool family)
        {
            SingleInsuranceEstimator single = position == EInsurancePosition.Primary ? _estimator.PrimaryInsEstimator : _estimator.SecondaryInsEstimator;
            if (single == null)
                return new InsuranceBenefitsInfo(new InsuranceBenefits(), null);
            return new InsuranceBenefitsInfo(new InsuranceBenefits(single, family, patId), single.deductibleEstimator);
        }
    }
}
