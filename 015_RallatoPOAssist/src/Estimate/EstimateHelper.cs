using Rallato.Guestimate;

namespace InsEstimator
{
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
            }
            else
                RecalculateEstimates(caseId, option);
        }

        /// <summary>
        /// The primary estimate of the procedure (its amount, deductible and estimate), or null
        /// when the patient has no primary insurance or the procedure is not estimated.
        /// </summary>
        public ProcedureEstData GetProcedureEstData(int procedureId)
        {
            if (_estimator.PrimaryInsEstimator == null)
                return null;
            bool found;
            ProcedureEstData data = _estimator.PrimaryInsEstimator.GetProcedureEstimateData(procedureId, out found);
            return found ? data : null;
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
    }
}
