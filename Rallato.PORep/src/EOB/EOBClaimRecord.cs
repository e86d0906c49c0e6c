/*
 * Maps one claim of an EOB and forms the middle level of the EOB data. Its EOBID points at an
 * EOBClaimBatchRecord, and its EOBClaimID is what EOBClaimProcRecord and EOBClaimAdjRecord rows
 * carry. A claim is loaded by id, either with Load(id) or with Load<EOBClaimRecord> on a given
 * connection, and SelectByEOBId loads every claim of one EOB through a given connection. Setters
 * mark the record Dirty only when a value actually changes, and only the key setter raises
 * KeyValueChanged.
 */
namespace Rallato.PORep.EOB
{
	using System;
	using Rallato.Common.Claims;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// A claim of an EOB: the claim it answers (RallatoClaimID, ClaimGUID), patient and subscriber, the
	/// amounts claimed, paid and adjusted, and its processing and posting status.
	/// </summary>
	[TableMapping("EOBClaim_dat")]
	[DefineFilter("ByEOBId", "EOBID = ?", "@EOBID")]
	public class EOBClaimRecord : Persistent
	{
		private int m_eobClaimID;
		private string m_claimGUID = string.Empty;
		private int m_eobid;
		private EEOBProcessStatusType m_statusCode;
		private byte m_splitFlag;
		private int m_rallatoClaimID;
		/// <summary>
		/// Patient and subscriber names are kept as separate last, first and middle strings, and
		/// each starts empty rather than null.
		/// </summary>
		private string m_patLastName = string.Empty;
		private string m_patFirstName = string.Empty;
		private string m_patMIName = string.Empty;
		private string m_subScLastName = string.Empty;
		private string m_subScFirstName = string.Empty;
		private string m_subScMIName = string.Empty;
		private string m_subscriberID = string.Empty;
		private decimal m_eobClaimAmount;
		private decimal m_claimPayAmount;
		/// <summary>
		/// SplitFlag and ClaimAdjFlag are bytes, not bools, so they are not limited to 0 and 1.
		/// </summary>
		private byte m_claimAdjFlag;
		private int m_dcAttachID;
		private EEOBeStatusType m_eStatus;
		private EEOBClaimType m_claimType;
		private DateTime m_claimDateOfServ;
		/// <summary>
		/// PaymentTotal and AdjustmentTotal are stored columns in their own right. Nothing in this
		/// class derives them from the procedure lines or adjustment rows, so they stay as last set
		/// or loaded.
		/// </summary>
		private decimal m_paymentTotal;
		private decimal m_adjustmentTotal;
		private string m_claimControlNumber = string.Empty;

		public EOBClaimRecord()
		{
		}

		public EOBClaimRecord(int eobClaimID)
		{
			// This is the same load by EOBClaimID as the connection constructor further down,
			// without a connection to pass.
			Load(eobClaimID);
		}

		[ColumnMapping("EOBClaimID"), AutoNumber]
		public int EOBClaimID
		{
			get { return m_eobClaimID; }
			set { if (m_eobClaimID != value) { KeyValueChanged = true; Dirty = true; m_eobClaimID = value; } }
		}

		/// <summary>
		/// ClaimGUID is a string column, so it is compared as text and never parsed as a Guid.
		/// </summary>
		[ColumnMapping("ClaimGUID")]
		public string ClaimGUID
		{
			get { return m_claimGUID; }
			set { if (m_claimGUID != value) { Dirty = true; m_claimGUID = value; } }
		}

		[ColumnMapping("EOBID")]
		public int EOBID
		{
			get { return m_eobid; }
			set { if (m_eobid != value) { Dirty = true; m_eobid = value; } }
		}

		[ColumnMapping("StatusCode")]
		public EEOBProcessStatusType StatusCode
		{
			get { return m_statusCode; }
			set { if (m_statusCode != value) { Dirty = true; m_statusCode = value; } }
		}

		[ColumnMapping("SplitFlag")]
		public byte SplitFlag
		{
			get { return m_splitFlag; }
			set { if (m_splitFlag != value) { Dirty = true; m_splitFlag = value; } }
		}

		[ColumnMapping("RallatoClaimID")]
		public int RallatoClaimID
		{
			get { return m_rallatoClaimID; }
			set { if (m_rallatoClaimID != value) { Dirty = true; m_rallatoClaimID = value; } }
		}

		[ColumnMapping("PatLastName")]
		public string PatLastName
		{
			get { return m_patLastName; }
			set { if (m_patLastName != value) { Dirty = true; m_patLastName = value; } }
		}

