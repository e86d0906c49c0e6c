/*
 * Loads the status history records of one case, wraps each as a TxCaseStatusHistory and sorts them
 * in their default order.
 */
using System;
using System.Collections.Generic;

using Rallato.Persist;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.POAssist.Progress.TxCases
{
    internal class TxCaseStatusHistoryArray : List<TxCaseStatusHistory>, IDisposable
    {
        internal TxCaseStatusHistoryArray (TxCase txCase)
        {
            EntityCollection<TxCaseStatusRecord> records = TxCaseStatusRecord.LoadByCaseId(txCase.CaseId);
            foreach(TxCaseStatusRecord record in records)
            {
                Add(new TxCaseStatusHistory(record));
            }
            Resort();
        }
        /// <summary>
        /// Disposes every entry before emptying the list.
        /// </summary>
        public void Dispose()
        {
            foreach(TxCaseStatusHistory curCaseStatus in this)
                curCaseStatus.Dispose();
            Clear();
        }

        public void Resort()
        {
            Sort();
        }
    }
}
