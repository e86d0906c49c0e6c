using System;
using Rallato.Common.Progress;
using Rallato.PORep;

namespace Rallato.PORep.Finance
{
    /// <summary>
    /// How a ledger entry counts against the account.
    /// </summary>
    public enum EFinanceType
    {
        Procedure = 0,
        Debit = 1,
        Credit = 2,
        Insurance = 3,
        InsuranceWriteOff = 4,
        FinanceCharge = 5,
        LateCharge = 6,

        // The names the procedure logic uses: a finance charge on the full balance, a late charge.
        FULLBALANCE = FinanceCharge,
        LATECHARGE = LateCharge,
    }

    /// <summary>
    /// A ledger entry (procedure, adjustment, insurance payment, finance or late charge) as the
    /// account and payment-agreement code reads it.
    /// </summary>
    public interface IFinanceData
    {
        string ProviderId { get; }
        EFinanceType FinanceType { get; }
        DateTime Date { get; }
        decimal Amount { get; }
        int GuarantorId { get; }
        EChartStatus Chart_Status { get; }
        EProcLogClass ChargeClass { get; }
        int ProcedureId { get; set; }
    }
}

namespace Rallato.Common.Progress
{
    /// <summary>
    /// The charge class a ledger entry is logged under; the values are the procedure classes
    /// the entries are stored with.
    /// </summary>
    public enum EProcLogClass : short
    {
        ChargeClassNotSpecified = 0,
        InsPayment = 1,
        InsurancePayment = InsPayment,
        Adjustment = 2,
        InsWriteOff = 3,
        FinanceCharge = 4,
        LateCharge = 8,
    }
}
