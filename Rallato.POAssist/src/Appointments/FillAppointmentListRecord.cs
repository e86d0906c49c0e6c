using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Rallato.Persist.Core;
using Rallato.PORep;
using Rallato.Common.Patient;

namespace Rallato.POAssist.Appointments
{
    /// <summary>
    /// This class is used only for the FillAppointmentList SQL statement.
    /// </summary>
    public class FillAppointmentListRecord
    {
        /// <summary>
        /// Property Bag Member
        /// </summary>
        public int GetPatientId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public int GetAppointmentId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public short GetRecallPendingId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetPatientGuidId { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public DateTime GetApptDate { get; set; }

        /// <summary>
        /// Property Bag Member
        /// 
        /// Convert the pass appointment date to a string that will substitute the time with "Unscheduled Appt" if 
        /// an appointment has not been scheduled.
        /// </summary>
        public string GetApptDateStr
        {
            get
            {
                // Recall entries read their date from the linked appointment instead of
                // GetApptDate.
                if (GetFillListType == FillListType.CC)
                    return RecallPendingRecordApptDateStr();

                // Adding this exception to handle the selection of an appointment with no date data.
                if (GetApptDate.Year > System.DateTime.Now.Year + 100 || GetApptDate.Year < System.DateTime.Now.Year - 100)
                    return "";

                // Midnight exactly means no time was set, so only the date is shown; otherwise
                // e.g. "03/14/2024, 02:30 PM".
                if (GetApptDate.Hour == 0)
                {
                    if (GetApptDate.Minute == 0)
                    {
                        return GetApptDate.ToShortDateString();
                    }
                }
                return GetApptDate.ToString("MM/dd/yyyy, hh:mm tt");
            }
        }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetApptDescription { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public short GetApptLength { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public byte GetApptType { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetFullProvider { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetHomePhone { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetMobilePhone { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetPatName { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetPatPreferredName { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetCcDueDateStr { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public DateTime GetCcDueDate { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public FillListType GetFillListType { get; set; }

        /// <summary>
        /// Property Bag Member
        /// </summary>
        public string GetAppointmentNote { get; set; }

        /// <summary>
        /// Static, so the recall names load once per process and are shared by every record; it is
        /// never cleared, so later changes to recall types are not seen.
        /// </summary>
        static Dictionary<short, string> recallNameDictionary = new Dictionary<short, string>();

        private List<RecallTypeRecord> listOfRecallNames;

        /// <summary>
        /// Load the RecallType String from the database by searching the recallId number.
        /// </summary>
        public string LoadRecallType(short recallId)
        {
            // Loads on first use; an empty recall type table makes every call query again.
            if (recallNameDictionary.Count == 0)
            {
                GetListRecallNames();
            }
            try
            {
                // An unknown recall id raises a key lookup error, which is caught and gives an
                // empty name.
                return (recallNameDictionary[recallId]);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
                return string.Empty;
            }
        }


        /// <summary>
        /// Loads the recall type names into the lookup dictionary.
        /// </summary>
        public void GetListRecallNames()
        {
            string sqlCmd = "SELECT * from admin.recalltype order by recallid";
            using (Connection con = new Manager().CreateConnection())
            {
                listOfRecallNames = con.ExecuteSQLQuerySelect<RecallTypeRecord>(sqlCmd);
                // Ids come ordered ascending, so adding only ids greater than the last one kept
                // skips duplicates and stops Add from throwing; ids of zero or below are never
                // added.
                int keyCount = 0; //Work around to solve duplicate keys problem
                foreach (RecallTypeRecord record in listOfRecallNames)
                {
                    if (record.RecallId > keyCount)
                    {
                        recallNameDictionary.Add((short)record.RecallId, record.Name);
                        keyCount = record.RecallId;
                    }
                }
            }
        }

        /// <summary>
        /// The RecallPending does not store the appointment date in the database therefore we need to 
        /// request it from the ApptRecord.
        /// </summary>
        public string RecallPendingRecordApptDateStr()
        {
            // This record is built but not used by the date text below.
            Rallato.PORep.RecallPendingRecord recallpending = new Rallato.PORep.RecallPendingRecord(GetRecallPendingId, GetPatientId);
            System.String strdatetime = null;
            // Recalls with no linked appointment show a placeholder instead of a date.
            if (GetAppointmentId == 0)
            {
                strdatetime = "[No Appointment]";
            }
            else
            {
                Rallato.PORep.ApptRecord apptrecord = new Rallato.PORep.ApptRecord(GetAppointmentId);
                // A linked appointment with no date shows as unscheduled.
                if (apptrecord.Date != DateTime.MinValue)
                {
                    // Rebuilds the date with the appointment's stored hour and minute, seconds
                    // zero.
                    DateTime datetime = new DateTime(apptrecord.Date.Year, apptrecord.Date.Month, apptrecord.Date.Day, apptrecord.Time.Hours, apptrecord.Time.Minutes, 0);

                    strdatetime = datetime.ToString("MM/dd/yyyy, hh:mm tt");
                }
                else
                {
                    strdatetime = "<Unscheduled Appt>";
                }
            }
            return strdatetime;
        }

    }
}
