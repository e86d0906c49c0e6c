namespace Rallato.POAssist
{
    /// <summary>
    /// Tells Validate which operation is about to run, since rules differ for add, update, delete,
    /// reload and archive.
    /// </summary>
    public enum EValidationOperation
    {
        Undefined = 0x00,
        AddRecord = 0x01,
        UpdateRecord = 0x02,
        DeleteRecord = 0x03,
        ReloadRecord = 0x04,
        ArchiveRecord = 0x05
    }

    /// <summary>
    /// Describes primary result of a database operation
    /// </summary>
    public enum EDBResult
    {
        /// <summary>
        /// This result coul mean that nothing occured (no db access) or simply informational message send to
        /// indicate that back-end tool is not present.
        /// </summary>
        Undefined = 0x00,
        Success = 0x01,
        SuccessWithInfo = 0x02,
        ValidationFailed = 0x03,
        ValidationFailedWithInfo = 0x04,
        GenericOperationFailure = 0x05,
        InvalidPatient = 0x06,
        OperationNotValidForArchivedRecord = 0x07,
        NotInValidStateForDeletion = 0x08,
        NoAdditionalRecordsMayBeAdded = 0x09,
        NotInValidStateForAddition = 0x0A,
        DataLenghtExceededAllowed = 0x0B,
        UpdateFailedBecauseRecordWasDeleted = 0x0C,
        RecordWasInUse = 0x0D,
        OperationCanceled = 0x0E,

        // The names the procedure-completion logic switches on: success, success with
        // information, and the failures of the completion procedure, whose text names the field
        // it needs (a plain failure reports as SETADA).
        SUCCESS = Success,
        SUCCESSFUPGRADE = SuccessWithInfo,
        SETADA = GenericOperationFailure,
        SETFEE = 0x0F,
        SETINFOTEXT = 0x10,
        SETTYPE = 0x11,
        SETREQTXAREA = 0x12,

        // The names the progress-notes and treatment controls use: success, a record already
        // gone, and a deletion the procedure refuses.
        Ok = Success,
        Okay = Success,
        NotFound = UpdateFailedBecauseRecordWasDeleted,
        Exception = NotInValidStateForDeletion,

        // The names the clinical-notes and fee forms use: a nothing-to-save outcome of its own,
        // and the names for the results above.
        NoChange = 0x13,
        DataCollision = RecordWasInUse,
        NoSuchRecord = UpdateFailedBecauseRecordWasDeleted,
        ForcedSuccess = SuccessWithInfo,
        Failed = GenericOperationFailure,
        GeneralError = GenericOperationFailure,
        OverLimit = DataLenghtExceededAllowed,
        INPUT_TOO_LONG = DataLenghtExceededAllowed,
        MAX_RECORDS = NoAdditionalRecordsMayBeAdded,
        DBR_OK = Success,
        SUCCESS_UPDATED_RECORDS = SuccessWithInfo,
        Succeeded = Success,
        Updated = Success,
        Inserted = Success
    }

    /// <summary>
    /// Describes additional info that may be returned from main operation.
    /// </summary>
    public enum EDBAdditionalInformation
    {
        Undefined = 0x00,
        NoAdditionaInfo = 0x01,

        // Following values are specific for given operations....
        ShouldQueryReferralRecapReport = 0x02, // when trying to Recap an invlaid referral
        NotDirty = 0x03, // operation was attempted on a class without actually modifying data
        PartialDataUpdate = 0x04, // this is used on POAProcedureCompletion if a procedure write-off is unsucesfull
        InvalidPatient = 0x05,
        RecordModifiedFromEditedCopy = 0x06, // used i.e. when an open transaction that was edited is closed, and one of its items requires change.
        AutopaymentProviderDiffers = 0x07, // used in POAutopaymentAssist (P_SP_MakePmt_AP)
        RecordLimitExeceded = 0x08, // used in POAProcedureCompletion
        /// <summary>
        /// Written as 0x9 but equal to 0x09, in sequence with its neighbours.
        /// </summary>
        DatabaseConstraintFailed = 0x9, // used in POAProcedureCompletion
        InvalidFileFormat = 0x0A,
        ReturnIDIncluded = 0x0B, // used in Queing.ECQueue -- indicates EC procedure for which doctor needs to be notified for review.

        // The name the procedure-completion logic uses.
        SHOWRECAPREPORT = ShouldQueryReferralRecapReport,
        // The name the progress notes use for the autopayment-provider case.
        PreAllocAutoPaymentPrv = AutopaymentProviderDiffers,
        // A clinical note saved while another session holds it locked.
        SessionClinicalNoteIsLocked = 0x0C
    }
}
