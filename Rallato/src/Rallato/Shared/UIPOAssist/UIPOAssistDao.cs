/*
 * Implements IUIPOAssistDao mostly by forwarding each call, with the given connection, to the
 * matching procedure, patient or appointment record. Direct SQL on admin.appt moves a newly
 * created procedure into an appointment's code slot. GetProcedureContainerForId chooses which
 * ledger container type wraps a stored record.
 */
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.POAssist;
using Rallato.POAssist.Account;
using Rallato.POAssist.DTOObjects;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;
using Rallato.PORep.Finance;
using Rallato.PORep.Progress;
using System;
using System.Linq;

namespace Rallato.Shared.UIPOAssist
{
    public class UIPOAssistDao : IUIPOAssistDao
    {

        /// <summary>
        /// Slot columns are numbered codeid1, codetype1 and so on. The loop in
        /// UpdateAppointmentRecord checks slots 1 through 19.
        /// </summary>
        public const int APPTPROCMAX = 20;

        /// <summary>
        /// Slot code types: 0 holds a procedure code, and 1 holds a created procedure's id.
        /// </summary>
        public const int PROCCODEID = 0;
        public const int PROCLOGID = 1;

        public bool CreateProcedure(ProcedureContainer procedureContainer, Patient patient, IConnection connection)
        {
            return procedureContainer.DbAdd(connection, patient, procedureContainer.ProviderId, false).OperationSuccessful;
        }

        /// <summary>
        /// Finds the first slot holding the given procedure code with type 0, rewrites it to the
        /// new procedure id with type 1, then stops. Returns true even when no slot matches. Only a
        /// failed update returns false; a failing count query throws to the caller.
        /// </summary>
        public bool UpdateAppointmentRecord(int appointmentId, AppointmentProcedureData createProcedure, int procedureId, IConnection Connection)
        {
            for (var i = 1; i < APPTPROCMAX; i++)
            {
                // The slot number has to be spliced into the column names. The update below passes
                // its values as parameters instead.
                var query = $"SELECT COUNT(*) FROM admin.appt WHERE apptid = {appointmentId} AND codeid{i} = {createProcedure.ProcedureCodeId} AND codetype{i} = 0";

                if ((int)Connection.ExecuteSQLScalarQuery(query) > 0)
                {
                    var updateQuery = $"UPDATE admin.appt SET codeid{i} = ?, codetype{i} = ? WHERE apptid = ? ";
                    var parameters = new SPParamTuple[] {
                        new SPParamTuple("codeid",procedureId),
                        new SPParamTuple("codetype",PROCLOGID),
                        new SPParamTuple("apptid",appointmentId)
                    };

                    try
                    {
                        // An id of -1 skips the update, and the search moves on through the
                        // remaining slots, so no slot is changed.
                        if (procedureId != -1)
                        {
                            Connection.ExecuteSQLNonQuery(updateQuery, parameters);
                            break;
                        }
                    }
                    catch (Exception Err)
                    {
                        Console.WriteLine(Err.Message);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a completed procedure from the cached code, with both tooth numbers set to
        /// Invalid and the entry's treatment area. It adds the procedure under the entry's provider
        /// and returns its new ProcedureId. An unknown code or a failed add throws.
        /// </summary>
        public int CreateProcedureFromAppointmentProcedureData(AppointmentProcedureData appointmentProcedureData, Patient patient, DateTime apptDate, IConnection connection)
        {
            var procedureCode = RallatoSysCache.ProcedureCodes.LookUpById(appointmentProcedureData.ProcedureCodeId);

            if (procedureCode == null)
            {
                throw new Exception($"Unable to find procedure code with id of {appointmentProcedureData.ProcedureCodeId}");
            }
            var newProcedure = ProcedureContainer.SetupCreateContainer(patient, appointmentProcedureData.ProcedureCodeId,
                                                      apptDate, EChartStatus.Completed, ERallatoToothNumber.Invalid, ERallatoToothNumber.Invalid,
                                                      appointmentProcedureData.TreatmentArea);

            if (!newProcedure.DbAdd(connection, patient, appointmentProcedureData.ProviderId, true).OperationSuccessful)
            {
                throw new Exception($"Unable to create a procedure for {patient.PatientId}");
            }

            return newProcedure.ProcedureId;
        }

        public bool DeleteProcedure(IConnection connection, ILedgerTransaction procedureContainer)
        {
            return procedureContainer.DeleteProcedure(connection);
        }

        public DateTime GetAppointmentDateFor(int appointmentId, IConnection connection)
        {
            return new ApptRecord(appointmentId, connection).ApptDate;
        }

        public IConnection GetNewConnection()
        {
            return Manager.GetNewConnection();
        }

        /// <summary>
        /// Searches only the patient's already-loaded treatment plan. Each item is cast to
        /// ProcedureContainer, and null comes back when none has this id.
        /// </summary>
        public ProcedureContainer GetPatientTreatmentPlanById(Patient patient, int procid)
        {
            return (ProcedureContainer)patient.Progress.Items.TreatmentPlan.FirstOrDefault(x => ((ProcedureContainer)x).ProcedureId == procid);
        }

        /// <summary>
        /// Records in status InsuranceProcessCompleteNotPosted are wrapped by class: insurance
        /// payment, adjustment, and otherwise finance or late charge. Every other status gives the
        /// regular procedure container.
        /// </summary>
        public ILedgerTransaction GetProcedureContainerForId(IConnection connection, int procedureId)
        {
            var procedureRecord = new ProcedureRecord(connection, procedureId);
            if (procedureRecord.ChartStatus == EChartStatus.InsuranceProcessCompleteNotPosted)
            {
                if (procedureRecord.ProcedureClass == (byte)EProcLogClass.InsurancePayment)
                {
                    return new InsurancePaymentContainer(procedureRecord);

                }

                if (procedureRecord.ProcedureClass == (byte)EProcLogClass.Adjustment)
                {
                    return new AdjustmentContainer(procedureRecord);

                }

                return new FinanceLateChargeContainer(procedureRecord);
            }

            return new ProcedureContainerDTO(connection, procedureId).BOInstance;
        }

        /// <summary>
        /// The view model treats a return of 1 as requiring both work start and completion dates.
        /// </summary>
        public byte GetProcedureContainerStartDateRequired(ProcedureContainer procedureContainer)
        {
            return procedureContainer.GetProcedureCode().StartDateRequired;
        }

        public bool IsPrePayProviderEnabled()
        {
            // Returns false when the option is not set.
            return Common.OptionsProvider.Default.GetOptionValue(Common.OptionKey.AutoPrepayAllocation, false);
        }

        public EDBResult ReassignProviderForTxProcedure(IConnection connection, string provid, Patient patient, ProcedureContainer procedureContainer)
        {
            return procedureContainer.ReassignProvider(connection, provid, patient);
        }

        /// <summary>
        /// Loads through Patient.Select rather than through a passed connection, and the
        /// appointment lookup below does the same for its patient.
        /// </summary>
        public Patient SelectPatient(int patientId)
        {
            var patient = new Patient();
            patient.Select(patientId);
            return patient;
        }

        public Patient SelectPatientFromAppointmentId(int appointmentId, IConnection connection)
        {
            var appRecord = new ApptRecord(appointmentId, connection);

            return SelectPatient(appRecord.PatientId);
        }

        public DBOpResult UpdateChartStatus(IConnection connection, EChartStatus eChartStatus, Patient patient,
            ProcedureContainer procedureContainer, bool fromAppointment)
        {
            return procedureContainer.UpdateChartStatus(connection, eChartStatus, patient, fromAppointment);
        }
    }
}