		[ColumnMapping("PatFirstName")]
		public string PatFirstName
		{
			get { return m_patFirstName; }
			set { if (m_patFirstName != value) { Dirty = true; m_patFirstName = value; } }
		}

		[ColumnMapping("PatMIName")]
		public string PatMIName
		{
			get { return m_patMIName; }
			set { if (m_patMIName != value) { Dirty = true; m_patMIName = value; } }
		}

		[ColumnMapping("SubScLastName")]
		public string SubScLastName
		{
			get { return m_subScLastName; }
			set { if (m_subScLastName != value) { Dirty = true; m_subScLastName = value; } }
		}

		[ColumnMapping("SubScFirstName")]
		public string SubScFirstName
		{
			get { return m_subScFirstName; }
			set { if (m_subScFirstName != value) { Dirty = true; m_subScFirstName = value; } }
		}

		[ColumnMapping("SubScMIName")]
		public string SubScMIName
		{
			get { return m_subScMIName; }
			set { if (m_subScMIName != value) { Dirty = true; m_subScMIName = value; } }
		}

		[ColumnMapping("SubscriberID")]
		public string SubscriberID
		{
			get { return m_subscriberID; }
			set { if (m_subscriberID != value) { Dirty = true; m_subscriberID = value; } }
		}

		[ColumnMapping("EOBClaimAmount")]
		public decimal EOBClaimAmount
		{
			get { return m_eobClaimAmount; }
			set { if (m_eobClaimAmount != value) { Dirty = true; m_eobClaimAmount = value; } }
		}

		[ColumnMapping("ClaimPayAmount")]
		public decimal ClaimPayAmount
		{
			get { return m_claimPayAmount; }
			set { if (m_claimPayAmount != value) { Dirty = true; m_claimPayAmount = value; } }
		}

		[ColumnMapping("ClaimAdjFlag")]
		public byte ClaimAdjFlag
		{
			get { return m_claimAdjFlag; }
			set { if (m_claimAdjFlag != value) { Dirty = true; m_claimAdjFlag = value; } }
		}

		[ColumnMapping("DCAttachID")]
		public int DCAttachID
		{
			get { return m_dcAttachID; }
			set { if (m_dcAttachID != value) { Dirty = true; m_dcAttachID = value; } }
		}

		[ColumnMapping("EStatus")]
		public EEOBeStatusType EStatus
		{
			get { return m_eStatus; }
			set { if (m_eStatus != value) { Dirty = true; m_eStatus = value; } }
		}

		[ColumnMapping("ClaimType")]
		public EEOBClaimType ClaimType
		{
			get { return m_claimType; }
			set { if (m_claimType != value) { Dirty = true; m_claimType = value; } }
		}

		[ColumnMapping("ClaimDateOfServ")]
		public DateTime ClaimDateOfServ
		{
			get { return m_claimDateOfServ; }
			set { if (m_claimDateOfServ != value) { Dirty = true; m_claimDateOfServ = value; } }
		}

		[ColumnMapping("PaymentTotal")]
		public decimal PaymentTotal
		{
			get { return m_paymentTotal; }
			set { if (m_paymentTotal != value) { Dirty = true; m_paymentTotal = value; } }
		}

		[ColumnMapping("AdjustmentTotal")]
		public decimal AdjustmentTotal
		{
			get { return m_adjustmentTotal; }
			set { if (m_adjustmentTotal != value) { Dirty = true; m_adjustmentTotal = value; } }
		}

		[ColumnMapping("ClaimControlNumber")]
		public string ClaimControlNumber
		{
			get { return m_claimControlNumber; }
			set { if (m_claimControlNumber != value) { Dirty = true; m_claimControlNumber = value; } }
		}

		/// <summary>Loads the claim eobClaimId through connection, or a new one when it is null.</summary>
		public EOBClaimRecord(IConnection connection, int eobClaimId)
		{
			// The generic Load is given the connection to run on, and the id is the EOBClaimID
			// key.
			Load<EOBClaimRecord>(eobClaimId, connection);
		}

		/// <summary>The claims of an EOB, through con or a new connection when con is null.</summary>
		public static EntityCollection<EOBClaimRecord> SelectByEOBId(IConnection con, int eobId)
		{
			// con is passed to LoadByFilter ahead of the filter name. The other EOB lookups in
			// these classes take no connection.
			return EntityCollection<EOBClaimRecord>.LoadByFilter(con, "ByEOBId", eobId);
		}
	}
}
