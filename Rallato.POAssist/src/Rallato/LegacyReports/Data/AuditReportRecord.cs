using System;
using System.ComponentModel;
using Rallato.Shared.Nondb;

namespace Rallato.LegacyReports.Data
{
    /// <summary>
    /// Stored as short; values are persisted, so existing numbers must not be reused or changed.
    /// Value 2 is not defined.
    /// </summary>
    public enum EReportType : short
    {
        // Used for completed procedures, patient changes, appt changes, passwords, & 
        // day sheets.
        StandardReport = 0,
        TotalsReport = 1,
        UnusedTwo = 3,
        PatientQuery = 4,
        ProcedureQuery = 5,
        AppointmentQuery = 6,
        LetterMisc = 7,
        // Reports 8-13 are batch reports that have only two types of records:
        // letters or messages
        LetterBirthday = 8,
        LetterRecall = 9,
        LetterReferral = 10,
        LetterWelcome = 11,
        LetterInactive = 12,
        LetterCollection = 13,
        QuickLetter = 20,
    }

    /// <summary>
    /// Value 2 is not defined; stored numbers must stay fixed.
    /// </summary>
    public enum EReportStatus : short
    {
        Unprinted = 0,
        Printed = 1,

        Displayed  = 3,

        // Post 2.9.5 - the following enumerations are used ONLY for
        // batch reports, denoting whether the patient had a valid
        // email or phone/fax and under what conditions they were sent.
        Sent = 4,
        Unsent = 5,
        Rejected = 6,
        Scheduled = 7,
        Validated = 8,

        // ADD these to an existing report, if it indicates an exception.
        Warning = 9,  // Email didn't exist, or fax number invalid
        Failed  = 10, // Unable to send email or fax file.
    }

    /// <summary>
    /// Description attributes give the display text, so renaming a member does not change what
    /// users see.
    /// </summary>
    public enum EAuditCategory
    {
        [Description("Undefined for testing purposes.")] Undefined = 0,
        [Description("Completed Procedures")] CompletedProcedures = 1,
        [Description("Guarantor Payments")] GuarantorPayments = 2,
        [Description("Insurance Payments")] InsurancePayments = 3,
        [Description("Insurance/Employer Join")] InsEmpJoin = 4,
        [Description("Adjustments")] Adjustments = 5,
        [Description("Patient Changes")] PatientChanges = 6,
        [Description("Appointment Changes")] AppointmentChanges = 7,
        [Description("Prescriptions")] Prescriptions =8,
        [Description("Password/Login")] Passwords = 9,
        [Description("Generated Day Sheets")] DaySheets = 10,
        [Description("Generated Audit Trails")] AuditTrails = 11,
    }

    /// <summary>
    /// Record stored per report; RStatus is settable while ActualStatus is read-only and may differ
    /// from it.
    /// </summary>
    public interface IReportsRecord
    {
        int ReportId { get; set; }
        EReportType RType { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        DateTime Date { get; set; }
        byte[] DodaBlob { get; set; }
        EReportStatus RStatus { get; set; }
        int StationId { get; }
        EReportStatus ActualStatus { get; }
    }
}
