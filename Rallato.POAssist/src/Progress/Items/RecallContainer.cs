/*
 * Creates or refreshes a patient's pending recall after a procedure whose code names an
 * auto-recall. AutoRecall looks up the existing pending recall for that recall id and patient,
 * then either inserts a new record or updates the existing one. DefaultPendingRecall fills the
 * fields, computing the due date from the recall type's interval and moving it to a working day
 * through FindNextAvailableDay. AutoRecall returns the Insert or Update result, or false when
 * nothing is written.
 */
using System;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Rallato.Persist.Common;
using Rallato.Persist.Debug;
using Rallato.PORep.Practice;

namespace Rallato.POAssist.Progress.Items
{
    public class RecallContainer 
    {
        public RecallContainer()
        {
        }
        /// <summary>
        /// An existing recall (nonzero PatientId) is filled again with defaults when it has no
        /// appointment or its appointment falls on or before the service date. If the appointment
        /// is later, only the create, due and prior work dates change, and nothing is saved when no
        /// recall type is found.
        /// </summary>
        public static bool AutoRecall(IConnection con, ProcedureRecord procedure, ProcedureCodeRecord procCode, DateTime serviceDate, DateTime today)
        {
            bool retValue = false;
            // See if this recall already exists for this patient;
            RecallPendingRecord rpRecord = new RecallPendingRecord(con, procCode.AutoRecall, procedure.PatientId);
            if (rpRecord != null && rpRecord.PatientId != 0)
            {
                Rallato.PORep.ApptRecord apptRecord = new Rallato.PORep.ApptRecord(rpRecord.AppointmentId, con);
                if (apptRecord.AppointmentId == 0 || apptRecord.Date <= serviceDate)
                {
                    DefaultPendingRecall(con, ref rpRecord, procedure, procCode, serviceDate, today); 
                    rpRecord.CreateDate = today; 
                    retValue = rpRecord.Update(con);
                }
                else
                {
                    //get recall type info
                    RecallTypeRecord recType = null;
                    Persist.EntityCollection<RecallTypeRecord> recallTypes = Rallato.PORep.RecallTypeRecord.SelectByRecallId(con, (int)procCode.AutoRecall);
                    if (recallTypes.Count > 0)
                    {
                        recType = recallTypes[0];
                        rpRecord.CreateDate = today;
                        rpRecord.DueDate = recType.DateFromInterval(today);
                        rpRecord.PriorWorkDate = serviceDate;
                        retValue = rpRecord.Update(con);
                    }

                }

            }
            else
            {
                rpRecord = new RecallPendingRecord();
                DefaultPendingRecall(con, ref rpRecord, procedure, procCode, serviceDate, today);
                rpRecord.CreateDate = today;
                retValue = rpRecord.Insert(con);
            }

            return retValue;
        }
        /// <summary>
        /// Copies recall id, patient, guarantor and prior date from the procedure and code. The
        /// first matching recall type sets the time, the status and a due date counted from today,
        /// then shifted to the next day the practice is open and the provider works. Without a
        /// recall type the due date is today and ProvType is 1. Any exception is written to the
        /// console and makes the method return false.
        /// </summary>
        private static bool DefaultPendingRecall(IConnection con, ref RecallPendingRecord recallPendingRecord, ProcedureRecord procedure, ProcedureCodeRecord procCode, DateTime priorDate, DateTime today)
        {
            bool retValue = true;
            try
            {
                recallPendingRecord.RecallId = procCode.AutoRecall;
                recallPendingRecord.PatientId = procedure.PatientId;
                recallPendingRecord.GuarantorId = procedure.GuarantorId;
                recallPendingRecord.PriorWorkDate = priorDate;
                //get recall type info
                RecallTypeRecord recType = null;
                Persist.EntityCollection<RecallTypeRecord> recallTypes = Rallato.PORep.RecallTypeRecord.SelectByRecallId(con, (int)procCode.AutoRecall);
                if (recallTypes.Count > 0)
                {
                    recType = recallTypes[0];
                    recallPendingRecord.DueDate = recType.DateFromInterval(today);
                    recallPendingRecord.ProviderId = procedure.ProviderId;
                    recallPendingRecord.AppointmentTime = recType.Time;
                    recallPendingRecord.Status = recType.Status;
                    recallPendingRecord.DueDate = FindNextAvailableDay(con, procedure.ProviderId, recallPendingRecord.DueDate);
                }
                else
                {
                    recallPendingRecord.DueDate = today;
                    recallPendingRecord.ProvType = 1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                retValue = false;
            }
            return retValue;
        }
        #region Support Code
        /// <summary>
        /// Checks up to 50 days, starting with theDate itself, and returns the first day on which
        /// the practice is open and the provider works. If no such day is found, the original date
        /// is returned unchanged. For example, a due date on a day the practice is closed moves
        /// forward to the next open day the provider works.
        /// </summary>
        private static DateTime FindNextAvailableDay(IConnection con, string providerID, DateTime theDate)
        {
            DateTime retValue = theDate;
            DateTime currentDay = theDate;
            ProviderSchedule providerSchedule = ProviderSchedule.GetDefaultProviderSchedule(con, providerID);
            PracticeSchedule practiceSchedule = PracticeSchedule.GetDefaultPracticeSchedule(con);
            bool foundDate = false;
            const int MaxNumOfDaysForLookUp = 50;
            for (int x = 0; x < MaxNumOfDaysForLookUp; x++)
            {
                bool isPracOpenOnDay = practiceSchedule.PracticeOpenOnDay(currentDay);
                if (isPracOpenOnDay)
                    foundDate = providerSchedule.ProviderWorksOnDay(currentDay);

                if (isPracOpenOnDay && foundDate)
                {
                    retValue = currentDay;
                    break;
                }
                currentDay = currentDay.AddDays(1);
            }
            return retValue;
        }
        #endregion

    }
}
