using System;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.EOB;
using Rallato.Common.Claims;
using System.Collections.Generic;

namespace Rallato.POAssist.EOB
{
    /// <summary>
    /// This is the User DB object associated with the EOBClaimBatchRecord DB object.
    /// This object encapsulates behavior from itself, as well as from related recordsets,
    /// on behalf of the UserInterface.
    /// </summary>
    public class EOBClaimBatch : IDBAware
    {
        /// <summary>
        /// Backing record for every property below. The properties pass reads and writes straight
        /// through, except StatusString.
        /// </summary>
        private EOBClaimBatchRecord m_EOBClaimBatchRecord;

        /// <summary>
        /// Constructs an EOBClaimBatch object.
        /// </summary>
        public EOBClaimBatch()
            : base()
        {
            m_EOBClaimBatchRecord = new Rallato.PORep.EOB.EOBClaimBatchRecord();
        }

        /// <summary>
        /// Constructs an EOBClaimBatch object based on an existing EOBClaimBatchRecord object.
        /// </summary>
        /// <param name="eobClaimBatchRecord">The EOBClaimBatch data object</param>
        public EOBClaimBatch(EOBClaimBatchRecord eobClaimBatchRecord)
        {
            // The given record is kept as is, not copied, so later changes through this object
            // also change the caller's record.
            m_EOBClaimBatchRecord = eobClaimBatchRecord;
        }
        /// <summary>
        /// Constructs an EOBClaimBatch object based on an existing EOBClaimBatchRecord ID.
        /// </summary>
        /// <param name="EOBID">The unique ID of the existing EOB claim batch record.</param>
        public EOBClaimBatch(int EOBID)
        {
            m_EOBClaimBatchRecord = new Rallato.PORep.EOB.EOBClaimBatchRecord(EOBID);
        }

        public int EOBID
        {
            get { return m_EOBClaimBatchRecord.EOBID; }
            set { m_EOBClaimBatchRecord.EOBID = value; }
        }

        public DateTime ReceiveDate
        {
            get { return m_EOBClaimBatchRecord.ReceiveDate; }
            set { m_EOBClaimBatchRecord.ReceiveDate = value; }
        }

        public string PayorName
        {
            get { return m_EOBClaimBatchRecord.PayorName; }
            set { m_EOBClaimBatchRecord.PayorName = value; }
        }

        public string PayorID
        {
            get { return m_EOBClaimBatchRecord.PayorID; }
            set { m_EOBClaimBatchRecord.PayorID = value; }
        }

        public decimal Amount
        {
            get { return m_EOBClaimBatchRecord.Amount; }
            set { m_EOBClaimBatchRecord.Amount = value; }
        }

        public string RefNumber
        {
            get { return m_EOBClaimBatchRecord.RefNumber; }
            set { m_EOBClaimBatchRecord.RefNumber = value; }
        }

        public EEOBPaymentMethodType Method
        {
            get { return m_EOBClaimBatchRecord.Method; }
            set { m_EOBClaimBatchRecord.Method = value; }
        }

        public EEOBTransactionHandlingType Transcode
        {
            get { return m_EOBClaimBatchRecord.Transcode; }
            set { m_EOBClaimBatchRecord.Transcode = value; }
        }

        public string BankNum
        {
            get { return m_EOBClaimBatchRecord.BankNum; }
            set { m_EOBClaimBatchRecord.BankNum = value; }
        }

        public DateTime ProdDate
        {
            get { return m_EOBClaimBatchRecord.ProdDate; }
            set { m_EOBClaimBatchRecord.ProdDate = value; }
        }

        public EEOBStatusType Status
        {
            get { return m_EOBClaimBatchRecord.Status; }
            set { m_EOBClaimBatchRecord.Status = value; }
        }

        /// <summary>
        /// StatusString is held only on this object and is not part of the record, so it is neither
        /// saved nor reloaded.
        /// </summary>
        public string StatusString { get; set; }

        public DateTime CompleteDate
        {
            get { return m_EOBClaimBatchRecord.CompleteDate; }
            set { m_EOBClaimBatchRecord.CompleteDate = value; }
        }

        public bool DocCenter
        {
            get { return m_EOBClaimBatchRecord.DocCenter; }
            set { m_EOBClaimBatchRecord.DocCenter = value; }
        }

        public int DCAttachID
        {
            get { return m_EOBClaimBatchRecord.DCAttachID; }
            set { m_EOBClaimBatchRecord.DCAttachID = value; }
        }

        public string CheckNumber
        {
            get { return m_EOBClaimBatchRecord.CheckNumber; }
            set { m_EOBClaimBatchRecord.CheckNumber = value; }
        }

        /// <summary>
        /// Gets the total number of EOBs.
        /// </summary>
        /// <returns>The total number of EOBs.</returns>
        public int NumberOfEOBs()
        {
            // This count does not depend on this batch; it is a static query made on a null
            // connection.
            return EOBClaimBatchRecord.NumberOfEOBs(null);
        }

        /// <summary>
        /// Gets the total number of EOBs with a particular status.
        /// </summary>
        /// <param name="status"></param>
        /// <returns>The total number of EOBs with a particular status.</returns>
        public int NumberOfEOBsWithStatus(EEOBStatusType status)
        {
            // A static query with a null connection; the instance's own Status is not used.
            return EOBClaimBatchRecord.NumberOfEOBsWithStatus(status, null);
        }

