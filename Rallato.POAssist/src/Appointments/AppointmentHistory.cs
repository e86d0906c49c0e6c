/*
 * Loads the appointment history rows that belong to one parent appointment and appends them to a
 * list the caller supplies. The work is done by ApptHistRecord; the private wrapper class holds
 * one record and is not built anywhere here.
 */
using System.Collections.Generic;
using Rallato.PORep;
using Rallato.Persist.Core;
using Rallato.Persist.Transactions;
using Rallato.Persist.Common;
using Rallato.Imaging;
using Rallato.Persist;
using Rallato.Common;
using Rallato.Persist.Common.DbUtility;
using Rallato.Common.Patient;

namespace Rallato.POAssist.Appointments
{
    public class AppointmentHistory
    {
        private ApptHistRecord _ApptHistRecord;

        private AppointmentHistory(ApptHistRecord useme)
        {
            _ApptHistRecord = useme;
        }

        /// <summary>
        /// Appends one new ApptHistRecord, built from each row found for parentApptID, to the end
        /// of the caller's list without clearing it first, so entries already in the list are kept.
        /// The list must not be null.
        /// </summary>
        public static void LoadByParentApptID(ref List<ApptHistRecord> ahr, Connection con, int parentApptID)
        {
            ApptHistRecord.ApptHistRecordList lst = ApptHistRecord.GetAppointmentsForParentApptid(con, parentApptID);
            foreach (ApptHistRecord hist in lst)
            {
                ahr.Add(new ApptHistRecord(hist));
            }
        }
    }
}
