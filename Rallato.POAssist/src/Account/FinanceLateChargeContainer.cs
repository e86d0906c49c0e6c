/*
 * Wraps a finance or late charge ProcedureRecord as an ILedgerTransaction so ledger code can read
 * and delete it like any other transaction. Most properties pass values straight through from the
 * record. FinanceType and ChargeClass pick their value from the record's ProcedureClass, and the
 * ProcedureId setter writes into the wrapped record. DeleteProcedure hands the record's id to a
 * stored procedure, using the caller's connection or one it opens and closes itself.
 */
using System;
using Rallato.Common.Progress;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep.Finance;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using Rallato.PORep;

namespace Rallato.POAssist.Account
{
    /// <summary>
    /// This class allows retreival of this specific type of charge for FinanceLedgers
    /// </summary>
    public partial class FinanceLateChargeContainer : ILedgerTransaction
    {
        private readonly ProcedureRecord record;

        private const int FINANCECHARGE = 4;
        /// <summary>
        /// ProcedureClass value that marks a late charge; FinanceType and ChargeClass report every
        /// other class as a finance charge.
        /// </summary>
        private const int LATECHARGE = 8;


        public FinanceLateChargeContainer(ProcedureRecord record)
        {
            this.record = record;
        }


        public string ProviderId
        {
            get { return record.ProviderId; }
        }

        public EFinanceType FinanceType
        {
            // Example: ProcedureClass 8 gives LateCharge, while 4 or any other value gives
            // FinanceCharge.
            get { return record.ProcedureClass == LATECHARGE ? EFinanceType.LateCharge : EFinanceType.FinanceCharge; }
        }

        public DateTime Date
        {
            get { return record.Date; }
        }

        public decimal Amount
        {
            get { return record.Amount; }
        }

        public int GuarantorId
        {
            get { return record.GuarantorId; }
        }

        public EChartStatus Chart_Status
        {
            get { return record.ChartStatus; }
        }

        public EProcLogClass ChargeClass
        {
            get { return record.ProcedureClass == LATECHARGE ? EProcLogClass.LateCharge : EProcLogClass.FinanceCharge; }
        }

        public int ProcedureId
        {
            get { return record.ProcedureId; }
            set { record.ProcedureId = value; }
        }

        /// <summary>
        /// Returns false if the stored procedure throws and true otherwise; the exception is not
        /// rethrown, and only its message is written to the console.
        /// </summary>
        public bool DeleteProcedure(IConnection connection)
        {
            Console.WriteLine(@"[T] Stored Procedure used to delete charge.");

            var procedureResult = true;
            var bCreated = false;

            // A connection supplied by the caller is used as is and left open; only a connection
            // opened here is flagged for closing.
            if (connection == null)
            {
                connection = Manager.GetNewConnection();
                bCreated = true;
            }

            var parameters = new[]
                                 {
                                     new SPParamTuple("procedureId", record.ProcedureId),
                                     new SPParamTuple("executingUser", Password.GetLoggedUserId())
                                 };
            try
            {
                connection.ExecuteStoredProc("admin.p_sp_deletefinancelatecharge", parameters);
            }
            catch (Exception ex)
            {
                Console.WriteLine(@"An error occurred deleting this procedure: " + ex.Message);
                procedureResult = false;
            }

            //Close the connection if we were called w/o a connection
            if (bCreated)
            {
                connection.Close();
            }

            return procedureResult;
        }
    }
}
