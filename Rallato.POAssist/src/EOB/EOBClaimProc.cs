using System;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.EOB;

namespace Rallato.POAssist.EOB
{
    /// <summary>
    /// This is the User DB object associated with the EOBClaimProcRecord DB object.
    /// This object encapsulates behavior from itself, as well as from related recordsets,
    /// on behalf of the UserInterface.
    /// </summary>
    public class EOBClaimProc : IDBAware
    {

        /// <summary>
        /// Backing record for every property below; all reads and writes go straight through to it.
        /// </summary>
        EOBClaimProcRecord _EOBClaimProcRecord;

        /// <summary>
        /// Constructs an EOBClaimProc object.
        /// </summary>
        public EOBClaimProc()
            : base()
        {
            _EOBClaimProcRecord = new Rallato.PORep.EOB.EOBClaimProcRecord();
        }

        /// <summary>
        /// Constructs an EOBClaimProc object based on an existing EOBClaimProcRecord object.
        /// </summary>
        /// <param name="eobClaimProcRecord">The EOBClaimProc data object</param>
        public EOBClaimProc(EOBClaimProcRecord eobClaimProcRecord)
        {
            // The given record is kept as is, not copied, so later changes through this object
            // also change the caller's record.
            _EOBClaimProcRecord = eobClaimProcRecord;
        }
        /// <summary>
        /// Constructs an EOBClaimProc object based on an existing EOBClaimProcRecord ID.
        /// </summary>
        /// <param name="EOBProcID">The unique ID of the existing EOB claim procedure record.</param>
        public EOBClaimProc(int EOBProcID)
        {
            // Whether the row is read here is up to the record class; nothing here checks that the
            // ID exists.
            _EOBClaimProcRecord = new Rallato.PORep.EOB.EOBClaimProcRecord(EOBProcID);
        }
        /// <summary>
        /// Getter for the unique identifier for  the record in the table.
        /// Setter may only be used to populate the field in a new record.
        /// </summary>
        public int EOBProcID
        {
            get { return _EOBClaimProcRecord.EOBProcID; }
            set { _EOBClaimProcRecord.EOBProcID = value; }
        }
        /// <summary>
        /// Getter for the unique identifier of the EOBClaimBatchRecord.
        /// Setter for the unique identifier of the EOBClaimBatchRecord.
        /// </summary>
        public int EOBClaimID
        {
            get { return _EOBClaimProcRecord.EOBClaimID; }
            set { _EOBClaimProcRecord.EOBClaimID = value; }
        }

        public string EOBProcCode
        {
            get { return _EOBClaimProcRecord.EOBProcCode; }
            set { _EOBClaimProcRecord.EOBProcCode = value; }
        }

        public int RallatoProcID
        {
            get { return _EOBClaimProcRecord.RallatoProcID; }
            set { _EOBClaimProcRecord.RallatoProcID = value; }
        }

        public decimal ProcCharge
        {
            get { return _EOBClaimProcRecord.ProcCharge; }
            set { _EOBClaimProcRecord.ProcCharge = value; }
        }

        public decimal ProcPmtAmt
        {
            get { return _EOBClaimProcRecord.ProcPmtAmt; }
            set { _EOBClaimProcRecord.ProcPmtAmt = value; }
        }

        public string EOBProcCode2
        {
            get { return _EOBClaimProcRecord.EOBProcCode2; }
            set { _EOBClaimProcRecord.EOBProcCode2 = value; }
        }

        public DateTime EOBProcDate
        {
            get { return _EOBClaimProcRecord.EOBProcDate; }
            set { _EOBClaimProcRecord.EOBProcDate = value; }
        }

        public byte ProcAdjFlag
        {
            get { return _EOBClaimProcRecord.ProcAdjFlag; }
            set { _EOBClaimProcRecord.ProcAdjFlag = value; }
        }

        public byte EOBClaimProcOrder
        {
            get { return _EOBClaimProcRecord.EOBClaimProcOrder; }
            set { _EOBClaimProcRecord.EOBClaimProcOrder = value; }
        }

        public decimal EOBAllowedAmount
        {
            // EOBAllowedAmount maps to the record's AllowedAmount; the names differ but it is the
            // same value.
            get { return _EOBClaimProcRecord.AllowedAmount; }
            set { _EOBClaimProcRecord.AllowedAmount = value; }
        }


        /// <summary>
        /// Refreshes the object to reflect the current state of the database.
        /// </summary>
        public void Refresh()
        {
            Refresh((Connection)null);
        }

        /// <summary>
        /// Refreshes the object based on an existing connection.
        /// </summary>
        /// <param name="con">The established connection object.</param>
        public void Refresh(Connection con)
        {
            EOBClaimProcRecord tempProcRecord = new EOBClaimProcRecord();

            // The result of Load is ignored, so when no row has this EOBProcID the new, possibly
            // empty record still replaces the current one.
            tempProcRecord.Load<EOBClaimProcRecord>(_EOBClaimProcRecord.EOBProcID, con);
            _EOBClaimProcRecord = tempProcRecord;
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
            // Add always validates as Success here, so only the Insert result below can make the
            // add fail.
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                return result;

            bool success = _EOBClaimProcRecord.Insert(con);
            if (!success)
            {
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = "Validation OK. Save EOB Claim Procedure failed.";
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

        /// <summary>
        /// This overload takes IConnection rather than Connection, unlike the other save methods
        /// here, so DbUpdate(null) binds to this one.
        /// </summary>
        public DBOpResult DbUpdate(Rallato.Persist.Common.IConnection con)
        {
            // Update is refused while EOBProcID is 0.
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                return result;

            bool success = _EOBClaimProcRecord.Update(con);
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
            // Passes the given con on to Refresh, so the refresh runs on the caller's connection.
            this.Refresh(con);
            // A row that was not found leaves the new, empty record with no EOBProcID.
            if (EOBProcID == 0)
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
                    // The only update rule is a non-zero EOBProcID; no other fields are checked.
                    if (_EOBClaimProcRecord.EOBProcID != 0)
                    {
                        // If existing record is invalid, need to validate all fields on the object before
                        // saving the whole thing to the database.  If existing record is valid and only select fields
                        // need to be updated, there is no need to validate all the other fields on the object.
                        result.Result = EDBResult.Success;
                    }
                    else
                        result.AdditionalInfoText = "Invalid EOB claim procedure record";
                    break;
                /*
                 * This is a legal operation, but not yet implemented.
                 */
                case EValidationOperation.DeleteRecord:
                    result.AdditionalInfoText = "Deletion Not Implemented";
                    // ValidationFailedWithInfo does not count as success for the save methods.
                    result.Result = EDBResult.ValidationFailedWithInfo;
                    break;
                case EValidationOperation.AddRecord:
                case EValidationOperation.ReloadRecord:
                    // Add and reload are not checked; the record is inserted with whatever values
                    // it holds.
                    result.Result = EDBResult.Success;
                    break;
            }
            return result;
        }

        public event InfoChanged InfoChangedEvent;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
                InfoChangedEvent(this, e);
        }

    }
}
