using Rallato.Persist.Common;
using Rallato.Common.Progress;
using Rallato.Persist.Repository.ProgressLib;
using Rallato.Persist.Repository.AccountLib;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Account;
using System;
using System.Linq;
using Rallato.PORep;

namespace Rallato.Shared.UIPOAssist
{
    /// <summary>
    /// Data access for charting procedures. Most calls take an IConnection so the caller controls
    /// which connection is used.
    /// </summary>
    public interface IUIPOAssistDao
    {
        bool CreateProcedure(ProcedureContainer procedureContainer, Patient patient, IConnection connection);

        Patient SelectPatient(int patientId);

        Patient SelectPatientFromAppointmentId
                (int appointmentId, IConnection connection);

        /// <summary>
        /// fromAppointment tells whether the status change comes from an appointment or from direct
        /// charting.
        /// </summary>
        DBOpResult UpdateChartStatus(IConnection connection,
            EChartStatus eChartStatus, Patient patient,
            ProcedureContainer procedureContainer, bool fromAppointment);


        /// <summary>
        /// Create the procedure, using appointment's treatment plan details such as status and type.
        /// </summary>
        /// <param name="appointmentProcedureData">Wrapper to represent all the appointment objects and values.</param>
        /// <returns>Integer value that specifies the procedure guid.</returns>
        int CreateProcedureFromAppointmentProcedureData(AppointmentProcedureData appointmentProcedureData, Patient patient, DateTime apptDate, IConnection connection);

        /// <summary>
        /// Update the OrthoCL and PerioCP tables.
        /// </summary>
        /// <param name="appointmentId">Id of the appointment that is currently creating the proceudre.</param>
        /// <param name="createProcedure">Wrapper to represent all the appointment objects and values.</param>
        /// <param name="procedureId">Id of procedure that is currently creating the proceudre.</param>
        bool UpdateAppointmentRecord(int appointmentId, AppointmentProcedureData createProcedure, int procedureId, IConnection connection);

        /// <summary>
        /// provid is the provider ID to assign to the treatment-plan procedure.
        /// </summary>
        EDBResult ReassignProviderForTxProcedure(IConnection connection,
                string provid, Patient patient, ProcedureContainer procedureContainer);

        ILedgerTransaction GetProcedureContainerForId(IConnection connection,
            int procedureId);

        /// <summary>
        /// Delete a procedure from the database.
        /// </summary>
        /// <returns>TRUE on success</returns>
        bool DeleteProcedure(IConnection connection, ILedgerTransaction
            procedureContainer);

        bool IsPrePayProviderEnabled();

        ProcedureContainer GetPatientTreatmentPlanById(Patient patient, int procid);

        byte GetProcedureContainerStartDateRequired(ProcedureContainer
            procedureContainer);

        /// <summary>
        /// The caller owns the returned connection and must dispose it.
        /// </summary>
        IConnection GetNewConnection();

        /// <summary>
        /// Get the date for the appointment
        /// </summary>
        /// <param name="appointmentId">appointment Id</param>
        DateTime GetAppointmentDateFor(int appointmentId, IConnection connection);
    }
}
