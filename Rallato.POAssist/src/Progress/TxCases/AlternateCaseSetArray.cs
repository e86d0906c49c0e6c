/*
 * Builds the list of alternate case sets for a group of cases by reading link records over one
 * shared database connection. The first link record of each case becomes an AlternateCaseSet, and
 * the ids in that record are remembered so the other members of the same set don't load it again.
 */
using System;
using System.Collections.Generic;

using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.POAssist.Progress.TxCases
{
    internal class AlternateCaseSetArray : List<AlternateCaseSet>
    {
        internal AlternateCaseSetArray(TreatmentCases treamentcases, TxCaseArray items)
        {
            // Ids already covered by a loaded set. Example: cases 12 and 31 share one record; case
            // 12 loads it and records 12 and 31, so case 31 is skipped.
            List<int> linkedCaseIds = new List<int>();
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            foreach (TxCase txCase in items)
            {
                if (!linkedCaseIds.Contains(txCase.CaseId))
                {
                    EntityCollection<TxCaseCaseLinkRecord> records = TxCaseCaseLinkRecord.LoadByCaseId(con, txCase.CaseId);
                    if (records.Count > 0)
                    {
                        // Only the first record found for a case is used.
                        TxCaseCaseLinkRecord record = records[0];
                        if (record.TxCaseId1 != 0)
                            linkedCaseIds.Add(record.TxCaseId1);
                        if (record.TxCaseId2 != 0)
                            linkedCaseIds.Add(record.TxCaseId2);
                        if (record.TxCaseId3 != 0)
                            linkedCaseIds.Add(record.TxCaseId3);
                        if (record.TxCaseId4 != 0)
                            linkedCaseIds.Add(record.TxCaseId4);
                        Add(new AlternateCaseSet(treamentcases, record));
                    }
                }
            }
            con.Dispose();
        }
    }
}
