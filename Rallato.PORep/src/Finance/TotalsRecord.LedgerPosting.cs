using System;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
    public partial class TotalsRecord
    {
        /// <summary>Which month-to-date and year-to-date totals a ledger entry adds to.</summary>
        public enum ETotalsFTransType
        {
            Charge,
            AdjustmentCharge,
            AdjustmentPayment,
            FinanceCharge,
            GuarantorPayment,
            InsurancePayment,
            LateCharge
        }

        /// <summary>The totals a ledger entry counts in, from its finance type.</summary>
        public static ETotalsFTransType TotalTransType(IFinanceData transaction)
        {
            switch (transaction.FinanceType)
            {
                case EFinanceType.Debit: return ETotalsFTransType.AdjustmentCharge;
                case EFinanceType.Credit: return ETotalsFTransType.GuarantorPayment;
                case EFinanceType.Insurance: return ETotalsFTransType.InsurancePayment;
                case EFinanceType.InsuranceWriteOff: return ETotalsFTransType.AdjustmentPayment;
                case EFinanceType.FinanceCharge: return ETotalsFTransType.FinanceCharge;
                case EFinanceType.LateCharge: return ETotalsFTransType.LateCharge;
                default: return ETotalsFTransType.Charge;
            }
        }

        /// <summary>
        /// The part of a ledger entry that pays down a payment agreement: a guarantor's payment;
        /// charges and other entries give 0.
        /// </summary>
        public static decimal ShouldAmountApplyToPayAgreement(IFinanceData transaction)
        {
            return transaction.FinanceType == EFinanceType.Credit ? transaction.Amount : 0m;
        }

        /// <summary>
        /// Adds the amount to the provider's totals of the given type for the month and year
        /// (0 for the current ones, by the server's clock), creating the row when there is none,
        /// and takes the payment-agreement part off the agreement balance.
        /// </summary>
        public static bool Total_Update(IConnection con, int type, int month, int year, string providerId,
            ETotalsFTransType transType, decimal amount, decimal payAgreeAmount)
        {
            if (con == null)
                con = Manager.GetNewConnection();
            if (month == 0 || year == 0)
            {
                DateTime now = con.GetServerTime();
                if (month == 0) month = now.Month;
                if (year == 0) year = now.Year;
            }
            TotalsRecord totals = new TotalsRecord();
            bool exists = totals.Load<TotalsRecord>(new object[] { type, month, year, providerId }, con);
            if (!exists)
            {
                totals = new TotalsRecord();
                totals.Type = type;
                totals.Month = month;
                totals.Year = year;
                totals.ProviderId = providerId;
            }
            switch (transType)
            {
                case ETotalsFTransType.Charge: totals.TotalCharges += amount; totals.TotalChargesYTD += amount; break;
                case ETotalsFTransType.AdjustmentCharge: totals.AdjCharges += amount; totals.AdjChargesYTD += amount; break;
                case ETotalsFTransType.AdjustmentPayment: totals.AdjPmt += amount; totals.AdjPmtYTD += amount; break;
                case ETotalsFTransType.FinanceCharge: totals.FinCharges += amount; totals.FinanceChargesYTD += amount; break;
                case ETotalsFTransType.GuarantorPayment: totals.GuarPmts += amount; totals.GuarPmtsYTD += amount; break;
                case ETotalsFTransType.InsurancePayment: totals.InsPmts += amount; totals.InsPmtsYTD += amount; break;
                case ETotalsFTransType.LateCharge: totals.LateChargesMTD += amount; totals.LateChargesYTD += amount; break;
            }
            totals.CurPmtAgreeBalance -= payAgreeAmount;
            return exists ? totals.Update(con) : totals.Insert(con);
        }
    }
}
