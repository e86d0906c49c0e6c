using System;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.EOB;
using Rallato.Common.Claims;

namespace Rallato.POAssist.EOB
{
    /// <summary>
    /// This is the User DB object associated with the EOBClaimAdjRecord DB object.
    /// This object encapsulates behavior from itself, as well as from related recordsets,
    /// on behalf of the UserInterface.
    /// </summary>
    public class EOBClaimAdj : IDBAware
    {

        /// <summary>
        /// Backing record for every property below; all reads and writes go straight through to it,
        /// so this object keeps no copy of its own.
        /// </summary>
        EOBClaimAdjRecord _EOBClaimAdjRecord;

        /// <summary>
        /// Constructs an EOBClaimAdj object.
        /// </summary>
        public EOBClaimAdj()
            : base()
        {
            _EOBClaimAdjRecord = new Rallato.PORep.EOB.EOBClaimAdjRecord();
        }

        /// <summary>
        /// Constructs an EOBClaimAdj object based on an existing EOBClaimAdjRecord object.
        /// </summary>
        /// <param name="eobClaimAdjRecord">The EOBClaimAdj data object</param>
        public EOBClaimAdj(EOBClaimAdjRecord eobClaimAdjRecord)
        {
            // The given record is kept as is, not copied, so later changes through this object
            // also change the caller's record.
            _EOBClaimAdjRecord = eobClaimAdjRecord;
        }
        /// <summary>
        /// Constructs an EOBClaimAdj object based on an existing EOBClaimAdjRecord ID.
        /// </summary>
        /// <param name="EOBAdjID">The unique ID of the existing EOB claim adjustment record.</param>
        public EOBClaimAdj(int EOBAdjID)
        {
            // Whether this reads the row or only sets the ID is up to the record class; nothing
            // here checks that a matching row exists.
            _EOBClaimAdjRecord = new Rallato.PORep.EOB.EOBClaimAdjRecord(EOBAdjID);
        }

        /// <summary>
        /// Getter for the unique identifier for  the record in the table.
        /// Setter may only be used to populate the field in a new record.
        /// </summary>
        public int EOBAdjID
        {
            get { return _EOBClaimAdjRecord.EOBAdjID; }
            set { _EOBClaimAdjRecord.EOBAdjID = value; }
        }
        /// <summary>
        /// Getter for the unique identifier of the EOBClaimBatchRecord.
        /// Setter for the unique identifier of the EOBClaimBatchRecord.
        /// </summary>
        public int EOBClaimID
        {
            get { return _EOBClaimAdjRecord.EOBClaimID; }
            set { _EOBClaimAdjRecord.EOBClaimID = value; }
        }

        /// <summary>
        /// Getter for the enum of type: EEOBClaimLevelType
        /// </summary>
        public EEOBClaimLevelType ClaimProcType
        {
            get { return _EOBClaimAdjRecord.ClaimProcType; }
            set { _EOBClaimAdjRecord.ClaimProcType = value; }
        }

        /// <summary>
        /// Getter for the unique identifier of the EOBClaimProcRecord.
        /// Setter for the unique identifier of the EOBClaimProcRecord.
        /// </summary>
        public int EOBProcID
        {
            get { return _EOBClaimAdjRecord.EOBProcID; }
            set { _EOBClaimAdjRecord.EOBProcID = value; }
        }

        /// <summary>
        /// Getter for the enum of type: EEOBClaimAdjGroupType
        /// </summary>
        public EEOBClaimAdjGroupType ClaimAdjGroup
        {
            get { return _EOBClaimAdjRecord.ClaimAdjGroup; }
            set { _EOBClaimAdjRecord.ClaimAdjGroup = value; }
        }

        public string ClaimAdjReason
        {
            get { return _EOBClaimAdjRecord.ClaimAdjReason; }
            set { _EOBClaimAdjRecord.ClaimAdjReason = value; }
        }

        public decimal ClaimAdjAmount
        {
            get { return _EOBClaimAdjRecord.ClaimAdjAmount; }
            set { _EOBClaimAdjRecord.ClaimAdjAmount = value; }
        }


        /// <summary>
        /// Refreshes the object to reflect the current state of the database.
        /// </summary>
        public void Refresh()
        {
            // The null connection is cast so the call binds to the Connection overload; the
            // record's Load decides what null means.
            Refresh((Connection)null);
        }

