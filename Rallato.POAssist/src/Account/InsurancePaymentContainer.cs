/*
 * Wraps an insurance payment or write-off ProcedureRecord as an ILedgerTransaction so the ledger
 * can read and delete it. Properties pass values through from the record, with three exceptions:
 * Chart_Status is fixed, and FinanceType and ChargeClass are chosen from the record's
 * ProcedureClass. The ProcedureId setter writes into the wrapped record. DeleteProcedure sends the
 * record's id to the payment-delete stored procedure, on the caller's connection or on one it
 * opens and closes itself.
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
    /// This class allows retreival of this specific type of charge for the FinanceLedger
    /// </summary>
    public partial class InsurancePaymentContainer : ILedgerTransaction
    {
        #region Private Data fields

        /// <summary>
        /// ProcedureClass value that FinanceType and ChargeClass treat as a write-off; every other
        /// value is treated as a payment.
        /// </summary>
        private const int INSURANCE_PAYMENT = 3;

        private readonly ProcedureRecord record;

        #endregion Private Data fields

        #region Initialization Functions 

        public InsurancePaymentContainer(ProcedureRecord record)
        {
            this.record = record;
        }

        #endregion Initialization Functions


        public int ProcedureId
        {
            get { return record.ProcedureId; }
            set { record.ProcedureId = value; }
        }

        public string ProviderId
        {
            get { return record.ProviderId; }
        }

        /// <summary>
        /// There are 2 options here: if the procedureclass = 3 then I need to
        /// return InsuranceWriteOff otherwise it is InsurancePayment
        /// </summary>
        public EFinanceType FinanceType
        {
            get { return record.ProcedureClass == INSURANCE_PAYMENT ? EFinanceType.InsuranceWriteOff : EFinanceType.Insurance; }
        }

        public DateTime Date
        {
            get { return record.Date; }
        }

        public bool ApplyToPaymentAgreement
        {
            get { return record.ApplyToPaymentAgreement; }
        }

        public decimal Amount
        {
            get { return record.Amount; }
        }

        public int GuarantorId
        {
            get { return record.GuarantorId; }
        }

        /// <summary>
        /// Reported as Complete for every record; the record's own chart status is not read.
        /// </summary>
        public EChartStatus Chart_Status
        {
            get { return EChartStatus.Complete; }
        }

        /// <summary>
        /// There are 2 options here: if the procedureclass = 3 then I need to
        /// just return InsWriteOff otherwise it is InsPayment
        /// </summary>
        public EProcLogClass ChargeClass
        {
            get { return record.ProcedureClass == INSURANCE_PAYMENT ? EProcLogClass.InsWriteOff : EProcLogClass.InsPayment; }
        }

        /// <summary>
        /// Returns false if the stored procedure throws and true otherwise; the exception is
        /// swallowed after its message is written to the console.
        /// </summary>
        public bool DeleteProcedure(IConnection connection)
        {
            Console.WriteLine(@"[T] Stored Procedure used to delete payment.");

            var procedureResult = true;
            var bCreated = false;

            // A caller's connection is used and left open; only a connection opened here is closed
            // afterwards.
            if (connection == null)
            {
                connection = Manager.GetNewConnection();
                bCreated = true;
            }

            // The record's ProcedureId is passed under the name paymentId, with the logged-in
            // user's id as executingUser.
            var parameters = new[]
                                 {
                                     new SPParamTuple("paymentId", record.ProcedureId),
                                     new SPParamTuple("executingUser", Password.GetLoggedUserId()) 
                                 };
            try
            {
                connection.ExecuteStoredProc("admin.p_sp_deletepayment", parameters);
            }
            catch (Exception ex)
            {
                Console.WriteLine(@"An error occurred deleting this payment: " + ex.Message);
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
