/*
 * Serves adjustment and payment type definitions to three consumer interfaces from a single
 * injected connection. The two payment type lists differ only in whether the system types are
 * filtered out.
 */
using System.Collections.Generic;
using System.Linq;
using Rallato.Persist.Common;
using Rallato.PORep.Finance;
using Rallato.PORep.Misc;
using Rallato.Shared.Forms.ReportForms.DaySheet;

namespace Rallato.Shared.Forms.Data
{
    /// <summary>
    /// Loads the adjustment and payment type definitions through one connection. System payment
    /// types are those with ids of -2 and below.
    /// </summary>
    public class PaymentAdjustmentTypesDao : IAssignAdjustmentDao, IAssignPaymentsDao, ISelectPaymentAdjustmentTypesDao
    {
        /// <summary>
        /// Boundary of the system range: this id and every lower one count as system types.
        /// </summary>
        private const int HighestSystemPaymentTypeId = -2;
        private readonly IConnection _connection;

        public PaymentAdjustmentTypesDao(IConnection connection)
        {
            _connection = connection;
        }

        public IEnumerable<DefAdjustmentRecord> LoadAllAdjustments()
        {
            return _connection.GetEntities<DefAdjustmentRecord>();
        }

        public IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesExcludingSystemPaymentTypes()
        {
            // Keeps ids above -2 and drops the system types, so ids -3, -2, -1 and 5 give -1 and
            // 5; the result is materialized as a list.
            return LoadAllPaymentTypesIncludingSystemPaymentTypes().Where(t => t.Id > HighestSystemPaymentTypeId).ToList();
        }

        public IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesIncludingSystemPaymentTypes()
        {
            return _connection.GetEntities<PaymentTypeRecord>();
        }
    }
}
