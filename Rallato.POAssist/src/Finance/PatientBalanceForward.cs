/*
 * Computes a patient's balance forward as of a cutoff date. The constructor opens one connection
 * and loads seven record sets up front, so every getter afterwards only filters in memory and
 * later database changes are not seen. Each Get method sums the Amount of its records dated on or
 * before the cutoff. GetPatBalanceForwardByDate adds all seven sums. Nothing is subtracted, so a
 * record lowers the total only if its stored Amount is negative.
 */
using System;
using Rallato.Common.Finance;
using Rallato.Common.Progress;
using Rallato.PORep;
using Rallato.PORep.Finance;
using Rallato.PORep.Progress;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Finance
{
    public class PatientBalanceForward
    {
        private int _patId;
        private int _guarId;
        private EntityCollection<BalInitRecord> _InitBalanceCollection;
        private EntityCollection<ProcedureRecord> _completedProceduresCollection;
        private EntityCollection<AdjustmentRecord> _adjustmentCollection;
        private EntityCollection<PaymentRecord> _paymentCollection;
        private EntityCollection<SpecialAdjRecord> _specialAdjCollection;
        private EntityCollection<ChargesRecord> _chargesCollection;
        private EntityCollection<InsPaymentRecord> _insPaymentsCollection;
        
        public PatientBalanceForward(int patId, int guarId)
        {
            _patId = patId;
            _guarId = guarId;
            _InitBalanceCollection = null;

            LoadPatientData();
        }

        /// <summary>
        /// Initial balances, adjustments, payments and special adjustments are fetched with the
        /// guarantor id, so the getters below must narrow them to this patient. Completed
        /// procedures, finance and late charges, and insurance payments are fetched with the
        /// patient id.
        /// </summary>
        private void LoadPatientData()
        {
            Manager manager = new Manager();

            if (manager == null)
                return;


            Connection connection = manager.CreateConnection();

            _InitBalanceCollection = BalInitRecord.LoadByPatId(connection, _guarId);
            _completedProceduresCollection = ProcedureRecord.LoadByChartStatusForPatient(connection, _patId, EChartStatus.Completed);
            _adjustmentCollection = AdjustmentRecord.LoadByPatId(connection, _guarId);
            _paymentCollection = PaymentRecord.LoadByPatId(connection, _guarId);
            _specialAdjCollection = SpecialAdjRecord.LoadByGuarId(connection, _guarId);
            _chargesCollection = ChargesRecord.LoadFinanceAndLateCharges_ByPatId(connection, _patId);
            _insPaymentsCollection = InsPaymentRecord.LoadByPatId(connection, _patId);

        }

        /// <summary>
        /// Example: component sums of 100, 250, -30, -120, 0, 5 and -80 give a balance forward of
        /// 125.
        /// </summary>
        public decimal GetPatBalanceForwardByDate(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            _balFoward += GetInitBalance(cutoffDate); 
            _balFoward += GetCompletedProcedures(cutoffDate);
            _balFoward += GetAdjustment(cutoffDate);
            _balFoward += GetPayment(cutoffDate);
            _balFoward += GetSpecialAdj(cutoffDate);
            _balFoward += GetCharges(cutoffDate);
            _balFoward += GetInsPayments(cutoffDate);

            return _balFoward;
        }

        public decimal GetInitBalance(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (BalInitRecord theEntry in _InitBalanceCollection)
            {
                // The set holds the guarantor's entries, so only rows for this patient count. The
                // date test is inclusive, so an entry dated exactly at the cutoff is included.
                if ((theEntry.PatId == _patId) && (theEntry.Date <= cutoffDate))
                {
                    _balFoward += theEntry.TotalAmount;
                }
            }
            return _balFoward;
        }

        public decimal GetCompletedProcedures(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (ProcedureRecord theEntry in _completedProceduresCollection)
            {
                // No patient filter is applied here; the set was loaded with the patient id and
                // the Completed chart status.
                if (theEntry.Date <= cutoffDate)
                {
                    _balFoward += theEntry.Amount;
                }
            }
             return _balFoward;
        }

        public decimal GetAdjustment(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (AdjustmentRecord theEntry in _adjustmentCollection)
            {
                if (theEntry.Date <= cutoffDate)
                {
                    // An adjustment counts when it is linked to this patient, or when it has no
                    // patient link (0) and its guarantor id equals this patient's id. Example:
                    // with _patId 5, a row with PayAdjustPatId 5 counts, and so does one with
                    // PayAdjustPatId 0 and GuarId 5, but one with PayAdjustPatId 7 and GuarId 5
                    // does not.
                    if ((theEntry.PayAdjustPatId == _patId) || ((theEntry.GuarId == _patId) && (theEntry.PayAdjustPatId == 0)))
                    {
                        _balFoward += theEntry.Amount;
                    }
                }
            }
            return _balFoward;
        }

        public decimal GetPayment(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (PaymentRecord theEntry in _paymentCollection)
            {
                if (theEntry.Date <= cutoffDate)
                {
                    // Same rule as for adjustments: a payment linked to this patient counts, and
                    // so does an unlinked one (0) whose guarantor id equals this patient's id.
                    if ((theEntry.PatientPaymentLink == _patId) || ((theEntry.GuarantorId == _patId) && (theEntry.PatientPaymentLink == 0)))
                    {
                        _balFoward += theEntry.Amount;
                    }
                }
            }

            return _balFoward;
        }

        public decimal GetSpecialAdj(DateTime cutoffDate)
        {
            decimal _balFoward = 0;
            foreach (SpecialAdjRecord theEntry in _specialAdjCollection)
            {
                if (theEntry.Date <= cutoffDate)
                {
                    // Special adjustments carry no patient link, so they count only when this
                    // patient's id equals the guarantor id.
                    if (_patId == theEntry.GuarId)
                    {
                        _balFoward += theEntry.Amount;
                    }
                }
            }
            return _balFoward;
        }

        public decimal GetCharges(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (ChargesRecord theEntry in _chargesCollection)
            {
                // Unlike the other sets, charges are dated by CreateDate rather than Date.
                if (theEntry.CreateDate <= cutoffDate)
                {
                    _balFoward += theEntry.Amount;
                }
            }
            return _balFoward;
        }

        public decimal GetInsPayments(DateTime cutoffDate)
        {
            decimal _balFoward = 0;

            foreach (InsPaymentRecord theEntry in _insPaymentsCollection)
            {
                // Insurance payments were loaded by patient id and are taken without further
                // filtering.
                if (theEntry.Date <= cutoffDate)
                {
                    _balFoward += theEntry.Amount;
                }
            }
            return _balFoward;
        }

    }
}
