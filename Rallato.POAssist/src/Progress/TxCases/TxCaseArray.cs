/*
 * Holds a list of treatment cases. The loading constructor reads every case record of a valid
 * patient, wraps each in a TxCase and sorts them; an invalid patient gives an empty list. The
 * empty constructor serves as a working list, and ToArray(filter) returns filtered read-only
 * copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.POAssist.Progress.Items;

namespace Rallato.POAssist.Progress.TxCases
{
    internal class TxCaseArray : List<TxCase> 
    {
        internal TxCaseArray(TreatmentCases treatmentCases)
        {
            if (treatmentCases.Progress.Patient.IsValid == true)
            {
                EntityCollection<TxCaseRecord> records = TxCaseRecord.LoadByPatientId(treatmentCases.Progress.Patient.PatientId);
                foreach(TxCaseRecord record in records)
                    Add(new TxCase(treatmentCases, record));

            }
            Sort();
        }
        internal TxCaseArray () { }

        public void Dispose()
        {
            Clear();
        }

        /// <summary>
        /// A null filter keeps every case. The result is a read-only wrapper over a fresh copy, so
        /// later changes to this list don't show in it.
        /// </summary>
        internal IList<TxCase> ToArray(TxCaseFilter filter)
        {
            List<TxCase> filteredArrayList = new List<TxCase>();
            foreach(TxCase txCase in this)
            {
                if ((filter == null) || (filter.CaseInRange(txCase) == true))
                    filteredArrayList.Add(txCase);
            }
            return filteredArrayList.AsReadOnly();
        }


    }
}
