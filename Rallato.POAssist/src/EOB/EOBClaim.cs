using System;
using System.Collections.Generic;

using Rallato.Common.Claims;
using Rallato.PORep;
using Rallato.PORep.EOB;
using Rallato.PORep.Claims;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.POAssist.EOB
{
	/// <summary>
	/// Wraps an EOBClaimRecord. Procedures and adjustments load lazily by EOBClaimID. The paid flag
	/// and check image live only in memory and are not saved.
	/// </summary>
	public class EOBClaim : IDBAware
	{
		private EOBClaimRecord _EOBClaimRecord;
		private List<EOBClaimProc> _Procedures;
		private List<EOBClaimAdj> _Adjustments;
		private bool _claimHasBeenPaid;
		private System.Drawing.Image _checkImage;

		/// <summary>
		/// Blank Default constructor
		/// </summary>
		public EOBClaim()
		{
			_EOBClaimRecord = new EOBClaimRecord();
		}
		/// <summary>
		/// Holds the passed record itself, so changes made here show up in the caller's record too.
		/// </summary>
		public EOBClaim(EOBClaimRecord eobClaimRecord)
		{
			_EOBClaimRecord = eobClaimRecord;
		}
        /// <summary>
		/// creates an entity from db
		/// </summary>
		public EOBClaim(int EOBClaimID) : this( null, EOBClaimID )
		{
		}

		public EOBClaim( IConnection connection, int EOBClaimID )
		{
			_EOBClaimRecord = new EOBClaimRecord(connection, EOBClaimID);
		}

		// Basic properties
		public int EOBClaimID
		{
			get{ return _EOBClaimRecord.EOBClaimID; }
			set{ _EOBClaimRecord.EOBClaimID = value; }
		}

		public string ClaimGUID
		{
			get { return _EOBClaimRecord.ClaimGUID; }
			set { _EOBClaimRecord.ClaimGUID = value; }
		}

		public int EOBID
		{
			get{ return _EOBClaimRecord.EOBID; }
			set{ _EOBClaimRecord.EOBID = value; }
		}

		public EEOBProcessStatusType StatusCode
		{
			get{ return _EOBClaimRecord.StatusCode; }
			set{ _EOBClaimRecord.StatusCode = value; }
		}

		public Byte SplitFlag
		{
			get{ return _EOBClaimRecord.SplitFlag; }
			set{ _EOBClaimRecord.SplitFlag = value; }
		}

		public int RallatoClaimID
		{
			get{ return _EOBClaimRecord.RallatoClaimID; }
			set{ _EOBClaimRecord.RallatoClaimID = value; }
		}

		public string PatLastName
		{
			get{ return _EOBClaimRecord.PatLastName; }
			set{ _EOBClaimRecord.PatLastName = value; }
		}

		public string PatFirstName
		{
			get{ return _EOBClaimRecord.PatFirstName; }
			set{ _EOBClaimRecord.PatFirstName = value; }
		}

		public string PatMIName
		{
			get{ return _EOBClaimRecord.PatMIName; }
			set{ _EOBClaimRecord.PatMIName = value; }
		}

		/// <summary>
		/// Produces "Last, First M" with no period after the initial. The initial is added even
		/// when the first name is empty. Null name parts throw.
		/// </summary>
		public string Pat_LFM
		{
			get
			{
				string name = PatLastName;
				if(PatFirstName.Length > 0)
				{
					name = name + ", " + PatFirstName;
				}
				if(PatMIName.Length > 0)
				{
					name = name + " " + PatMIName;
				}

				return name;
			}
		}

		public string SubScLastName
		{
			get{ return _EOBClaimRecord.SubScLastName; }
			set{ _EOBClaimRecord.SubScLastName = value; }
		}

		public string SubScFirstName
		{
			get{ return _EOBClaimRecord.SubScFirstName; }
			set{ _EOBClaimRecord.SubScFirstName = value; }
		}

		public string SubScMIName
		{
			get{ return _EOBClaimRecord.SubScMIName; }
			set{ _EOBClaimRecord.SubScMIName = value; }
		}

		public string SubSc_LFM
		{
			get
			{
				string name = SubScLastName;
				if(SubScFirstName.Length > 0)
				{
					name = name + ", " + SubScFirstName;
				}
				if(SubScMIName.Length > 0)
				{
					name = name + " " + SubScMIName;
				}

				return name;
			}
		}

		public string SubscriberID
		{
			get{ return _EOBClaimRecord.SubscriberID; }
			set{ _EOBClaimRecord.SubscriberID = value; }
		}

        public decimal EOBClaimAmount
		{
			get{ return _EOBClaimRecord.EOBClaimAmount; }
			set{ _EOBClaimRecord.EOBClaimAmount = value; }
		}

        public decimal ClaimPayAmount
		{
			get{ return _EOBClaimRecord.ClaimPayAmount; }
			set{ _EOBClaimRecord.ClaimPayAmount = value; }
		}

		public bool ClaimHasBeenPaid
		{
			get { return _claimHasBeenPaid; }
			set { _claimHasBeenPaid = value; }
		}

		public System.Drawing.Image ClaimPaidImage
		{
			get { return _checkImage; }
			set { _checkImage = value; }
		}

		public Byte ClaimAdjFlag
		{
			get{ return _EOBClaimRecord.ClaimAdjFlag; }
			set{ _EOBClaimRecord.ClaimAdjFlag = value; }
		}

		public int DCAttachID
		{
			get{ return _EOBClaimRecord.DCAttachID; }
			set{ _EOBClaimRecord.DCAttachID = value; }
		}

		public EEOBeStatusType EStatus
		{
			get{ return _EOBClaimRecord.EStatus; }
			set{ _EOBClaimRecord.EStatus = value; }
		}

		public EEOBClaimType ClaimType
		{
			get{ return _EOBClaimRecord.ClaimType; }
			set{ _EOBClaimRecord.ClaimType = value; }
		}

		public DateTime ClaimDateOfServ
		{
			get{ return _EOBClaimRecord.ClaimDateOfServ; }
			set{ _EOBClaimRecord.ClaimDateOfServ = value; }
		}

		public decimal PaymentTotal
		{
			get{ return _EOBClaimRecord.PaymentTotal; }
			set{ _EOBClaimRecord.PaymentTotal = value; }
		}

		public decimal AdjustmentTotal
		{
			get{ return _EOBClaimRecord.AdjustmentTotal; }
			set{ _EOBClaimRecord.AdjustmentTotal = value; }
		}

		public String ClaimControlNumber
		{
			get{ return _EOBClaimRecord.ClaimControlNumber; }
			set{ _EOBClaimRecord.ClaimControlNumber = value; }
		}

		// Use Collection of procedures
		public List<EOBClaimProc> Procedures
		{
			get
			{
				if (_Procedures == null)
				{
					_Procedures = new List<EOBClaimProc>();
					// Loaded on first access using the current EOBClaimID. Changing the id
					// afterwards does not reload the list.
					foreach (EOBClaimProcRecord eobRecord in EOBClaimProcRecord.SelectByEOBClaimID(EOBClaimID))
					{
						_Procedures.Add(new EOBClaimProc(eobRecord));
					}
				}
				return _Procedures;
			}
		}

		// Use Collection of adjustments
		public List<EOBClaimAdj> Adjustments
		{
			get
			{
				if (_Adjustments == null)
				{
					_Adjustments = new List<EOBClaimAdj>();
					foreach (EOBClaimAdjRecord eobRecord in EOBClaimAdjRecord.SelectByEOBClaimID(EOBClaimID))
					{
						_Adjustments.Add(new EOBClaimAdj(eobRecord));
					}
				}
				return _Adjustments;
			}
		}



		/// <summary>
		/// Loads the claims of the given EOB
		/// </summary>
		public static List<EOBClaim> LoadByEOBID(int iEOBID)
		{
			List<EOBClaim> claims = new List<EOBClaim>();

			// A null connection is passed to the record layer here.
			foreach (EOBClaimRecord rec in EOBClaimRecord.SelectByEOBId(null, iEOBID))
			{
				claims.Add(new EOBClaim(rec));
			}
						
			return claims;
		}

		public void Refresh()
		{
			Refresh( null );
		}

		public void Refresh( IConnection con )
		{
			EOBClaimRecord foo = new EOBClaimRecord();

			// Loads into a new record so that a failed load leaves the current data untouched. A
			// failure is written to the console; Reload returns it to its caller.
			if (foo.Load<EOBClaimRecord>(_EOBClaimRecord.EOBClaimID, con))
				_EOBClaimRecord = foo;
			else
				System.Console.WriteLine("Error refreshing eobclaim record orginal data retianed");
		}

		/// <summary>
		/// Validate this unit of work
		/// </summary>
		public bool IsValid()
		{
			// A claim is valid only after it has a nonzero id, meaning it was loaded or saved.
			if ((_EOBClaimRecord != null) && (EOBClaimID != 0))
			{
				return true;
			}
			return false;
		}

		#region IDBAware Members

		/// <summary>
		/// Inserts a new EOB Claim Record.
		/// </summary>
		/// <returns>DBOpResult object indicating success/failure of operation</returns>
		public DBOpResult DbAdd()
		{
			return DbAdd(null);
		}

		/// <summary>
		/// Inserts a new EOB Claim Record.
		/// </summary>
		/// <param name="con">A connection object.</param>
		/// <returns>DBOpResult object indicating success/failure of operation</returns>
		public DBOpResult DbAdd(IConnection con)
		{
			// Validation for AddRecord always succeeds, so Insert is always tried.
			DBOpResult result = Validate(EValidationOperation.AddRecord);

			if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
			{
				if (!_EOBClaimRecord.Insert(con))
				{
					result.Result = EDBResult.GenericOperationFailure;
					result.AdditionalInfoText = "Validation OK. Save EOB Claim failed.";
				}
				else
				{
					POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified);
					e.ModifiedObjects = new object[] { this };

					// Listeners are only told about changes after an insert. Updates raise no
					// event.
					OnInfoChanged(e);
				}
			}

			return result;
		}

		/// <summary>
		/// Updates an EOB Claim Record.
		/// </summary>
		public DBOpResult DbUpdate()
		{
			return DbUpdate(null);
		}

		/// <summary>
		/// Updates an EOB Claim Record.
		/// </summary>
		/// <param name="con">A connection object.</param>
		/// <returns>DBOpResult object indicating success/failure of operation</returns>
		public DBOpResult DbUpdate(IConnection con)
		{
			// base validate
			DBOpResult result = Validate(EValidationOperation.UpdateRecord);

			if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
			{
				if (!_EOBClaimRecord.Update(con))
				{
					result.Result = EDBResult.GenericOperationFailure;
					result.AdditionalInfoText = "Validation OK. Update failed.";
				}
			}
						
			return result;
		}

		/// <summary>
		/// Deletes an existing EOB Claim record.
		/// </summary>
		/// <returns>DBOpResult object indicating success/failure of operation</returns>
		public DBOpResult DbDelete()
		{
			return DbDelete(null);
		}

		/// <summary>
		/// Deletes an existing EOB Claim record.
		/// </summary>
		/// <param name="con">A connection object.</param>
		/// <returns>DBOpResult object indicating success/failure of operation</returns>
		public DBOpResult DbDelete(IConnection con)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Reload from the database
		/// </summary>
		public DBOpResult Reload()
		{
			return Reload(null);
		}

		public DBOpResult Reload(IConnection con)
		{
			// Refresh swaps in a new record only when it finds the row, so the same record after
			// it means the row was not found and the old data was kept.
			EOBClaimRecord oldRecord = _EOBClaimRecord;
			Refresh(con);
			if (_EOBClaimRecord == oldRecord)
				return new DBOpResult(EDBResult.GenericOperationFailure);
			return new DBOpResult(EDBResult.Success);
		}

		/// <summary>
		/// Validates the current data to ensure that it is valid for the given operation.
		/// </summary>
		/// <param name="eOperation">The operation to validate for.</param>
		/// <returns>Returns a DBOpResult indicating the status of the validation.</returns>
		public DBOpResult Validate(EValidationOperation eOperation)
		{
			// Starts as failed. Each case must set Success explicitly, and any operation not
			// listed stays failed.
			DBOpResult result = new DBOpResult(EDBResult.ValidationFailed);

			switch (eOperation)
			{
				default:
					result.AdditionalInfoText = "That operation is not currently available.";
					break;

				case EValidationOperation.UpdateRecord:
                    // An update needs an existing id. A claim that has never been saved keeps id 0
                    // and fails here.
                    if (_EOBClaimRecord.EOBClaimID != 0)
                    {
						result.Result = EDBResult.Success;
                    }
                    else
					{
                        result.AdditionalInfoText = "Invalid EOB claim record";
					}
                    break;

				case EValidationOperation.DeleteRecord:
					result.AdditionalInfoText = "Deletion Not Implemented";
					result.Result = EDBResult.ValidationFailedWithInfo;
					break;

				case EValidationOperation.AddRecord:
				case EValidationOperation.ReloadRecord:
					result.Result = EDBResult.Success;
					break;
			}
		
			return result;
		}
		#endregion

		#region IDBAware Members
		public event InfoChanged InfoChangedEvent;
		public void OnInfoChanged(POAEventArgs e)
		{
			// Copying the event delegate to a local variable first would avoid a race if the last
			// handler is removed between the null check and the call.
			if (InfoChangedEvent != null)
			{
				InfoChangedEvent(this, e);
			}
		}
		#endregion
	}
}