        /// <summary>
        /// Refreshes the object based on an existing connection.
        /// </summary>
        /// <param name="con">The established connection object.</param>
        public void Refresh(Connection con)
        {
            // Loads into a separate record so that a failed lookup leaves the current data
            // untouched instead of replacing it with an empty record.
            EOBClaimAdjRecord tempAdjRecord = new EOBClaimAdjRecord();

            // Looks the row up by the current EOBAdjID, so a new, unsaved adjustment with ID 0 is
            // found only if a row with ID 0 exists.
            bool AdjRecordFound = tempAdjRecord.Load<EOBClaimAdjRecord>(_EOBClaimAdjRecord.EOBAdjID, con);

            if (AdjRecordFound)
            {
                _EOBClaimAdjRecord = tempAdjRecord;
            }
            else
            {
                // A failed refresh is reported only on the console and the old values stay in
                // place; Reload returns the failure to its caller.
                Console.WriteLine("Error refreshing EOBClaimAdj, orginal data retained.");
            }
        }

        /// <summary>
        /// Saves the state of the object into the database. 
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }


        public DBOpResult DbAdd(Connection con)
        {
            // Add always validates as Success here, so in practice only the Insert result below
            // can make the add fail.
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                return result;

            bool success = _EOBClaimAdjRecord.Insert(con);
            if (!success)
            {
                // Validation passed, so the Success result is reused and overwritten with the
                // failure code and text.
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = "Validation OK. Save EOB Claim Adjustment failed.";
                return result;
            }

            // Listeners are told only after a successful insert, with this object as the single
            // modified item.
            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
            e.ModifiedObjects = new object[] { this };

            OnInfoChanged(e);
            return result;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        public DBOpResult DbUpdate(Connection con)
        {
            // Update is refused while EOBAdjID is 0, so a record must have an ID before it can be
            // updated.
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                return result;

            bool success = _EOBClaimAdjRecord.Update(con);
            if (!success)
            {
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = "Validation OK. Update failed.";
            }

            return result;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        public DBOpResult DbDelete(Connection con)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult Reload()
        {
            return Reload(null);
        }

        public DBOpResult Reload(Connection con)
        {
            // Refresh swaps in a new record only when it finds the row, so the same record after
            // it means the row was not found and the old data was kept.
            EOBClaimAdjRecord oldRecord = _EOBClaimAdjRecord;
            this.Refresh(con);
            if (_EOBClaimAdjRecord == oldRecord)
                return new DBOpResult(EDBResult.GenericOperationFailure);
            return new DBOpResult(EDBResult.Success);
        }

        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Starts as ValidationFailed so that any operation not listed below fails by default.
            DBOpResult result = new DBOpResult(EDBResult.ValidationFailed);
            switch (eOperation)
            {
                // These are operations that are currently _ILLEGAL_ according to the
                // the structure of the objects.
                // so we set the result to default(ValidationFailed) and a reason
                // to guide the caller.
                default:
                    result.AdditionalInfoText = "That operation is not currently available.";
                    break;
                case EValidationOperation.UpdateRecord:
                    // The only update rule is a non-zero ID; no other fields are checked before
                    // the whole record is written.
                    if (_EOBClaimAdjRecord.EOBAdjID != 0)
                    {
                        // If existing record is invalid, need to validate all fields on the object before
                        // saving the whole thing to the database.  If existing record is valid and only select fields
                        // need to be updated, there is no need to validate all the other fields on the object.
                        result.Result = EDBResult.Success;
                    }
                    else
                        result.AdditionalInfoText = "Invalid EOB claim adjustment record";
                    break;
                /*
                 * This is a legal operation, but not yet implemented.
                 */
                case EValidationOperation.DeleteRecord:
                    result.AdditionalInfoText = "Deletion Not Implemented";
                    // Delete returns ValidationFailedWithInfo, which DbAdd and DbUpdate would
                    // treat as a failure because only Success and SuccessWithInfo pass.
                    result.Result = EDBResult.ValidationFailedWithInfo;
                    break;
                case EValidationOperation.AddRecord:
                case EValidationOperation.ReloadRecord:
                    // Add and reload are not checked at all; the record is inserted with whatever
                    // values it holds.
                    result.Result = EDBResult.Success;
                    break;
            }
            return result;
        }

        public event InfoChanged InfoChangedEvent;

        /// <summary>
        /// Raises the event only when at least one handler is attached; a null event is simply
        /// skipped.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
                InfoChangedEvent(this, e);
        }
    }
}
