/*
 * Drives the procedure screen's create, complete and delete actions. It checks the edit permission
 * and shows confirmations and messages through the view, and it hands every database step to the
 * DAO. Completing runs through CompleteProcedures, which wraps ProcedureContainerUpdate in a
 * transaction it opens only when none is already open, and then reports through
 * CompleteProceduresNotifications. The appointment path first turns JSON entries into new
 * procedures or existing treatment-plan items, aligns their provider and date, and completes them
 * in one batch. The patient id, the recap-report date range and the auto-dated count live in
 * fields shared across these calls.
 */
using Rallato.Common.Security;
using Rallato.POAssist;
using Rallato.POAssist.Account;
using Rallato.POAssist.DTOObjects;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;
using Rallato.PORep.Progress;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Rallato.Shared.UIPOAssist
{

    public class ProcedureUILogicVeiwModel
    {
        /// <summary>
        /// Start and end of the recap report's date range. MaxValue and MinValue are placeholders
        /// until the first procedure that asks for the report sets both to its own date.
        /// </summary>
        DateTime _startDate = DateTime.MaxValue;
        DateTime _endDate = DateTime.MinValue;
        int _patientId;
        /// <summary>
        /// Set when a completed procedure's status update asks for the recap report.
        /// CompleteProceduresNotifications then offers the report for _patientId over the collected
        /// range.
        /// </summary>
        bool _shouldAskForRecapReport;

        /// <summary>
        /// Number of procedures whose missing start or completion dates were filled with today. A
        /// procedure counts once even when both of its dates were filled.
        /// </summary>
        int _autoDatedProcedureCount;

        public ProcedureUILogicVeiwModel(IProcedureLogicView view, IUIPOAssistDao dao, IConnection connection)
        {
            View = view;
            Dao = dao;
            Connection = connection;
        }

        public IProcedureLogicView View { get; }
        public IUIPOAssistDao Dao { get; }
        public IConnection Connection { get; }
        /// <summary>
        /// Values of AppointmentProcedureData.Type: 1 marks an existing treatment-plan procedure to
        /// complete, and 2 marks a procedure code to create as a new procedure.
        /// </summary>
        public const int PROCTYPE_PROCLOG = 1;
        public const int PROCTYPE_PROCCODE = 2;

        /// <summary>
        /// Adds each container for the patient through the DAO and returns false once an add fails.
        /// The flag is named result, but true means an error occurred, which is why the return is
        /// negated.
        /// </summary>
        public bool CreateProcedures(List<ProcedureContainer> itemsToAdd, Patient patient)
        {
            bool result = false;
            if (itemsToAdd.Count > 0)
            {
                if (View.CheckRights(EPermission.PermProceduresEdit))
                {
                    _patientId = patient.PatientId;
                    try
                    {

                        foreach (var item in itemsToAdd)
                        {
                            // A failed add becomes an exception carrying the item's AdaCode, so
                            // the catch below logs which item stopped the loop. Items after it are
                            // not attempted.
                            if (!Dao.CreateProcedure(item, patient, Connection))
                            {
                                Console.WriteLine("[E]Error adding procedures");
                                result = true;
                                throw new Exception($"{item.AdaCode}");
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("[E]Error adding procedures : " + err.Message);
                        result = true;
                    }
                }
            }
            return !result;
        }

        /// <summary>
        /// Completes a single procedure outside any appointment. The patient is reloaded by the
        /// container's PatientId, and the procedure goes through CompleteProcedures with
        /// fromAppointment false. Any failure, thrown or returned, is logged and turned into false.
        /// </summary>
        public bool SetTxComplete(ProcedureContainer procWithUpdates)
        {
            try
            {

                var patient = Dao.SelectPatient(procWithUpdates.PatientId);



                var txs = new List<ProcedureContainer>();
                txs.Add(procWithUpdates);
                if (!CompleteProcedures(txs.ToArray(), patient, false))
                {
                    throw new Exception("Unable to complete procedure[s]");
                }


                CompleteProceduresNotifications();


            }
            catch (Exception Err)
            {
                Console.WriteLine("[E] Unable to complete SetTxComplete " + Err.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Code entries become new procedures dated to the appointment and are written into the
        /// appointment's slot. Log entries that match a treatment-plan item then get their provider
        /// aligned and their date moved, and they are completed together. Any exception shows one
        /// error message and returns false. A failed slot update returns false with no message.
        /// </summary>
        public bool CompleteApptRecProcedures(int appointmentId, string json)
        {

            // Parsing happens before the try, so if it throws, the exception reaches the caller
            // instead of the error message below.
            var rawDataContainer = Rallato.Common.Helpers.JsonHelper.FromString<List<AppointmentProcedureData>>(json);
            Patient patient = null;
            DateTime apptDate;
            try
            {
                patient = Dao.SelectPatientFromAppointmentId(appointmentId, Connection);
                apptDate = Dao.GetAppointmentDateFor(appointmentId, Connection);
                foreach (var newProcedure in rawDataContainer.Where(x => x.Type == PROCTYPE_PROCCODE).ToList())
                {
                    var procId = Dao.CreateProcedureFromAppointmentProcedureData(newProcedure, patient, apptDate, Connection);
                    if (!Dao.UpdateAppointmentRecord(appointmentId, newProcedure, procId, Connection))
                    {
                        return false;
                    }
                }
                var txs2Complete = new List<ProcedureContainer>();
                // Entries whose ProcedureId is not in the patient's loaded treatment plan are
                // skipped rather than failing the batch.
                foreach (var txProcedure2Complete in rawDataContainer.Where(x => x.Type == PROCTYPE_PROCLOG).ToList())
                {
                    var txPlan = Dao.GetPatientTreatmentPlanById(patient, txProcedure2Complete.ProcedureId);
                    if (txPlan != null)
                    {
                        UpdateProvider(patient, txProcedure2Complete, txPlan);
                        UpdateProcedureDate(txPlan, apptDate);
                        txs2Complete.Add(txPlan);
                    }
                }

                // An empty list returns true inside CompleteProcedures, so an appointment with
                // only new codes still succeeds here.
                if (!CompleteProcedures(txs2Complete.ToArray(), patient, true))
                {
                    throw new Exception("Unable to complete procedure[s]");
                }
                CompleteProceduresNotifications();
            }
            catch (Exception err)
            {
                Console.WriteLine(err);
                var errMsg = "Unable to complete appointment procedures";
                View.ShowMessage(errMsg, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        private void UpdateProcedureDate(ProcedureContainer txPlan, DateTime apptDate)
        {
            txPlan.Date = apptDate;
        }


        /// <summary>
        /// Reassigns only when the appointment names a different provider than the plan item. A
        /// result other than SUCCESS aborts the whole appointment completion through the caller's
        /// catch.
        /// </summary>
        private void UpdateProvider(Patient patient, AppointmentProcedureData txProcedure2Complete, ProcedureContainer txPlan)
        {
            if (txPlan.ProviderId != txProcedure2Complete.ProviderId)
            {
                if (Dao.ReassignProviderForTxProcedure(Connection, txProcedure2Complete.ProviderId, patient, txPlan) != EDBResult.SUCCESS)
                {
                    throw new Exception("Unable to reassign provider for tx procedure.");
                }
            }
        }

        /// <summary>
        /// Loads the ledger item, runs the prompts, and deletes only if every prompt was accepted.
        /// byQuery true skips the delete confirmation but not the pre-payment warning.
        /// </summary>
        public bool DeleteProcedure(int procedureId, bool byQuery)
        {
            var procedureContainer = Dao.GetProcedureContainerForId(Connection, procedureId);

            if (!ProcessDeleteMessages(byQuery, IsFinanceOrLateCharge(procedureContainer)))
            {
                return false;
            }

            return Dao.DeleteProcedure(Connection, procedureContainer);
        }

        /// <summary>
        /// Casts to IFinanceData, so any container passed here must implement it or the cast
        /// throws. Full-balance finance items and late charges are worded as transactions in the
        /// delete prompt.
        /// </summary>
        private bool IsFinanceOrLateCharge(Rallato.POAssist.Account.ILedgerTransaction procedureContainer)
        {
            return ((Rallato.PORep.Finance.IFinanceData)procedureContainer).FinanceType == Rallato.PORep.Finance.EFinanceType.FULLBALANCE ||
                   ((Rallato.PORep.Finance.IFinanceData)procedureContainer).FinanceType == Rallato.PORep.Finance.EFinanceType.LATECHARGE;
        }

        /// <summary>
        /// Example: with pre-payment allocation on, byQuery false and a finance item, two dialogs
        /// appear, first the pre-payment warning and then "DELETE transaction?". Cancel on either
        /// one returns false.
        /// </summary>
        private bool ProcessDeleteMessages(bool byQuery, bool forTransaction)
        {
            if (Dao.IsPrePayProviderEnabled())
            {
                if (View.ShowMessage("The Automatic Pre-Payment Allocation option is enabled.\nThis transaction will cause a Provider to have a credit balance\nfor this account.  Continue?", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk)
                    == DialogResult.Cancel)
                {
                    return false;
                }
            }
            if (!byQuery)
            {
                string odelMessage = "DELETE procedure?";

                if (forTransaction)
                {
                    odelMessage = "DELETE transaction?";
                }

                if (View.ShowMessage(odelMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                        == DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty input returns true without a rights check, and a denied right returns false before
        /// events are suspended. The method commits or rolls back only when this call opened the
        /// connection or began the transaction. It closes the connection only if it opened it;
        /// otherwise the caller's transaction decides. Notifications run after a commit made here.
        /// </summary>
        public bool CompleteProcedures(object[] applyToProcedures, Patient patientOfProcedures, bool fromAppointment)
        {
            // Stored before the empty check so that a later recap report targets this patient.
            _patientId = patientOfProcedures.PatientId;

            if (applyToProcedures.Length == 0)
            {
                return true;
            }

            if (!View.CheckRights(EPermission.PermProceduresEdit))
            {
                return false;
            }

            // Item events stay suspended between here and ResumeEvents while the batch is applied.
            patientOfProcedures.Progress.Items.SuspendEvents();

            // Falls back to a new DAO connection when no connection was injected.
            IConnection connection = Connection ?? Dao.GetNewConnection();
            var openTransaction = false;
            var touchConnection = false;
            if (!connection.IsConnectionOpen())
            {
                connection.Open(true);
                openTransaction = true;
                touchConnection = true;
            }

            if (!connection.IsTransactionOpened())
            {
                connection.BeginTransaction();
                touchConnection = true;
            }

            // When the transaction belongs to this call, a false result rolls back the whole
            // batch, so one failed procedure also undoes the others.
            var result = ProcedureContainerUpdate(applyToProcedures, patientOfProcedures, fromAppointment);

            if (touchConnection)
            {
                if (!result)
                {
                    connection.Rollback();
                }
                else
                {
                    connection.Commit();
                    CompleteProceduresNotifications();
                }
            }

            if (openTransaction)
            {
                connection.Close();
            }

            patientOfProcedures.Progress.Items.ResumeEvents();

            return result;
        }

        /// <summary>
        /// Applies the completed status to each item in order. Items must be ProcedureContainer, or
        /// the foreach cast throws. A failure marks the batch false and shows a message, but the
        /// loop goes on, so every item is tried and each failure gets its own message.
        /// </summary>
        private bool ProcedureContainerUpdate(object[] applyToProcedures, Patient patientOfProcedures, bool fromAppointment)
        {
            var result = true;
            foreach (ProcedureContainer procedureContainer in applyToProcedures)
            {
                // A start-date flag of 1 means both work dates are needed. Whichever date is still
                // MinValue, meaning unset, becomes today, and WorkStartAndCompleteDatesRequired is
                // set.
                if (Dao.GetProcedureContainerStartDateRequired(procedureContainer) == 1)
                {
                    if (procedureContainer.WorkStartedDate == DateTime.MinValue ||
                        procedureContainer.WorkCompletedDate == DateTime.MinValue)
                    {
                        procedureContainer.WorkStartAndCompleteDatesRequired = true;
                        if (procedureContainer.WorkStartedDate == DateTime.MinValue)
                        {
                            procedureContainer.WorkStartedDate = DateTime.Today;
                        }

                        if (procedureContainer.WorkCompletedDate == DateTime.MinValue)
                        {
                            procedureContainer.WorkCompletedDate = DateTime.Today;
                        }
                        _autoDatedProcedureCount++;
                    }
                }

                var dbOpResult = Dao.UpdateChartStatus(Connection, PORep.EChartStatus.Completed, patientOfProcedures,
                                                       procedureContainer, fromAppointment);

                switch (dbOpResult.Result)
                {
                    case EDBResult.SUCCESS:
                    case EDBResult.SUCCESSFUPGRADE:
                        // The recap range widens to cover every procedure that asked for the
                        // report. For example, procedures dated on days 5, 2 and 9 of a month give
                        // a start of day 2 and an end of day 9.
                        if (dbOpResult.AdditionalInformation == EDBAdditionalInformation.SHOWRECAPREPORT)
                        {
                            if (!_shouldAskForRecapReport)
                            {
                                _startDate = procedureContainer.Date;
                                _endDate = procedureContainer.Date;
                                _shouldAskForRecapReport = true;
                            }
                            else
                            {
                                if (procedureContainer.Date < _startDate)
                                {
                                    _startDate = procedureContainer.Date;
                                }

                                if (procedureContainer.Date > _endDate)
                                {
                                    _endDate = procedureContainer.Date;
                                }
                            }
                        }
                        break;
                    case EDBResult.SETADA:
                    case EDBResult.SETFEE:
                    case EDBResult.SETINFOTEXT:
                    case EDBResult.SETTYPE:
                    case EDBResult.SETREQTXAREA:
                        // The info text is searched for the decimal text of either error constant
                        // below. Finding either one means the procedure lacks tooth or surface
                        // details.
                        if (dbOpResult.AdditionalInfoText != null &&
                            (dbOpResult.AdditionalInfoText.Contains($"{INVALID_TREATMENT_AREA}") || dbOpResult.AdditionalInfoText.Contains($"{INVALID_SURFACE}")))
                        {

                            View.ShowMessage("Unable to complete - Procedure needs additional information (tooth #, surface, etc.)", MessageBoxIcon.Error);
                        }
                        else
                        {
                            View.ShowMessage("Unable to set status to complete", MessageBoxIcon.Error);
                        }
                        result = false;
                        break;
                    default:
                        {
                            View.ShowMessage("Unable to set status to complete", MessageBoxIcon.Error);
                            result = false;
                            break;
                        }
                }
            }
            return result;
        }

        /// <summary>
        /// Offers the recap report if any completion asked for it, then reports auto-filled dates
        /// with a singular or a plural message. A count of zero shows nothing.
        /// </summary>
        private void CompleteProceduresNotifications()
        {
            if (_shouldAskForRecapReport)
            {
                if (View.PromptForRecapReport())
                {
                    View.CreateAndPrintReferralRecapReport(_patientId, _startDate, _endDate);
                }
            }


            if (_autoDatedProcedureCount == 1)
            {
                View.ShowMessage("The procedure that was posted is flagged as requiring Start/Completion Dates.  The Start and Completion Date were added for the procedure as today’s date.",
                                 MessageBoxIcon.Information);
            }
            else
                if (_autoDatedProcedureCount > 1)
            {
                View.ShowMessage("For the procedures posted, Start and Completion Dates were added as today's date for one or more procedures flagged as requiring Start/Completion Dates.",
                                 MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// These codes are matched as text inside DBOpResult.AdditionalInfoText by
        /// ProcedureContainerUpdate.
        /// </summary>
        public const int INVALID_TREATMENT_AREA = 52206;
        public const int INVALID_SURFACE = 52458;


    }
}