        /// <summary>
        /// Finds out whether the given Reference Number is already in the system.
        /// </summary>
        /// <param name="RefNumber"></param>
        /// <returns>Whether the given Reference Number is already in the system.</returns>
        public bool RefNumberReceived(string RefNumber)
        {
            // Checks the given RefNumber, not this batch's own RefNumber, and opens no connection
            // of its own.
            return EOBClaimBatchRecord.RefNumberReceived(RefNumber, null);
        }

        /// <summary>
        /// Returns one wrapper per matching record, in the order the query returns them; if nothing
        /// matches, the list is empty, never null.
        /// </summary>
        public static List<EOBClaimBatch> SelectByPayorNameANDNotProcessed(string PayorName)
        {
            List<EOBClaimBatch> BatchList = new List<EOBClaimBatch>();

            foreach (EOBClaimBatchRecord rec in EOBClaimBatchRecord.SelectByPayorNameANDNotProcessed(PayorName))
            {     
                BatchList.Add(new EOBClaimBatch(rec));
            }

            return BatchList;
        }

        /// <summary>
        /// Filters the records before wrapping them: a Processed batch is kept only if at least one
        /// of its claims is Posted. Each Processed batch costs one extra claim query.
        /// </summary>
        public static List<EOBClaimBatch> SelectByPayorNameProcessDate(string PayorName, DateTime ProcessedSince)
        {
            List<EOBClaimBatch> BatchList = new List<EOBClaimBatch>();

            foreach (EOBClaimBatchRecord rec in EOBClaimBatchRecord.SelectByPayorNameProcessDate(PayorName, ProcessedSince))
            {
                if (RecordShouldBeAdded(rec))
                {
                    BatchList.Add(new EOBClaimBatch(rec));
                }
            }

            return BatchList;
        }

        /// <summary>
        /// If the record in question is processed, then make sure it is associated with
        /// an e-OB that has also been posted.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private static bool RecordShouldBeAdded(EOBClaimBatchRecord record)
        {
            bool rslt = true;
            // Only batches whose status is Processed are checked; batches in any other status are
            // always included.
            if (record.Status == EEOBStatusType.Processed)
            {
                rslt = PostedClaimFound(record);
            }
            return rslt;
        }

        /// <summary>
        /// Used to determine whether to include the batch EOB record in the list.  If it's processed,
        /// we only include it in the list if there is a claim EOB that's been posted.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private static bool PostedClaimFound(EOBClaimBatchRecord record)
        {
            bool rslt = false;
            // Loads all claims for this batch on a null connection. With no claims, the result is
            // false, so a Processed batch with no claims is left out.
            List<EOBClaimRecord> claims = EOBClaimRecord.SelectByEOBId(null, record.EOBID);
            foreach (EOBClaimRecord claim in claims)
            {
                if (claim.EStatus == Common.Claims.EEOBeStatusType.Posted)
                {
                    rslt = true;
                    // Stops at the first Posted claim, since one is enough to include the batch.
                    break;
                }
            }
            return rslt;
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
            EOBClaimBatchRecord tempBatchRecord = new EOBClaimBatchRecord();
            // Unlike EOBClaimAdj.Refresh, the result of Load is ignored and the new record always
            // replaces the old one, even when the row was not found.
            tempBatchRecord.Load<EOBClaimBatchRecord>(m_EOBClaimBatchRecord.EOBID, con);
            m_EOBClaimBatchRecord = tempBatchRecord;
        }

        public bool IsValid()
        {
            // A batch counts as valid only when a record is present and it has a non-zero EOBID,
            // which is what a saved batch has.
            if (m_EOBClaimBatchRecord != null && this.EOBID != 0)
                return true;
            else
                return false;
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

            bool success = m_EOBClaimBatchRecord.Insert(con);
            if (!success)
            {
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = "Validation OK. Save EOB Claim Batch failed.";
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
            // Update is refused while EOBID is 0, the same rule IsValid uses.
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result != EDBResult.Success && result.Result != EDBResult.SuccessWithInfo)
                return result;

            bool success = m_EOBClaimBatchRecord.Update(con);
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
            this.Refresh(con);
            // A row that was not found leaves the new, empty record with no EOBID.
            if (EOBID == 0)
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
                    // The only update rule is a non-zero EOBID; no other fields are checked.
                    if (m_EOBClaimBatchRecord.EOBID != 0)
                    {
                        // If existing record is invalid, need to validate all fields on the object before
                        // saving the whole thing to the database.  If existing record is valid and only select fields
                        // need to be updated, there is no need to validate all the other fields on the object.
                        result.Result = EDBResult.Success;
                    }
                    else
                        result.AdditionalInfoText = "Invalid EOB claim batch record";
                    break;
                /*
                 * This is a legal operation, but not yet implemented.
                 */
                case EValidationOperation.DeleteRecord:
                    result.AdditionalInfoText = "Deletion Not Implemented";
                    // ValidationFailedWithInfo does not count as success for the save methods,
                    // which accept only Success and SuccessWithInfo.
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
