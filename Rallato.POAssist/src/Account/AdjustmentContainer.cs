/*
 * Presents a ProcedureRecord as a ledger and finance entry for an adjustment, and deletes that
 * adjustment through a stored procedure. Most properties read straight through to the wrapped
 * record. FinanceType comes from the sign of Amount, and ChargeClass is a fixed value.
 * ApplyToPaymentAgreement and Order throw NotSupportedException, and ProcedureId writes back into
 * the record.
 */
using Rallato.Common.Progress;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep.Finance;
using Rallato.PORep.Progress;
using Rallato.Shared.Legacy;
using System;
using Rallato.PORep;

namespace Rallato.POAssist.Account {
    public class AdjustmentContainer : ILedgerTransaction, IFinanceData
    {
        #region Member Variables
        private readonly ProcedureRecord record;
        private const int ADJUSTMENT = 2;
        #endregion // Member Variables

        #region Constructors
        public AdjustmentContainer(ProcedureRecord record)
        {
            this.record = record;
        }
        #endregion // Constructors

        #region IFinanceData Members
        public string ProviderId { get { return record.ProviderId; } }

        /// <summary>
        /// Zero counts as a debit: -25.00 gives Credit, while 0 and 40.00 both give Debit.
        /// </summary>
        public EFinanceType FinanceType { get { return record.Amount >= 0M ? EFinanceType.Debit : EFinanceType.Credit; } }
        public DateTime Date { get { return record.Date; } }

        public bool ApplyToPaymentAgreement
        {
            get { throw new NotSupportedException(); }
        }
        public Decimal Amount { get { return record.Amount ; } }
        public int GuarantorId { get { return record.GuarantorId; } }
        public EChartStatus Chart_Status { get { return record.ChartStatus; } }
        /// <summary>
        /// Every instance reports the same class, cast from the ADJUSTMENT constant, whatever the
        /// record holds.
        /// </summary>
        public EProcLogClass ChargeClass { get { return (EProcLogClass)ADJUSTMENT; } }

        public int Order
        {
            get { throw new NotSupportedException(); }
        }

        public int ProcedureId
        {
            get { return record.ProcedureId; }
            set { record.ProcedureId = value; }
        }
        #endregion // IFinanceData Members

        /// <summary>
        /// Returns false when the stored procedure throws; the error message goes to the console
        /// and is not rethrown.
        /// </summary>
        public bool DeleteProcedure(IConnection connection)
        {
            Console.WriteLine("[T] Stored Procedure used to delete adjustment.");
            bool Result = true;

            bool CloseConnection = false;
            // With no connection passed, one is opened here and closed before returning; a
            // connection supplied by the caller is left open for the caller to manage.
            if (connection == null)
            {
                connection = Manager.GetNewConnection();
                CloseConnection = true;
            }

            SPParamTuple[] ParameterList = { new SPParamTuple("procedureId", record.ProcedureId),
                                                new SPParamTuple("executingUser", Password.GetLoggedUserId())};

            try
            {
                connection.ExecuteStoredProc("admin.p_sp_deleteadjustment", ParameterList);
            } 
            catch (Exception err)
            {
                Console.WriteLine("An error occurred deleting this procedure: " + err.Message);
                Result = false;
            }

            if (CloseConnection)
                connection.Close();

            return Result;
        }
    }
}
