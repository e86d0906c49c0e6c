using System;
using Rallato.Persist.Common;

namespace Rallato.PORep.Finance
{
    public partial class AgingRecord
    {
        /// <summary>
        /// The guarantor's aging; GuarantorId stays 0 when the guarantor has none.
        /// </summary>
        public AgingRecord(int guarantorId)
        {
            Load(guarantorId);
        }

        public AgingRecord(int guarantorId, IConnection con)
        {
            Load<AgingRecord>(guarantorId, con);
        }

        /// <summary>The guarantor (the GuaratorId column).</summary>
        public int GuarantorId
        {
            get { return GuaratorId; }
            set { GuaratorId = value; }
        }

        /// <summary>
        /// Posts a ledger entry to its guarantor's current (0-30 day) aging: charges raise it,
        /// credits, insurance payments and write-offs lower it; reverse takes the entry back out.
        /// False when the guarantor has no aging or the write fails.
        /// </summary>
        public static bool ApplyTransactionAmountToAgingAndTotals(IFinanceData transaction, bool reverse, IConnection con)
        {
            AgingRecord aging = new AgingRecord(transaction.GuarantorId, con);
            if (aging.GuaratorId == 0)
                return false;
            decimal amount = transaction.Amount;
            switch (transaction.FinanceType)
            {
                case EFinanceType.Credit:
                case EFinanceType.Insurance:
                case EFinanceType.InsuranceWriteOff:
                    amount = -amount;
                    break;
            }
            if (reverse)
                amount = -amount;
            aging.Aging0to30 += amount;
            return aging.Update(con);
        }
    }
}
